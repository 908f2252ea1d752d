/*
 * Edits one T_ACT_PERSON record, and new records are created with PERSON_TYPE true. ContentObject
 * loads the record by ID or prepares an unattached new object marked IsNew, and Apply inserts it
 * only at save time and then submits. LoadData fills the fields from the tax-registry editor
 * dialog, seeded by INN/OGRN or by the name. CheckOGRN and CheckINN run on text changes and query
 * a short-lived separate context for another non-removed record with the same value. They set the
 * flags read by IsReadySave and show a warning image. Double-clicking that image raises
 * NeedChangeDataContext with the matching record's ID.
 */
using BelleLor;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using TelraDor;

namespace BelviRo
{
	/// <summary>
	/// Interaction logic for Dictionary_ActLegal.xaml
	/// </summary>
	public partial class Dictionary_ActLegal : UserControl, IPSKWindow
	{
		private VeltatecDataContext m_DataContext = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString);
		private T_ACT_PERSON m_Object;

		/// <summary>
		/// Set by the ContentObject setter and read by Apply.
		/// </summary>
		private bool IsNew = false;

		public Dictionary_ActLegal()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Submit changes to database
		/// </summary>
		public void Apply()
		{
            // A new record is only queued here, so a new record that is never applied never
            // reaches the context.
            if ( IsNew ) m_DataContext.T_ACT_PERSONs.InsertOnSubmit(m_Object);
			m_DataContext.SubmitChanges();
		}

		/// <summary>
		/// Ready to save flag
		/// </summary>
		public bool IsReadySave
		{
			// A duplicate OGRN or INN found by the checks blocks saving, even when validation
			// passes.
			get { return Validator.IsValid(this) && !OgrnExist && !InnExist; }
		}

		/// <summary>
		/// Selected object
		/// </summary>
		public long ContentObject
		{
			get { return m_Object != null ? m_Object.ID : 0; }
			set
			{
				var query = from me in m_DataContext.T_ACT_PERSONs
							where me.ID == value
							select me;

				m_Object = query.FirstOrDefault();
				if (m_Object == null)
				{
					// CreationDate is taken when the object is prepared, not when it is saved.
					m_Object = new T_ACT_PERSON() { CreationDate = DateTime.Now, PERSON_TYPE = true };
					IsNew = true;
				}
				else
				{
					IsNew = false;
				}

				DataContext = m_Object;
			}
		}

		private void buttonLoadData_Click(object sender, RoutedEventArgs e)
		{
			L.Debug("");
			L.Debug("Enter method:");
			try
			{
				LoadData();
			}
			catch (Exception ex)
			{
				L.Exception(ex);
				WELVOLORMessageBox.ShowException(ex);
			}
			finally
			{
				L.Debug("Leave method");
				L.Debug("");
			}
		}

		[L.Log("")]
		private void LoadData()
		{
			// Falls back to the bound DataContext when ContentObject was never set.
			if (m_Object == null)
				if (this.DataContext is T_ACT_PERSON)
					m_Object = this.DataContext as T_ACT_PERSON;

			if (m_Object == null) return;

			WELVOLOR.Interop.UI.Nalog.Egrul.EgrulElement elem = new WELVOLOR.Interop.UI.Nalog.Egrul.EgrulElement();

			// Если есть ОГРН или ИНН, то сразу обращаемся к сервису ФНС
			if (!string.IsNullOrWhiteSpace(m_Object.INN.ToString()) || !string.IsNullOrWhiteSpace(m_Object.OGRN))
			{
				elem.INN = m_Object.INN.ToString();
				elem.OGRN = m_Object.OGRN;
			}
			else // иначе первоначально в строку поиска вставляем полное имя
			{
				// Prefers the long name and falls back to the short one, both passed through
				// ShortToFullOrganuzationName.
				if (!string.IsNullOrWhiteSpace(m_Object.LONG_NAME))
				{
					elem.Name = WELVOLOR.Interop.Nalog.EgrulLegalFormClassificator.ShortToFullOrganuzationName(m_Object.LONG_NAME);
				}
				else
				{
					elem.Name = WELVOLOR.Interop.Nalog.EgrulLegalFormClassificator.ShortToFullOrganuzationName(m_Object.SHORT_NAME);
				}
			}
			// elem is passed by ref; the fields are only overwritten when the dialog returns true.
			if (WELVOLOR.Interop.UI.Nalog.Egrul.EgrulEditorCtrl.ShowDialog(ref elem, Window.GetWindow(this)))
			{
				m_Object.ADDRESS = elem.Address;
				// An empty INN is stored as null; a non-numeric one makes Convert.ToDecimal throw,
				// and the exception is reported by buttonLoadData_Click.
				m_Object.INN = string.IsNullOrWhiteSpace(elem.INN) ? (decimal?)null : Convert.ToDecimal(elem.INN);
				m_Object.KPP = elem.KPP;
				m_Object.LONG_NAME = elem.Name;
				// The short name is derived from the returned full name rather than taken from the
				// dialog.
				m_Object.SHORT_NAME = WELVOLOR.Interop.Nalog.EgrulLegalFormClassificator.FullToShortOrganuzationName(elem.Name);
				m_Object.OGRN = elem.OGRN;
				m_Object.RegisterDate = elem.RegisterDate;
			}
		}

		private void textBoxOGRN_TextChanged(object sender, TextChangedEventArgs e)
		{
			L.Debug("");
			L.Debug("Enter method");
			try
			{
				CheckOGRN();
			}
			catch (Exception ex)
			{
				L.Exception(ex);
				WELVOLORMessageBox.ShowException(ex);
			}
			finally
			{
				L.Debug("Leave method");
				L.Debug("");
			}
		}
		/// <summary>
		/// Both flags start false and are refreshed by CheckOGRN and CheckINN on every text change.
		/// </summary>
		private bool OgrnExist = false;
		private bool InnExist = false;
		private void CheckOGRN()
		{
			L.Debug("");
			L.Debug("Enter method");
			try
			{
				// Rebinds m_Object to the current DataContext on each check.
				m_Object = this.DataContext as T_ACT_PERSON;

				if (m_Object == null) return;

				// Only 13- or 15-character values are looked up; any other length, such as 12
				// characters while typing, clears the flag and hides the warning.
				if (textBoxOGRN.Text.Length == 13 || textBoxOGRN.Text.Length == 15)
				{
					// A separate context is opened and disposed per check, so the lookup does not
					// go through m_DataContext.
					using (VeltatecDataContext DataContext = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
					{
						// Skips records whose IsRemoved is true and the record being edited; a
						// null IsRemoved counts as not removed.
						T_ACT_PERSON amo = (from q in DataContext.T_ACT_PERSONs where (q.IsRemoved == false || q.IsRemoved == null) && q.ID != m_Object.ID && q.OGRN == textBoxOGRN.Text select q).FirstOrDefault();
						if (amo != null && amo.ID != m_Object.ID)
						{
							OgrnExist = true;
							// Appends the matching record's FullName to whatever tooltip text is
							// already there.
							imageExistOGRN.ToolTip = imageExistOGRN.ToolTip?.ToString() + amo.FullName;
							imageExistOGRN.Visibility = System.Windows.Visibility.Visible;
						}
						else
						{
							OgrnExist = false;
							imageExistOGRN.Visibility = System.Windows.Visibility.Collapsed;
						}
					}
				}
				else
				{
					OgrnExist = false;
					imageExistOGRN.Visibility = System.Windows.Visibility.Collapsed;
				}
			}
			catch (Exception ex)
			{
				L.Exception(ex);
				WELVOLORMessageBox.ShowException(ex);
			}
			finally
			{
				L.Debug("Leave method");
				L.Debug("");
			}
		}

		private void CheckINN()
		{
			L.Debug("");
			L.Debug("Enter method");
			try
			{
				m_Object = this.DataContext as T_ACT_PERSON;

				if (m_Object == null) return;

				// Only 10- or 12-character INNs are looked up; other lengths clear the flag.
				if (textBoxINN.Text.Length == 10 || textBoxINN.Text.Length == 12)
				{
					using (VeltatecDataContext DataContext = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
					{
						// The stored decimal INN is compared as text with the box contents.
						T_ACT_PERSON amo = (from q in DataContext.T_ACT_PERSONs where (q.IsRemoved == false || q.IsRemoved == null) && q.ID != m_Object.ID && q.INN.ToString() == textBoxINN.Text select q).FirstOrDefault();
						if (amo != null && amo.ID != m_Object.ID)
						{
							InnExist = true;
							imageExistINN.ToolTip = imageExistINN.ToolTip?.ToString() + amo.FullName;
							imageExistINN.Visibility = System.Windows.Visibility.Visible;
						}
						else
						{
							InnExist = false;
							imageExistINN.Visibility = System.Windows.Visibility.Collapsed;
						}
					}
				}
				else
				{
					InnExist = false;
					imageExistINN.Visibility = System.Windows.Visibility.Collapsed;
				}
			}
			catch (Exception ex)
			{
				L.Exception(ex);
				WELVOLORMessageBox.ShowException(ex);
			}
			finally
			{
				L.Debug("Leave method");
				L.Debug("");
			}
		}

		/// <summary>
		/// Carries the ID of the record that has the same OGRN or INN; subscribers decide what to
		/// load.
		/// </summary>
		public delegate void NeedChangeDataContextDelegate(long actPersonId);
		public event NeedChangeDataContextDelegate NeedChangeDataContext;

		private void imageExistOGRN_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			L.Debug("");
			L.Debug("Enter method");
			try
			{
				// Single clicks are ignored; only a double-click proceeds.
				if (e.ClickCount < 2)
					return;

				using (VeltatecDataContext DataContext = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
				{
					// This lookup filters on OGRN alone; when nothing matches, FirstOrDefault
					// yields 0 and that value is raised.
					long actPersonId = (from q in DataContext.T_ACT_PERSONs where q.OGRN == textBoxOGRN.Text select q.ID).FirstOrDefault();

					if ( NeedChangeDataContext != null )
					{
						NeedChangeDataContext(actPersonId);
					}
				}

				// Это нужно,для перезагрузки контрола. Т.к. мы сделали изменения в котноле, но они не отображены.
				CheckOGRN();
			}
			catch (Exception ex)
			{
				L.Exception(ex);
				WELVOLORMessageBox.ShowException(ex);
			}
			finally
			{
				L.Debug("Leave method");
				L.Debug("");
			}
		}

		private void imageExistINN_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			L.Debug("");
			L.Debug("Enter method");
			try
			{
				if (e.ClickCount < 2)
					return;

				using (VeltatecDataContext DataContext = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
				{
					// Filters on the INN text alone; no match yields 0.
					long actPersonId = (from q in DataContext.T_ACT_PERSONs where q.INN.ToString() == textBoxINN.Text select q.ID).FirstOrDefault();

					if ( NeedChangeDataContext != null )
					{
						NeedChangeDataContext(actPersonId);
					}
				}

				// Это нужно,для перезагрузки контрола. Т.к. мы сделали изменения в котноле, но они не отображены.
				CheckINN();
			}
			catch (Exception ex)
			{
				L.Exception(ex);
				WELVOLORMessageBox.ShowException(ex);
			}
			finally
			{
				L.Debug("Leave method");
				L.Debug("");
			}
		}

		private void textBoxINN_TextChanged(object sender, TextChangedEventArgs e)
		{
			L.Debug("");
			L.Debug("Enter method");
			try
			{
				CheckINN();
			}
			catch (Exception ex)
			{
				L.Exception(ex);
				WELVOLORMessageBox.ShowException(ex);
			}
			finally
			{
				L.Debug("Leave method");
				L.Debug("");
			}
		}

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
			L.Debug("");
			L.Debug("Enter method:");
			try
			{
				if (this.IsVisible)
				{
					// Edition limits are reapplied each time the control becomes visible.
					ProductEditions.ApplyEditionLimits(this);
				}
			}
			catch (Exception ex)
			{
				L.Exception(ex);
				WELVOLORMessageBox.ShowException(ex);
			}
			finally
			{
				L.Debug("Leave method");
				L.Debug("");
			}
		}
	}

}
