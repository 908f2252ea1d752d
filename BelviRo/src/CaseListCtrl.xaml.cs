/*
 * Shows the cases linked to one person in a dialog and returns the Id of the row the user picks.
 * ShowDialog builds the window and the control, and sets CasePersonId and initialSelected before
 * the window is shown. When the control becomes visible, LoadList queries the database and refills
 * the list, reselecting the requested Id. After the window closes with a true result,
 * ContentObject reads the selected row's Id. Double-clicking a row opens that case in CaseEditor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using BelleLor;

namespace BelviRo
{
	/// <summary>
	/// Interaction logic for CaseListCtrl.xaml
	/// </summary>
	public partial class CaseListCtrl : UserControl, IPSKWindow
	{
		public CaseListCtrl()
		{
			InitializeComponent();

			listViewExtCase.ElementCollection = new System.Collections.ObjectModel.ObservableCollection<Object>();
			// Claim number, case number and claim amount sort numerically; the amount is shown as
			// currency in Russian culture.
			listViewExtCase.SetSourceItemType(typeof(ElementAct), new List<BelleLor.WELVOLORColumn>()
			{
				new BelleLor.WELVOLORColumn<ElementAct>(x => x.ClaimNumber, "Номер претензии", 80d, numericSort : true),
				new BelleLor.WELVOLORColumn<ElementAct>(x => x.ClaimDate, "Дата претензии", 100d, new DateConverter()),
				new BelleLor.WELVOLORColumn<ElementAct>(x => x.ActNumber, "Номер дела", 80d, numericSort : true),
				new BelleLor.WELVOLORColumn<ElementAct>(x => x.NameHeadPerson, "Истцы", 180d),
				new BelleLor.WELVOLORColumn<ElementAct>(x => x.NameDisput, "Вид спора", 200d),
				new BelleLor.WELVOLORColumn<ElementAct>(x => x.NameCourt, "Суд", 200d),
				new BelleLor.WELVOLORColumn<ElementAct>(x => x.ActStatus, "Стадия дела", 120d),
				new BelleLor.WELVOLORColumn<ElementAct>(x => x.SumDispute, "Сумма иска", 120d, format : "C", numericSort : true, formatCulture : new System.Globalization.CultureInfo("Ru-ru"))
			});
		}

		public void Apply()
		{
		}

		public bool IsReadySave
		{
			get
			{
				// A row must be selected before the window may accept.
				return listViewExtCase.ListView.SelectedItem != null;
			}
		}

		public long ContentObject
		{
			get
			{
				// Returns 0 when nothing is selected, so callers cannot tell "no selection" from
				// an Id of 0.
				if (listViewExtCase.ListView.SelectedItem is ElementAct)
					return (listViewExtCase.ListView.SelectedItem as ElementAct).Id;
				
				return 0;
			}
			set
			{
				// The setter does not store the value; it reloads the list and selects the row
				// with this Id.
				LoadList(value);
			}
		}

		private void LoadList(long selected)
		{
			try
			{
				// The list is cleared first so that each reload, one per visibility change, does
				// not duplicate rows.
				listViewExtCase.ElementCollection.Clear();
				using (TelraDor.VeltatecDataContext database = new TelraDor.VeltatecDataContext(BelleLor.WELVOLORSettings.DataBaseSettings.Default.ConnectionString))
				{
					// An act is listed when it has at least one link to a non-removed person whose
					// ACT_PERSON equals CasePersonId. Claimants are links of type 1 and defendants
					// links of type 2. ActCreated counts a null value as true.
					foreach (ElementAct el in
						database.T_ACTs
						.Where(x => x.T_ACTPERSON_ACTs.Where(y => !y.T_ACT_PERSON.IsRemoved && y.ACT_PERSON == CasePersonId).Count() > 0)
						.Select(x => new ElementAct()
						{
							Id = x.ID,
							ClaimNumber = x.T_CLAIM.ClaimNumber,
							ClaimDate = x.T_CLAIM.ClaimDate,
							ActNumber = x.NUMBER,
							NameDisput = x.T_DISPUT.NAME,
							NameState = x.T_ACT_STATE.NAME,
							ActState = (long?)(long)x.T_ACT_STATE.ID,
							ActStatus = x.T_ACT_STATUS.NAME,
							NameHeadPerson = string.Join(", ", x.T_ACTPERSON_ACTs.Where(y => y.ACT_PERSON_TYPE == (long?)1).Select(p => p.T_ACT_PERSON.SHORT_NAME)),
							Defendants = string.Join(", ", x.T_ACTPERSON_ACTs.Where(y => y.ACT_PERSON_TYPE == (long?)2).Select(p => p.T_ACT_PERSON.SHORT_NAME)),
							SumDispute = x.PRICE,
							ActCreated = x.ActCreated == null || x.ActCreated.Value
						}))
					{
						listViewExtCase.ElementCollection.Add(el);
                        // Selection is matched by Id, so the default of 0 selects nothing unless
                        // an act has Id 0.
                        if(el.Id == selected)
                            listViewExtCase.ListView.SelectedItem = el;
                    }
				}
			}
			catch (Exception ex)
			{
				L.Exception(ex, "General exception", "");
				// The error is logged and rethrown, so the caller decides how to report it.
				throw;
			}
		}

		public static long? ShowDialog(string title, long casePersonId, long selected = 0)
		{
            try
            {
                WELVOLORWindow window = new WELVOLORWindow();
                window.Title = title;
                window.MinHeight = 400;
                window.MinWidth = 400;

                window.buttonClose.Visibility = Visibility.Visible;
                window.buttonCancel.Visibility = Visibility.Collapsed;
                window.buttonApply.Visibility = Visibility.Collapsed;
                window.buttonOK.Visibility = Visibility.Collapsed;

                CaseListCtrl items = new CaseListCtrl();
                // Both values must be set before the window is shown, because becoming visible
                // triggers LoadList with them.
                items.CasePersonId = casePersonId;
                items.initialSelected = selected;

                window.ContentGrid.Child = items;

                // On a true result the selected Id is returned, and it may be 0; any other result
                // gives null.
                if (window.ShowDialog().Value)
                    return items.ContentObject;
                else
                    return null;
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception", "");
                WELVOLORMessageBox.ShowException(ex);
                // Failures are reported to the user and then return null, the same as a cancelled
                // dialog.
                return null;
            }
		}

        public long CasePersonId
        {
            get;
            set;
        }

        private long initialSelected;

		private void listViewExtCase_ElementDoubleClick(object arg1, MouseButtonEventArgs arg2, object arg3)
		{
            try
            {
                // A double-click with no selected row is ignored.
                if (listViewExtCase.ListView.SelectedItem == null) return;

                // The case opens in the editor, and the list is not reloaded when the editor
                // closes.
                CaseEditor.ShowDialog((listViewExtCase.ListView.SelectedItem as ElementAct).Id, false);
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception", "");
                WELVOLORMessageBox.ShowException(ex);
            }
		}

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if(this.IsVisible)
            {
                // Every time the control becomes visible, the list is reloaded with the row passed
                // to ShowDialog as selected.
                LoadList(initialSelected);
            }
        }
    }
}
