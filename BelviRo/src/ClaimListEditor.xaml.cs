/*
 * Shows a modal list of claims not marked deleted, newest id first, and returns the picked one as
 * a ClaimElement with its id and number. ShowDialog builds the control, hosts it in a
 * WELVOLORWindow and loads the rows by setting ContentObject. The getter of ContentObject in turn
 * gives the selected id. The new and edit buttons open ClaimEditor and then reload the list
 * through the same setter, so the affected claim ends up selected. ClaimRow is the row type the
 * list columns read.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BelleLor;
using TelraDor;

namespace BelviRo
{
    /// <summary>
    /// Picks a claim from the claims not deleted; a claim can also be created or opened here.
    /// </summary>
    public partial class ClaimListEditor : UserControl, IPSKWindow
    {
        public ClaimListEditor()
        {
            InitializeComponent();

            // The collection must exist before the setter adds rows; dates show as day.month.year
            // and sums with two decimals.
            listClaims.ElementCollection = new ObservableCollection<object>();
            listClaims.SetSourceItemType(typeof(ClaimRow), new List<WELVOLORColumn>
            {
                new WELVOLORColumn<ClaimRow>(x => x.ClaimNumber, "Номер претензии", 120, numericSort: true),
                new WELVOLORColumn<ClaimRow>(x => x.ClaimDate, "Дата претензии", 100, stringFormat: "dd.MM.yyyy"),
                new WELVOLORColumn<ClaimRow>(x => x.Person, "Контрагент", 200),
                new WELVOLORColumn<ClaimRow>(x => x.ClaimSum, "Сумма", 100, stringFormat: "N2"),
                new WELVOLORColumn<ClaimRow>(x => x.Stage, "Стадия", 150)
            });
        }

        /// <summary>
        /// The claim picked, or null when the dialog was cancelled.
        /// </summary>
        public static ClaimElement ShowDialog()
        {
            ClaimListEditor ctrl = new ClaimListEditor();

            WELVOLORWindow wnd = new WELVOLORWindow(null, true);
            wnd.Title = "Выбор претензии";
            wnd.Width = 800;
            wnd.Height = 500;
            wnd.MinWidth = 500;
            wnd.MinHeight = 350;
            // Apply is hidden: picking stores nothing, so only the window's closing result counts.
            wnd.buttonApply.Visibility = Visibility.Collapsed;
            wnd.ContentGrid.Child = ctrl;
            // Loads the rows before the window opens, with 0 as the id to select.
            ctrl.ContentObject = 0;

            // Any result but true gives null.
            if (wnd.ShowDialog() != true) return null;
            ClaimRow row = ctrl.listClaims.ListView.SelectedItem as ClaimRow;
            // Only the id and number are copied; with no row selected the result is null.
            return row == null ? null : new ClaimElement(row.Id) { ClaimNumber = row.ClaimNumber };
        }

        #region IPSKWindow Members

        /// <summary>
        /// Nothing to store; the caller reads the selection after the window closes.
        /// </summary>
        public void Apply()
        {
        }

        public bool IsReadySave
        {
            // The window can only be confirmed with a row selected.
            get { return listClaims.ListView.SelectedItem != null; }
        }

        /// <summary>
        /// The setter loads the list and selects the claim with the given id; the getter returns
        /// the selected claim's id, 0 for none.
        /// </summary>
        public long ContentObject
        {
            get
            {
                ClaimRow selected = listClaims.ListView.SelectedItem as ClaimRow;
                // 0 stands for no selection, which buttonEditClaim_Click checks for.
                return selected == null ? 0 : selected.Id;
            }
            set
            {
                try
                {
                    // Emptied first, so a failed load leaves no rows from before.
                    listClaims.ElementCollection.Clear();
                    using (VeltatecDataContext dc = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
                    {
                        // Deleted claims are left out and the newest id comes first. Only the
                        // shown columns are read, and ToList runs the query while the context is
                        // open.
                        var rows = dc.T_CLAIMs
                            .Where(x => x.ActStateId != (int)CaseState.Deleted)
                            .OrderByDescending(x => x.ID)
                            .Select(x => new ClaimRow
                            {
                                Id = x.ID,
                                ClaimNumber = x.ClaimNumber,
                                ClaimDate = x.ClaimDate,
                                Person = x.T_ACT_PERSON.SHORT_NAME,
                                ClaimSum = x.ClaimSum,
                                Stage = x.T_CLAIMS_STAGE.NAME
                            }).ToList();
                        foreach (ClaimRow row in rows)
                        {
                            listClaims.ElementCollection.Add(row);
                            // The row with the given id becomes the selection; with no match
                            // nothing is selected.
                            if (row.Id == value) listClaims.ListView.SelectedItem = row;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged and shown, not passed to the caller.
                    L.Exception(ex, "General exception");
                    WELVOLORMessageBox.ShowException(ex);
                }
            }
        }

        #endregion

        private void buttonNewClaim_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Stops here when the demo limit check for claims fails.
                if (!JudBootstrapper.CheckDemoLimits(true, null, PropertyObjectType.Claim))
                    return;

                // -1 matches no claim, so the editor starts a new one; a returned id means the
                // claim was stored, and it is selected after the reload.
                long? claimId = ClaimEditor.ShowDialog(-1);
                if (claimId != null)
                    ContentObject = claimId.Value;
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        private void buttonEditClaim_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // With nothing selected the getter gives 0 and no editor opens.
                long selected = ContentObject;
                if (selected == 0) return;
                // The editor's result is ignored; the list is reloaded either way with the same
                // claim selected, so saved edits show.
                ClaimEditor.ShowDialog(selected);
                ContentObject = selected;
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        /// <summary>
        /// A double click picks the claim and closes the dialog.
        /// </summary>
        private void listClaims_ElementDoubleClick(object sender, MouseButtonEventArgs e, object item)
        {
            // Clicks that do not land on a claim row are ignored.
            if (item is ClaimRow)
                WELVOLORWindow.ApplyWindow(this);
        }

        /// <summary>
        /// A row of the claim list.
        /// </summary>
        public class ClaimRow
        {
            public long Id { get; set; }
            public string ClaimNumber { get; set; }
            public DateTime? ClaimDate { get; set; }
            public string Person { get; set; }
            public decimal? ClaimSum { get; set; }
            public string Stage { get; set; }
        }
    }
}
