/*
 * Shows and edits a single execution-proceedings record and its linked instance in a modal window,
 * through one data context that both loads and saves it. ShowDialog sets the act ID first and then
 * assigns ContentObject, which looks the record up by instance ID or builds a new one tied to that
 * act. It binds the record as DataContext and loads its extra property values. Apply submits the
 * changes, breaks sync for the instance and saves the property values. While the control is
 * visible, access rights are reapplied on each access-control cache update.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BelleLor;
using BelviRo;
using TelraDor;
using BelviRo.Google_sync_panel;

namespace BelviRo
{
    /// <summary>
    /// Interaction logic for ExecutionEditor.xaml
    /// </summary>
    public partial class ExecutionEditor : UserControl, IPSKWindow
    {
        private T_EXECUTION m_T_EXECUTION = null;
        /// <summary>
        /// One context per editor, built from the stored connection string; the record is loaded,
        /// inserted and submitted through this same context, so edits made through the bindings are
        /// saved by SubmitChanges.
        /// </summary>
        private VeltatecDataContext m_DataContext = new VeltatecDataContext(BelleLor.WELVOLORSettings.Default.DbSettings.ConnectionString);
        private bool isNew = false;
        /// <summary>
        /// Must be set before ContentObject, because the setter uses it to attach a new record to
        /// its act and to pass it to the file editor.
        /// </summary>
        public long m_ActID = -1;

        public ExecutionEditor()
        {
            InitializeComponent();
        }
        
        public static bool? ShowDialog(long executionID, long actID)
        {
            ExecutionEditor editor = new ExecutionEditor();
            editor.m_ActID = actID;
            WELVOLORWindow w = new WELVOLORWindow();
            w.Height = 500;
            w.MinHeight = w.Height;
            w.MaxHeight = w.Height;
            w.Width = 600;
            w.MinWidth = 400;
            w.Title = "Редактирование карточки \"Исполнительное производство\"";
            w.ContentGrid.Child = editor;
            // Assigned after m_ActID on purpose: this setter does the loading and reads the act
            // ID.
            editor.ContentObject = executionID;
            return w.ShowDialog();
        }

        public void Apply()
        {
            try
            {
                if (isNew)
                {
                    // A new record's instance gets type code 6 and is queued for insert only once;
                    // isNew is cleared so later Apply calls only submit changes.
                    m_T_EXECUTION.T_INSTANCE.INSTANCE_TYPE = 6;
                    m_DataContext.T_EXECUTIONs.InsertOnSubmit(m_T_EXECUTION);
                    isNew = false;
                }
                m_DataContext.SubmitChanges();
                // Runs after SubmitChanges, so the sync break, the file editor and the property
                // save all read the record's IDs after the record has been stored.
                GoogleWrapper.BreakGoogleSync(
                    new List<long>() { m_T_EXECUTION.T_INSTANCE.ID },
                    GoogleWrapper.SyncBreakObjectType.Instance, 
                    true);
                m_FileEditor.Instance = m_T_EXECUTION.INSTANCE;
                propertyValuesCtrl.Save(
                    m_T_EXECUTION.ID,
                    TelraDor.PropertyObjectType.Executary);
                // isNew was already cleared above, so after a successful Apply this is always
                // true.
                m_FileEditor.CardApplied = !isNew;
            }
            catch (Exception ex)
            {
                // Errors are shown to the user and not rethrown, so the caller gets no failure
                // signal.
                BelleLor.WELVOLORMessageBox.Show(ex.Message, Application.Current.MainWindow.Title, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        public bool IsReadySave
        {
            get
            {
                // Ready only when the control's own validation and all extra property values pass.
                return Validator.IsValid(this) && propertyValuesCtrl.IsAllValid;
            }
        }

        public long ContentObject
        {
            get
            {
                return m_T_EXECUTION.ID;
            }
            set
            {
                try
                {
                    // The incoming value is matched against the record's INSTANCE field; no match
                    // means a new card.
                    var petitions =
                        from i in m_DataContext.T_EXECUTIONs
                        where value == i.INSTANCE
                        select i;
                    m_T_EXECUTION = petitions.FirstOrDefault();
                    
                    if (m_T_EXECUTION == null)
                    {//new object
                        isNew = true;
                        // New record: a fresh instance is attached, and its act is looked up by
                        // m_ActID; if no act has that ID, T_ACT stays null.
                        m_T_EXECUTION = new T_EXECUTION();
                        m_T_EXECUTION.T_INSTANCE = new T_INSTANCE();
                        var acts =
                            from q in m_DataContext.T_ACTs
                            where m_ActID == q.ID
                            select q;
                        m_T_EXECUTION.T_INSTANCE.T_ACT = acts.FirstOrDefault();
                    }
                    else
                    {
                        isNew = false;
                    }
                    // Tells the file editor whether the card already exists in storage (true for a
                    // loaded record, false for a new one).
                    m_FileEditor.CardApplied = !isNew;
                    DrawExecution();
                    DataContext = m_T_EXECUTION;
                    propertyValuesCtrl.Load(m_T_EXECUTION.ID, TelraDor.PropertyObjectType.Executary);
                }
                catch (Exception ex)
                {
                    L.Exception(ex);
                    WELVOLORMessageBox.ShowException(ex);

                }
            }
        }



        /// <summary>
        /// Points the file editor at the record's instance and the current act.
        /// </summary>
        private void DrawExecution()
        {
            m_FileEditor.Instance = m_T_EXECUTION.INSTANCE;
            m_FileEditor.ContentObject = m_ActID;
        }

        private void buttonExportToWord_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // An ID of 0 is treated as a record not yet stored, so export is refused until
                // Apply has been used.
                if (m_T_EXECUTION.ID == 0)
                {
                    WELVOLORMessageBox.Show("Перед тем как выводить карточку в Microsoft Word необходимо сохранить её нажатием кнопки 'Применить'",
                        "Вывод карточки в Microsoft Word", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                DocGenerator.GenerateInstanceDocument(new List<T_INSTANCE>() { m_T_EXECUTION.T_INSTANCE });
            }
            catch (Exception ex)
            {
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        /// <summary>
        /// The three clear-date handlers null a date on the bound record; the change is stored at
        /// the next Apply.
        /// </summary>
        private void buttonClearPoliceLetterDate_Click(object sender, RoutedEventArgs e)
        {
            m_T_EXECUTION.PoliceLetterDate = null;
        }

        private void buttonClearExecProcessResolutionDate_Click(object sender, RoutedEventArgs e)
        {
            m_T_EXECUTION.ExecProcessResolutionDate = null;
        }

        private void buttonClearPenaltyDocumentDate_Click(object sender, RoutedEventArgs e)
        {
            m_T_EXECUTION.PenaltyDocumentDate = null;
        }

        #region AccessControl

        void RefreshRights()
        {
            L.Debug();
            L.Debug("Enter method:");
            try
            {
                // Only queuing the work to the dispatcher happens inside this try; the rights
                // logic runs later, so exceptions from it are not caught or logged here.
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    //ПОДГОТОВКА ДАННЫХ
                    List<AccessControl.Right> activeRights = new List<AccessControl.Right>();
                    // ViewCases is always listed as unavailable in this editor.
                    List<AccessControl.Right> unavailableRights = new List<AccessControl.Right>
                        {
                            AccessControl.Right.ViewCases
                        };

                    //дополнение
                    if (m_T_EXECUTION != null
                        && m_T_EXECUTION.T_INSTANCE.T_ACT != null
                        && ((m_T_EXECUTION.T_INSTANCE.T_ACT.T_MINISTRY_EMPLOYEE != null
                        && m_T_EXECUTION.T_INSTANCE.T_ACT.T_MINISTRY_EMPLOYEE.ID == LoginCtrl.m_LoggedInUser.EmploeeId)
                        || m_T_EXECUTION.T_INSTANCE.T_ACT.ID <= 0))
                    {
                        // Own-case rights are granted when the act's employee is the logged-in
                        // user, or when the act ID is 0 or below; otherwise only modify rights are
                        // active and own-case rights are marked unavailable.
                        activeRights.Add(AccessControl.Right.AddRemoveEditOwnCases);
                        activeRights.Add(AccessControl.Right.ViewAndModifyCases);
                    }
                    else
                    {
                        activeRights.Add(AccessControl.Right.ViewAndModifyCases);
                        unavailableRights.Add(AccessControl.Right.AddRemoveEditOwnCases);
                    }

                    AccessControl.ApplyAnyRightOnVisualTree(this, activeRights.ToArray());
                    // The export and document-view buttons are enabled if any of the three case
                    // rights is present.
                    AccessControl.ApplyAnyRightOnEnable(buttonExportToWord,
                        AccessControl.Right.ViewCases,
                        AccessControl.Right.ViewAndModifyCases,
                        AccessControl.Right.AddRemoveEditOwnCases);
                    AccessControl.ApplyAnyRightOnEnable(m_FileEditor.ButtonViewDoc,
                        AccessControl.Right.ViewCases,
                        AccessControl.Right.ViewAndModifyCases,
                        AccessControl.Right.AddRemoveEditOwnCases);

                    CaseEditor.ApplyCaseRightsOnWelvolorWindow(this, activeRights, unavailableRights);
                }));
            }
            catch (Exception exc)
            {
                L.Exception(exc);
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Rights are refreshed on becoming visible, and the cache handler is attached only
            // while visible, so a hidden editor does not react to cache updates.
            if (IsVisible)
            {
                RefreshRights();
                AccessControl.CacheUpdated += AccessControl_CacheUpdated;
            }
            else
            {
                AccessControl.CacheUpdated -= AccessControl_CacheUpdated;
            }
        }
        private void AccessControl_CacheUpdated()
        {
            RefreshRights();
        }
        #endregion
    }
}
