/*
 * Edits one person-group record in a dialog. ShowDialog sets ParentGroupId before ContentObject so
 * that a newly created group can be attached to its parent, and it returns the group's Id when the
 * window result is true. ContentObject loads the group by Id through the control's own data
 * context; when no group matches, it creates one and queues it for insertion. The group-select
 * button lets the user pick another parent from the groups dictionary. Apply submits all pending
 * changes in the context and shows any exception in a message box instead of rethrowing it.
 */
using TelraDor;
using BelleLor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace BelviRo
{
	/// <summary>
	/// Interaction logic for ActPersonGroupEditor.xaml
	/// </summary>
	public partial class ActPersonGroupEditor : UserControl, IPSKWindow
	{
		/// <summary>
		/// Each control instance owns its context, so groups loaded or inserted here are only
		/// written when this control's Apply calls SubmitChanges.
		/// </summary>
		private VeltatecDataContext m_DataContext = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString);

		#region Public methods
		public ActPersonGroupEditor()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Submit changes to database
		/// </summary>
		[L.Log("", Debug = true)]
		public void Apply()
		{
			try
			{
				m_DataContext.SubmitChanges();
			}
			catch (Exception ex)
			{
				L.Exception(ex);
				WELVOLORMessageBox.ShowException(ex);
			}
		}
		#endregion

		#region Public properties

		/// <summary>
		/// Ready to save flag
		/// </summary>
		public bool IsReadySave
		{
			get { return BelleLor.Validator.IsValid(this); }
		}


		/// <summary>
		/// Selected object
		/// </summary>
		public long ContentObject
		{
			// Returns 0 when no group has been set yet.
			get { return m_Object != null ? m_Object.Id : 0; }
			set
			{
				var query = from me in m_DataContext.T_ACT_PERSON_GROUPs
							where me.Id == value
							select me;

				m_Object = query.FirstOrDefault();
				if (m_Object == null)
				{
					// An Id that matches no row, such as the default 0 from ShowDialog, produces a
					// new group that is queued for insertion on the next SubmitChanges.
					m_Object = new T_ACT_PERSON_GROUP();
					m_DataContext.T_ACT_PERSON_GROUPs.InsertOnSubmit(m_Object);

					// ParentGroupId is only read here, so it has to be assigned before
					// ContentObject for a new group to get its parent; existing groups keep their
					// stored parent.
					if (ParentGroupId.HasValue)
					{
						m_Object.T_ACT_PERSON_GROUP1 = (from g in m_DataContext.T_ACT_PERSON_GROUPs where g.Id == ParentGroupId.Value select g).FirstOrDefault();
					}

				}

				DataContext = m_Object;

			}
		}

		#endregion

		#region private members
		private T_ACT_PERSON_GROUP m_Object;
		private long? ParentGroupId { get; set; }
		#endregion

		#region Show Edito Dialog
		[L.Log("groupId")]
		public static long? ShowDialog(long groupId = 0, long? parentGroupId = null)
		{
			try
			{
				var window = new WELVOLORWindow(null, null);
				window.buttonApply.Visibility = Visibility.Collapsed;

				var ctrl = new ActPersonGroupEditor();
				// Must come before the ContentObject assignment on the next line, because that
				// setter reads ParentGroupId.
				ctrl.ParentGroupId = parentGroupId;
				ctrl.ContentObject = groupId;
				window.SizeToContent = SizeToContent.WidthAndHeight;
				window.ContentGrid.Child = ctrl;

				bool? result = window.ShowDialog();
				// Returns null on cancel or on any exception caught below.
				if (result.Value == true) return ctrl.ContentObject;
				return null;
			}
			catch (Exception ex)
			{
				L.Exception(ex);
				WELVOLORMessageBox.ShowException(ex);
				return null;
			}
		}
		#endregion

		private void buttonGroupSelect_Click(object sender, RoutedEventArgs e)
		{
			L.Debug("");
			L.Debug("Enter method");
			try
			{
				// Uses 0 as the preselection when the group has no parent; the current group's Id
				// is passed as the last argument.
				long selectedActPersonId = m_Object.ParentGroupId.HasValue ? m_Object.ParentGroupId.Value : 0;
				List<CasePersonElement> result;
				if ( Dictionary_ActPers_List.ShowDialog(ref selectedActPersonId, out result, Dictionary_ActPers_List.ActPersonViewMode.Groups, false, m_Object.Id).Ok )
				{
					// selectedActPersonId was updated through ref by the dialog; an Id with no
					// matching group sets the parent to null.
					m_Object.T_ACT_PERSON_GROUP1 = (from g in m_DataContext.T_ACT_PERSON_GROUPs where g.Id == selectedActPersonId select g).FirstOrDefault();
				}
			}
			catch ( Exception ex )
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
