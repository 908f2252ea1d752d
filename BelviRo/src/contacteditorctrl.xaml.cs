/*
 * Edits one contact of a person inside a data context supplied by the caller, and never submits
 * anything itself. ShowDialog hands over the context, the person and the contact, then sets
 * ContentObject, which creates a new contact when null was passed and binds it. Apply keeps the
 * main flag on at most the edited contact and attaches a new contact to the person's collection.
 * ShowDialog returns -1 on cancel, otherwise the contact's ID.
 */
using TelraDor;
using BelleLor;
using System.Windows;
using System.Windows.Controls;

namespace BelviRo
{
	/// <summary>
	/// Interaction logic for ContactEditorCtrl.xaml
	/// </summary>
	public partial class ContactEditorCtrl : UserControl, IPSKWindow
	{
		public VeltatecDataContext m_DataContext = null;
		public T_ACT_PERSON m_T_ACT_PERSON = null;
		public T_ACT_PERSON_CONTACT m_T_ACT_PERSON_CONTACT = null;

		#region Public methods
		public ContactEditorCtrl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Pass null as contact to create a new one.
		/// </summary>
		public static long ShowDialog(T_ACT_PERSON_CONTACT contact, T_ACT_PERSON actPerson, VeltatecDataContext dataContext)
		{
			var ctrl = new ContactEditorCtrl();

			var window = new WELVOLORWindow(null, null);
			window.Title = "Контакт";
			window.SizeToContent = SizeToContent.WidthAndHeight;

			ctrl.m_DataContext = dataContext;
			ctrl.m_T_ACT_PERSON = actPerson;
			ctrl.m_T_ACT_PERSON_CONTACT = contact;
			// The value is ignored; the setter only checks m_T_ACT_PERSON_CONTACT, so the three
			// fields must be assigned first.
			ctrl.ContentObject = 0;
			window.ContentGrid.Child = ctrl;

			bool? result = window.ShowDialog();
			if (result.Value == false) return -1;
			return ctrl.ContentObject;
		}

        /// <summary>
        /// Set by the ContentObject setter and read by Apply, so only a freshly created contact is
        /// added to the person.
        /// </summary>
        private bool isNew = false;

        /// <summary>
        /// Submit changes to database
        /// </summary>
        public void Apply()
		{
			// The loop also clears the edited contact when it is already in the collection, which
			// is why the flag is set back to true afterwards.
			if (m_T_ACT_PERSON_CONTACT.IsMain)
			{
				foreach (var item in m_T_ACT_PERSON.T_ACT_PERSON_CONTACTs)
				{
					item.IsMain = false;
				}

				m_T_ACT_PERSON_CONTACT.IsMain = true;
			}

            if (isNew) m_T_ACT_PERSON.T_ACT_PERSON_CONTACTs.Add(m_T_ACT_PERSON_CONTACT);
        }
		#endregion

		#region Public properties
		/// <summary>
		/// Selected object
		/// </summary>
		public long ContentObject
		{
			get
			{
				return m_T_ACT_PERSON_CONTACT.ID;
			}
			set
			{
				if (m_T_ACT_PERSON_CONTACT == null)
				{
					isNew = true;
					m_T_ACT_PERSON_CONTACT = new T_ACT_PERSON_CONTACT();
				}
				else
				{
                    isNew = false;
				}

				DataContext = m_T_ACT_PERSON_CONTACT;
			}
		}

		/// <summary>
		/// Ready to save flag
		/// </summary>
		public bool IsReadySave
		{
			// No validation; saving is always allowed.
			get { return true; }
		}
		#endregion
	}

}
