/*
 * Edits one claim in a modal window. ShowDialog sets ContentObject, which loads the claim by id or
 * starts a new active one, fills the stage and dispute lists and binds the card to the row. All
 * reads and the claim itself belong to one data context that lives as long as the control. Changes
 * made through bindings and the pickers are therefore tracked and written by SubmitChanges in
 * Apply. Apply inserts a new claim once, saves its files in the same submit, then saves property
 * values and reloads files with the id the database assigned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BelleLor;
using TelraDor;

namespace BelviRo
{
    /// <summary>
    /// The claim card over the T_CLAIM columns: the claim, its counterparty, responsible
    /// employee, stage and dispute, the state contract, memorandum, fee and payment, with files
    /// and properties. One data context serves the card, so every edit reaches the database in
    /// Apply.
    /// </summary>
    public partial class ClaimEditor : UserControl, IPSKWindow
    {
        /// <summary>
        /// The claim being edited; it stays attached to m_DataContext, so bound edits are tracked.
        /// </summary>
        T_CLAIM m_Claim;
        /// <summary>
        /// True until the first Apply inserts the claim, so later Apply calls update the row
        /// instead of inserting it again.
        /// </summary>
        bool m_IsNew;
        /// <summary>
        /// Created with the control and kept for its whole life; lookups and picked entities come
        /// from it so they can be assigned to the claim.
        /// </summary>
        VeltatecDataContext m_DataContext = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString);

        public ClaimEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens the claim with the given id, or a new claim when none has it. Returns the
        /// claim's id once it is stored, otherwise null.
        /// </summary>
        public static long? ShowDialog(long claimId)
        {
            ClaimEditor editor = new ClaimEditor();
            WELVOLORWindow wnd = new WELVOLORWindow();
            // Any id above 0 is titled as an edit and 0 or -1 as new, though the setter decides by
            // whether a claim has the id.
            wnd.Title = claimId > 0 ? "Редактирование претензии" : "Новая претензия";
            wnd.Width = 700;
            wnd.MinWidth = 600;
            wnd.Height = 650;
            wnd.MinHeight = 500;
            wnd.ContentGrid.Child = editor;
            editor.ContentObject = claimId;
            // The dialog result is not used: what counts is whether the claim got a stored id.
            wnd.ShowDialog();
            // A claim gets an id above 0 only from the database, so a new claim that was never
            // applied returns null; an existing claim returns its id even when the window was
            // cancelled.
            return editor.m_Claim != null && editor.m_Claim.ID > 0 ? (long?)editor.m_Claim.ID : null;
        }

        #region IPSKWindow Members

        public void Apply()
        {
            if (m_IsNew)
            {
                // InsertOnSubmit only queues the row; SubmitChanges below stores it.
                m_DataContext.T_CLAIMs.InsertOnSubmit(m_Claim);
                m_IsNew = false;
            }
            // Files are handed to the claim's collection before the submit, so they are written
            // together with the claim.
            fileEditor.Save(m_Claim.T_FILEs);
            // After this call a new claim has its database id.
            m_DataContext.SubmitChanges();

            // Property values and files use the claim's id, so they come after the submit; before
            // it a new claim's id is 0.
            propertyValuesCtrl.Save(m_Claim.ID, PropertyObjectType.Claim);
            fileEditor.ObjectId = m_Claim.ID;
            fileEditor.Load();
        }

        public bool IsReadySave
        {
            // Both the card's validation and every property value must pass.
            get { return Validator.IsValid(this) && propertyValuesCtrl.IsAllValid; }
        }

        /// <summary>
        /// The setter takes the claim id and loads the card; the getter returns the claim's id.
        /// </summary>
        public long ContentObject
        {
            get { return m_Claim.ID; }
            set
            {
                try
                {
                    // No claim with the id, for example -1, means a new claim.
                    m_Claim = m_DataContext.T_CLAIMs.FirstOrDefault(x => x.ID == value);
                    m_IsNew = m_Claim == null;
                    if (m_IsNew)
                    {
                        // ActStateId is the only required reference, so a new claim starts active.
                        m_Claim = new T_CLAIM { ActStateId = (int)CaseState.Active };
                    }

                    // Lookups are read from the same context as the claim, so the chosen entries
                    // can be assigned to it.
                    comboStage.ItemsSource = m_DataContext.T_CLAIMS_STAGEs.OrderBy(x => x.NAME).ToList();
                    comboDisput.ItemsSource = m_DataContext.T_DISPUTs.OrderBy(x => x.NAME).ToList();
                    // Bindings on the card read and write the claim's columns directly.
                    DataContext = m_Claim;
                    // The counterparty and executor are shown as text, not bound; the pickers
                    // below update both the claim and these fields.
                    textPerson.Text = m_Claim.T_ACT_PERSON == null ? null : m_Claim.T_ACT_PERSON.SHORT_NAME;
                    textExecutor.Text = m_Claim.T_MINISTRY_EMPLOYEE1 == null ? null : m_Claim.T_MINISTRY_EMPLOYEE1.DisplayName;

                    // A new claim has id 0, so no files are loaded for it; Apply saves and reloads
                    // them.
                    fileEditor.ObjectId = m_Claim.ID;
                    if (!m_IsNew) fileEditor.Load();
                    propertyValuesCtrl.Load(m_Claim.ID, PropertyObjectType.Claim);
                }
                catch (Exception ex)
                {
                    L.Exception(ex, "General exception");
                    WELVOLORMessageBox.ShowException(ex);
                }
            }
        }

        #endregion

        private void buttonSelectPerson_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The current counterparty, or 0 when none, goes in by ref, and the chosen id
                // comes back in it.
                long personId = m_Claim.CardActPersonId ?? 0;
                List<CasePersonElement> selected;
                // A picker closed without Ok leaves the claim unchanged.
                if (!Dictionary_ActPers_List.ShowDialog(ref personId, out selected, Dictionary_ActPers_List.ActPersonViewMode.Full).Ok)
                    return;

                // The person is read through the card's context so the claim can refer to it; an
                // id with no row changes nothing.
                T_ACT_PERSON person = m_DataContext.T_ACT_PERSONs.FirstOrDefault(x => x.ID == personId);
                if (person == null) return;
                // The association is stored as the claim's counterparty on the next Apply.
                m_Claim.T_ACT_PERSON = person;
                textPerson.Text = person.SHORT_NAME;
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        private void buttonSelectExecutor_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Same flow as for the counterparty, using the employee view of the department
                // picker.
                long employeeId = m_Claim.MajorExecutorId ?? 0;
                if (!Dictionary_MinDepartment_List.ShowDialog(ref employeeId, Dictionary_MinDepartment_List.DEPARTMENT_VIEWMODE.EMPLOEES).Ok)
                    return;

                T_MINISTRY_EMPLOYEE employee = m_DataContext.T_MINISTRY_EMPLOYEEs.FirstOrDefault(x => x.ID == employeeId);
                if (employee == null) return;
                // Stored as the responsible employee on the next Apply.
                m_Claim.T_MINISTRY_EMPLOYEE1 = employee;
                textExecutor.Text = employee.DisplayName;
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }
    }
}
