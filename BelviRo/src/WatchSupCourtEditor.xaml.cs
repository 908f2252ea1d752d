/*
 * Loads, edits and saves a card for a supervisory-instance record tied to an act, shown as a user
 * control inside a dialog window. ShowDialog sets the act id and then the ContentObject setter,
 * which either loads an existing record by its instance key or builds a new one linked to that
 * act. Apply inserts a new record, submits changes and then saves the file editor, the card
 * properties and the judge list. The record, the isNew flag and the data context are state shared
 * by all handlers. Access rights are reapplied whenever the control becomes visible or the rights
 * cache changes.
 */
using System;
using System.Windows;
using TelraDor;
using System.Data.Linq;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Controls;
using BelleLor;
using BelviRo.Google_sync_panel;

namespace BelviRo
{
    /// <summary>
    /// Interaction logic for WatchSupCourtEditor.xaml
    /// </summary>
    public partial class WatchSupCourtEditor : UserControl, IPSKWindow
    {
        /// <summary>
        /// Entity being edited; it is null until ContentObject is set, so members that dereference
        /// it depend on the setter having run first.
        /// </summary>
        private T_WATCH_SUP_COURT_RF m_T_WATCH_SUP_COURT_RF = null;
        /// <summary>
        /// True while the entity has not yet been inserted into the data context; Apply uses it to
        /// decide whether to call InsertOnSubmit.
        /// </summary>
        private bool isNew = false;

        /// <summary>
        /// Act that a new card is attached to; -1 until ShowDialog assigns it.
        /// </summary>
        public long m_ActID = -1;

        /// <summary>
        /// One data context per editor, so the entity loaded in the setter stays tracked and edits
        /// made through bindings are written by SubmitChanges in Apply.
        /// </summary>
        private VeltatecDataContext m_DataContext
                        = new VeltatecDataContext(
                            BelleLor.WELVOLORSettings.Default.DbSettings.ConnectionString);

        public WatchSupCourtEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The act id is assigned before ContentObject because the setter reads m_ActID to link a
        /// new card to its act and to pass it on to the file editor.
        /// </summary>
        public static bool? ShowDialog(long watchSupCourtID, long actID)
        {
            WatchSupCourtEditor e = new WatchSupCourtEditor();
            e.m_ActID = actID;

            WELVOLORWindow w = new WELVOLORWindow();
            w.Height = 760;
            w.MinHeight = 760;
            w.Width = 680;
            w.MinWidth = 570;
            w.Title = "Редактирование карточки \"Надзор (Верховный суд РФ)\"";
            w.ContentGrid.Child = e;
            // Assigning the content runs the loading setter, so the card is filled before the
            // window is shown.
            e.ContentObject = watchSupCourtID;

            bool? result = w.ShowDialog();
            return result;
        }

        /// <summary>
        /// Errors from any step are shown in a message box and not rethrown, so steps after a
        /// failing one are skipped silently for callers.
        /// </summary>
        public void Apply()
        {
            try
            {
                // InsertOnSubmit must be called only once per entity; isNew is cleared right away
                // so a second Apply submits updates instead.
                if (isNew)
                {
                    m_T_WATCH_SUP_COURT_RF.T_INSTANCE.INSTANCE_TYPE = (long)InstanceType.WatchSupCourt;
                    m_DataContext.T_WATCH_SUP_COURT_RFs.InsertOnSubmit(m_T_WATCH_SUP_COURT_RF);
                    isNew = false;
                }
                // After submit, generated keys such as the instance and record IDs are filled in,
                // which the following steps read.
                m_DataContext.SubmitChanges();

                CreateNotice.CreateNoticeInstance(m_T_WATCH_SUP_COURT_RF.INSTANCE);
                var watchSupCourtId = m_T_WATCH_SUP_COURT_RF.T_INSTANCE.ID;
                // The saved instance is passed to GoogleWrapper.BreakGoogleSync as a one-element
                // list.
                GoogleWrapper.BreakGoogleSync(new List<long> { watchSupCourtId }, GoogleWrapper.SyncBreakObjectType.Instance, true);
                m_FileEditor.Instance = m_T_WATCH_SUP_COURT_RF.INSTANCE;
                // isNew is already false here, so the file editor is always marked as applied
                // after a save.
                m_FileEditor.CardApplied = !isNew;

                // Property values are stored under the record's own ID, which only exists after
                // SubmitChanges.
                propertyValuesCtrl.Save(m_T_WATCH_SUP_COURT_RF.ID, PropertyObjectType.SupervisionSupCourt); // Запись свойств карточки

                this.judgeList.InstanceId = m_T_WATCH_SUP_COURT_RF.INSTANCE;
                this.judgeList.Apply();
            }
            catch (Exception ex)
            {
                WELVOLORMessageBox.Show(
                    ex.Message
                    , Application.Current.MainWindow.Title
                    , MessageBoxButton.OK
                    , MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// True only when both the bound-field validation and every card property are valid.
        /// </summary>
        public bool IsReadySave
        {
            get
            {
                return (Validator.IsValid(this) && propertyValuesCtrl.IsAllValid);
            }
        }

        public long ContentObject
        {
            get
            {
                // Returns the record ID, while the setter matches its value against the INSTANCE
                // column.
                return m_T_WATCH_SUP_COURT_RF.ID;
            }
            set
            {
                try
                {
                    // Looks up the record whose INSTANCE equals the given value; no match, such as
                    // for an unsaved id, starts a new card.
                    IQueryable<T_WATCH_SUP_COURT_RF> q = from i in m_DataContext.T_WATCH_SUP_COURT_RFs
                                                                    where (value == i.INSTANCE)
                                                                    select i;
                    m_T_WATCH_SUP_COURT_RF = q.FirstOrDefault<T_WATCH_SUP_COURT_RF>();

                    if (m_T_WATCH_SUP_COURT_RF == null)
                    {
                        isNew = true;
                        m_T_WATCH_SUP_COURT_RF = new T_WATCH_SUP_COURT_RF();
                        m_T_WATCH_SUP_COURT_RF.T_INSTANCE = new T_INSTANCE();
                        // A new instance starts with DUTY_RETURN false.
                        m_T_WATCH_SUP_COURT_RF.T_INSTANCE.DUTY_RETURN = false;

                        IQueryable<T_ACT> q_T_ACT = from x in m_DataContext.T_ACTs
                                                    where (m_ActID == x.ID)
                                                    select x;
                        // Links the new instance to the act from m_ActID; if no act has that id,
                        // T_ACT stays null.
                        m_T_WATCH_SUP_COURT_RF.T_INSTANCE.T_ACT = q_T_ACT.FirstOrDefault<T_ACT>();

                    }
                    else
                    {
                        isNew = false;
                    }

                    // Tells the file editor whether the card already exists in the database.
                    m_FileEditor.CardApplied = !isNew;
                    DrawWatchSupCourt();
                    // The entity becomes the binding source only after it is fully built, so
                    // bindings see the linked instance and act.
                    this.DataContext = m_T_WATCH_SUP_COURT_RF;
                    // For a new card the ID is still the default value when properties are loaded.
                    this.propertyValuesCtrl.Load(m_T_WATCH_SUP_COURT_RF.ID, PropertyObjectType.SupervisionSupCourt);

                    this.judgeList.InstanceId = m_T_WATCH_SUP_COURT_RF.INSTANCE;
                    this.judgeList.InstanceType = InstanceType.WatchSupCourt;
                    this.judgeList.Refresh();
                }
                catch (Exception ex)
                {
                    L.Exception(ex, "General exception");
                    WELVOLORMessageBox.ShowException(ex);
                }
            }
        }

        private void DrawWatchSupCourt()
        {
            m_FileEditor.Instance = m_T_WATCH_SUP_COURT_RF.INSTANCE;
            m_FileEditor.ContentObject = m_ActID;
        }

        private void buttonSelectCourt_Click(object sender, RoutedEventArgs e)
        {
            // Zero is passed when no court is set yet; the dialog may change selectItem through
            // the ref argument.
            long selectItem = 0;
            if (m_T_WATCH_SUP_COURT_RF.T_INSTANCE.COURT.HasValue)
                selectItem = m_T_WATCH_SUP_COURT_RF.T_INSTANCE.COURT.Value;
            if (Dictionary_Court_List.ShowDialog(ref selectItem, InstanceType.WatchSupCourt, false).Ok)
            {
                IQueryable<T_COURT> targetSC = from q in m_DataContext.T_COURTs
                                                where (selectItem == q.ID)
                                                select q;
                // The court is replaced only when the chosen id exists; otherwise the current
                // court is kept.
                if (targetSC.Count() != 0)
                {
                    m_T_WATCH_SUP_COURT_RF.T_INSTANCE.T_COURT = targetSC.FirstOrDefault<T_COURT>();
                }
            }
        }

        private void ButtonViewSession_Click(object sender, RoutedEventArgs e)
        {
            // An INSTANCE of 0 means the instance has not been saved; the session editor needs a
            // saved instance key.
            if (m_T_WATCH_SUP_COURT_RF.INSTANCE == 0)
            {
                if (WELVOLORMessageBox.Show("Карточка не сохранена. Для продолжения необходимо сохранить карточку. Сохранить и продолжить?", "Сохранение", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    // The save is refused when required fields are invalid, and the session editor
                    // is not opened.
                    if (!IsReadySave)
                    {
                        WELVOLORMessageBox.Show("Чтобы сохранить карточку, необходимо заполнить обязательные поля, выделенные красной рамкой", "Внимание!", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        return;
                    }
                    Apply();
                }
                else
                {
                    return;
                }
            }
            SessionChronologyEditor.ShowDialog(m_T_WATCH_SUP_COURT_RF.INSTANCE, InstanceType.WatchSupCourt);
        }

        private void buttonExportToWord_Click(object sender, RoutedEventArgs e)
        {
            L.Debug();
            L.Debug("Enter method:");
            try
            {
                // Covers zero and negative IDs, which mean the card has not been saved yet.
                if (!(m_T_WATCH_SUP_COURT_RF.ID > 0))
                {
                    WELVOLORMessageBox.Show("Сначала необходимо сохранить карточку инстанции нажав кнопку 'Применить'", "Вывод в MS Word", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }

                var instanceList = new List<T_INSTANCE> {m_T_WATCH_SUP_COURT_RF.T_INSTANCE};
                DocGenerator.GenerateInstanceDocument(instanceList);
            }
            catch (Exception exc)
            {
                L.Exception(exc, "General exception");
                WELVOLORMessageBox.ShowException(exc);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }

        /// <summary>
        /// Applies access rights to the whole control; the work is queued on the dispatcher, so the
        /// try block only guards the queuing and not the rights logic itself.
        /// </summary>
        private void RefreshRights()
        {
            L.Debug();
            L.Debug("Enter method:");
            try
            {
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    List<AccessControl.Right> rights = new List<AccessControl.Right>();
                    List<AccessControl.Right> readonlyRights = new List<AccessControl.Right>() { AccessControl.Right.ViewCases };

                    // Full own-case editing is granted when the act belongs to the logged-in
                    // employee or when the act has no saved ID yet (ID <= 0); a null act or an
                    // unsaved card leads to the else branch.
                    if (m_T_WATCH_SUP_COURT_RF != null && m_T_WATCH_SUP_COURT_RF.T_INSTANCE.T_ACT != null && ((m_T_WATCH_SUP_COURT_RF.T_INSTANCE.T_ACT.T_MINISTRY_EMPLOYEE != null && m_T_WATCH_SUP_COURT_RF.T_INSTANCE.T_ACT.T_MINISTRY_EMPLOYEE.ID == LoginCtrl.m_LoggedInUser.EmploeeId) || m_T_WATCH_SUP_COURT_RF.T_INSTANCE.T_ACT.ID <= 0))
                    {
                        rights.Add(AccessControl.Right.AddRemoveEditOwnCases);
                        rights.Add(AccessControl.Right.ViewAndModifyCases);
                    }
                    else
                    {
                        rights.Add(AccessControl.Right.ViewAndModifyCases);
                        // For someone else's act the own-case right is put in the read-only list,
                        // so those controls become read-only.
                        readonlyRights.Add(AccessControl.Right.AddRemoveEditOwnCases);
                    }
                    AccessControl.ApplyAnyRightOnVisualTree(this, rights.ToArray());
                    // Export, session view and document view stay enabled for any one of the three
                    // case rights.
                    AccessControl.ApplyAnyRightOnEnable(buttonExportToWord,
                            AccessControl.Right.ViewCases,
                            AccessControl.Right.ViewAndModifyCases,
                            AccessControl.Right.AddRemoveEditOwnCases);
                    AccessControl.ApplyAnyRightOnEnable(ButtonViewSession,
                            AccessControl.Right.ViewCases,
                            AccessControl.Right.ViewAndModifyCases,
                            AccessControl.Right.AddRemoveEditOwnCases);
                    AccessControl.ApplyAnyRightOnEnable(m_FileEditor.ButtonViewDoc,
                            AccessControl.Right.ViewCases,
                            AccessControl.Right.ViewAndModifyCases,
                            AccessControl.Right.AddRemoveEditOwnCases);

                    // These two text boxes are set read-only under every rights outcome.
                    textSeniorCourt.IsReadOnly = true;
                    textCaseNumber.IsReadOnly = true;

                    CaseEditor.ApplyCaseRightsOnWelvolorWindow(this, rights, readonlyRights);
                }));
            }
            catch (Exception e)
            {
                L.Exception(e, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }

        /// <summary>
        /// Subscribing when the control is shown and unsubscribing when it is hidden keeps a hidden
        /// editor from reacting to cache updates and pairs each added handler with a removal.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this.IsVisible)
            {
                RefreshRights();
                AccessControl.CacheUpdated += AccessControl_CacheUpdated;
            }
            else
            {
                AccessControl.CacheUpdated -= AccessControl_CacheUpdated;
            }
        }

        /// <summary>
        /// Reapplies rights when the access control cache changes while the editor is visible.
        /// </summary>
        private void AccessControl_CacheUpdated()
        {
            RefreshRights();
        }
    }
}
