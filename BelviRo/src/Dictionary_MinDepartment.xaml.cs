/*
 * Edits one T_MINISTRY_DEPARTMENT row in a data context that lives as long as the card. Setting
 * ContentObject loads the row or, for an unknown id, creates a new one under ParentId, and binds
 * it as the DataContext. Edits made through the bindings and the parent buttons change that
 * tracked object, and Apply inserts it if it is new and submits. ShowDialog sets ParentId before
 * ContentObject because the setter reads it.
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
    /// Card of a department or organisation of the structure (T_MINISTRY_DEPARTMENT), opened from
    /// Dictionary_MinDepartment_List.
    /// </summary>
    public partial class Dictionary_MinDepartment : UserControl, IPSKWindow, IPSKVerifyWindow
    {
        /// <summary>
        /// One context for the whole card, so the loaded row, the parent looked up for it and
        /// Apply's SubmitChanges all share the same change tracking.
        /// </summary>
        VeltatecDataContext m_DataContext = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString);
        T_MINISTRY_DEPARTMENT m_Object;
        /// <summary>
        /// True when ContentObject found no row; Apply then queues the object for insert before
        /// submitting.
        /// </summary>
        bool IsNew = false;

        public Dictionary_MinDepartment()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Department a new department is put into; set before ContentObject.
        /// </summary>
        public long? ParentId { get; set; }

        /// <summary>
        /// Opens the card (an id with no row: a new department under parentId). On OK id holds the
        /// saved department's id.
        /// </summary>
        public static bool ShowDialog(ref long id, long? parentId)
        {
            Dictionary_MinDepartment ctrl = new Dictionary_MinDepartment();
            ctrl.ParentId = parentId;
            WELVOLORWindow window = new WELVOLORWindow();
            window.Title = "Подразделение";
            window.SizeToContent = SizeToContent.WidthAndHeight;
            window.buttonApply.Visibility = Visibility.Collapsed;
            window.ContentGrid.Child = ctrl;
            ctrl.ContentObject = id;

            if (window.ShowDialog() != true)
                return false;
            id = ctrl.ContentObject;
            return true;
        }

        #region IPSKWindow

        public void Apply()
        {
            // Only a new object needs InsertOnSubmit; a loaded row is already tracked by
            // m_DataContext, so submitting saves its changes.
            if (IsNew)
                m_DataContext.T_MINISTRY_DEPARTMENTs.InsertOnSubmit(m_Object);
            m_DataContext.SubmitChanges();
        }

        public bool IsReadySave
        {
            get { return Validator.IsValid(this); }
        }

        public long ContentObject
        {
            // 0 while no object is loaded.
            get { return m_Object != null ? m_Object.ID : 0; }
            set
            {
                m_Object = m_DataContext.T_MINISTRY_DEPARTMENTs.Where(x => x.ID == value).FirstOrDefault();
                IsNew = m_Object == null;
                if (IsNew)
                {
                    m_Object = new T_MINISTRY_DEPARTMENT();
                    // The parent is read in this card's context. A ParentId with no matching row
                    // leaves the new department without a parent.
                    if (ParentId.HasValue)
                        m_Object.T_MINISTRY_DEPARTMENT1 = m_DataContext.T_MINISTRY_DEPARTMENTs.Where(x => x.ID == ParentId.Value).FirstOrDefault();
                }
                // Binding to the entity makes field edits land directly on the object that Apply
                // submits.
                DataContext = m_Object;
            }
        }

        #endregion

        public bool Verify()
        {
            // A name made only of spaces counts as missing.
            if (string.IsNullOrWhiteSpace(m_Object.NAME))
            {
                WELVOLORMessageBox.Show("Необходимо указать наименование подразделения", "Внимание!", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            return true;
        }

        private void buttonSelectParent_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // With no parent, 0 is passed, so the picker opens with no department preselected.
                // The picker returns only an id, so on OK the parent entity is looked up again in
                // this card's context.
                long parentId = m_Object.ParentDepartment ?? 0;
                // The department and its subdepartments are left out of the picker, so it cannot
                // be put into itself.
                if (Dictionary_MinDepartment_List.ShowDialog(ref parentId, Dictionary_MinDepartment_List.DEPARTMENT_VIEWMODE.DEPARTMENTS, m_Object.ID).Ok)
                    m_Object.T_MINISTRY_DEPARTMENT1 = m_DataContext.T_MINISTRY_DEPARTMENTs.Where(x => x.ID == parentId).FirstOrDefault();
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        private void buttonClearParent_Click(object sender, RoutedEventArgs e)
        {
            // The department is then saved with no parent.
            m_Object.T_MINISTRY_DEPARTMENT1 = null;
        }
    }
}
