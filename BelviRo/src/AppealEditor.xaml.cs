/*
 * Edits one appeal card inside a modal window. ShowDialog builds the window, sets the act id and
 * then assigns ContentObject, which loads the appeal whose INSTANCE matches the given value or
 * prepares a new unsaved one tied to that act. The card object becomes the WPF DataContext, so
 * bindings edit it in place until Apply inserts it if it is new, submits through the shared LINQ
 * to SQL context and pushes the stored ids to the file, property and judge child controls. Access
 * rights are applied again whenever the control becomes visible and whenever the rights cache
 * reports an update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using BelleLor;
using TelraDor;

namespace BelviRo
{
    public partial class AppealEditor : UserControl, IPSKWindow
    {
        /// <summary>
        /// Null until ContentObject is set.
        /// </summary>
        private T_APPEAL m_T_APPEAL = null;
        /// <summary>
        /// True while the card has not yet been registered with the data context, and it decides
        /// whether Apply calls InsertOnSubmit.
        /// </summary>
        private bool isNew = false;
        /// <summary>
        /// Act the appeal belongs to. It must be set before ContentObject, because a new card is
        /// linked to this act and the file editor is loaded with it.
        /// </summary>
        public long m_ActID = -1;
        /// <summary>
        /// One data context serves the whole editor, so the entities loaded and changed here are
        /// tracked together and written by a single SubmitChanges.
        /// </summary>
        VeltatecDataContext m_DataContext = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString);

        public AppealEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the window's dialog result. The act id is assigned before ContentObject because
        /// the setter reads it, and the value passed as appealID is matched against the appeal's
        /// INSTANCE column.
        /// </summary>
        public static bool? ShowDialog(Int64 appealID, Int64 actID)
        {
            AppealEditor editor = new AppealEditor();
            editor.m_ActID = actID;
            WELVOLORWindow wnd = new WELVOLORWindow(null, null);
            wnd.Height = 690;
            wnd.MinHeight = 690;
            wnd.Width = 680;
            wnd.MinWidth = 680;
            wnd.Title = "Редактирование карточки \"Апелляция\"";
            wnd.ContentGrid.Child = editor;
            editor.ContentObject = appealID;

            return wnd.ShowDialog();
        }

        #region IPSKWindow Members

        public void Apply()
        {
            try
            {
                // A new card is registered with the context once. isNew is cleared before
                // submitting, so a later Apply on this editor skips InsertOnSubmit even if this
                // submit throws.
                if (isNew)
                {
                    m_T_APPEAL.T_INSTANCE.INSTANCE_TYPE = (Int64)InstanceType.Appeal;
                    m_DataContext.T_APPEALs.InsertOnSubmit(m_T_APPEAL);
                    isNew = false;
                }

                m_DataContext.SubmitChanges();

                // These steps run after SubmitChanges because they use the stored INSTANCE and ID
                // values. An exception in any step is logged and shown, and changes already
                // submitted stay written.
                CreateNotice.CreateNoticeInstance(m_T_APPEAL.INSTANCE);
                Google_sync_panel.GoogleWrapper.BreakGoogleSync(new List<long>() { m_T_APPEAL.T_INSTANCE.ID },
                    Google_sync_panel.GoogleWrapper.SyncBreakObjectType.Instance, true);

                m_FileEditor.Instance = m_T_APPEAL.INSTANCE;
                // isNew is already false here, so the file editor is always told that the card is
                // applied.
                m_FileEditor.CardApplied = !isNew;

                // Custom property values are keyed by the appeal ID, not by INSTANCE.
                propertyValuesCtrl.Save(m_T_APPEAL.ID, PropertyObjectType.Appeal);

                judgeList.InstanceId = m_T_APPEAL.INSTANCE;

                judgeList.Apply();
            }
            catch (Exception ex)
            {
                BelleLor.L.Exception(ex);
                WELVOLORMessageBox.Show(ex.Message, System.Windows.Application.Current.MainWindow.Title, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        public Boolean IsReadySave
        {
            get
            {
                // Saving needs both Validator.IsValid on this control and the property control to
                // report valid.
                return Validator.IsValid(this) && propertyValuesCtrl.IsAllValid;
            }
        }

        /// <summary>
        /// The getter returns the appeal's ID while the setter looks the card up by INSTANCE, so
        /// reading back does not give the value that was assigned.
        /// </summary>
        public Int64 ContentObject
        {
            get
            {
                return m_T_APPEAL.ID;
            }
            set
            {               
                try
                {
                    var q = from i in m_DataContext.T_APPEALs where value == i.INSTANCE select i;
                    m_T_APPEAL = q.FirstOrDefault();
                    // No match means a new card. It gets a fresh instance with DUTY_RETURN false,
                    // attached to the act whose id is m_ActID. If no act has that id, T_ACT stays
                    // null.
                    if (m_T_APPEAL == null)
                    {
                        isNew = true;

                        m_T_APPEAL = new T_APPEAL();
                        m_T_APPEAL.T_INSTANCE = new T_INSTANCE();
                        m_T_APPEAL.T_INSTANCE.DUTY_RETURN = false;

                        var qAct = from act in m_DataContext.T_ACTs where m_ActID == act.ID select act;
                        m_T_APPEAL.T_INSTANCE.T_ACT = qAct.FirstOrDefault();
                    }
                    else
                    {
                        isNew = false;
                    }

                    m_FileEditor.CardApplied = !isNew;

                    DrawAppeal();

                    // The binding is set only once the card exists and before the child controls
                    // load from it.
                    this.DataContext = m_T_APPEAL;
                    propertyValuesCtrl.Load(m_T_APPEAL.ID, PropertyObjectType.Appeal);

                    judgeList.InstanceId = m_T_APPEAL.INSTANCE;
                    judgeList.InstanceType = InstanceType.Appeal;
                    judgeList.Refresh();
                }
                catch (Exception ex)
                {
                    BelleLor.L.Exception(ex);
                    WELVOLORMessageBox.ShowException(ex);
                }
            }
        }

        #endregion

        /// <summary>
        /// Points the file editor at the current instance and at the act id.
        /// </summary>
        private void DrawAppeal()
        {
            m_FileEditor.Instance = m_T_APPEAL.INSTANCE;
            m_FileEditor.ContentObject = m_ActID;
        }

        private void buttonSelectCourt_Click(object sender, RoutedEventArgs e)
        {
            // The court dialog receives 0 when the card has no court yet.
            Int64 selectItem = 0;
            if (m_T_APPEAL.T_INSTANCE.COURT.HasValue)
            {
                selectItem = (Int64)m_T_APPEAL.T_INSTANCE.COURT.Value;
            }
            if (Dictionary_Court_List.ShowDialog
                (ref selectItem, BelviRo.InstanceType.Appeal, false).Ok)
            {
                var q = from court in m_DataContext.T_COURTs where selectItem == court.ID select court;
                // If the chosen id matches no court, the current court is left unchanged.
                if (q.Count() != 0)
                {
                    m_T_APPEAL.T_INSTANCE.T_COURT = q.FirstOrDefault();
                }
            }
        }

        private void ButtonViewSession_Click(object sender, RoutedEventArgs e)
        {
            // A zero INSTANCE marks an unsaved card. The session editor needs a stored instance,
            // so the user must agree to save first, or the dialog is not opened.
            if (m_T_APPEAL.INSTANCE == 0)
            {
                if (WELVOLORMessageBox.Show("Карточка не сохранена. Для продолжения необходимо сохранить карточку. Сохранить и продолжить?",
                   "Сохранение", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    // While required fields are invalid, nothing is saved and the session editor
                    // is not opened.
                    if (!IsReadySave)
                    {
                        WELVOLORMessageBox.Show("Чтобы сохранить карточку, необходимо заполнить обязательные поля, выделенные красной рамкой", "Внимание!"
                            , MessageBoxButton.OK, MessageBoxImage.Information);
                        return;
                    }
                    Apply();
                }
                else
                    return;
            }
            SessionChronologyEditor.ShowDialog(m_T_APPEAL.INSTANCE, InstanceType.Appeal);
        }

        private void buttonSelectResult_Click(object sender, RoutedEventArgs e)
        {
            Int64 resultID = 0;
            // The result dialog returns the chosen id through resultID. The card's result changes
            // only when the dialog succeeds and that id exists.
            if (Dictionary_ResultEditor.ShowDialog(
                m_T_APPEAL.INSTANCE, BelviRo.InstanceType.Appeal, out resultID).Value)
            {
                var q = from result in m_DataContext.T_APPEAL_RESULTs where result.ID == resultID select result;
                if (q.Count() != 0)
                {
                    m_T_APPEAL.T_APPEAL_RESULT = q.FirstOrDefault();
                }
            }
        }

        private void buttonExportToWord_Click(object sender, RoutedEventArgs e)
        {
            L.Debug(""); L.Debug("Enter method:");
            try
            {                
                // An ID above zero means the card has been stored. Otherwise the user is told to
                // apply it first.
                if (m_T_APPEAL.ID > 0)
                {
                    List<T_INSTANCE> Docs = new List<T_INSTANCE>();
                    Docs.Add(m_T_APPEAL.T_INSTANCE);
                    DocGenerator.GenerateInstanceDocument(Docs);
                }
                else
                {
                    WELVOLORMessageBox.Show("Сначала необходимо сохранить карточку инстанции нажав кнопку 'Применить'",
                        "Вывод в MS Word", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;                    
                }
            }
            catch (Exception ex)
            {
                BelleLor.L.Exception(ex);
                BelleLor.WELVOLORMessageBox.ShowException(ex);
            }
            finally
            {
                L.Debug("Leave method"); L.Debug("");
            }
        }

        private void RefreshRights()
        {
            L.Debug(""); L.Debug("Enter method:");
            try
            {
                // The rights code runs later on the dispatcher, so the try/catch and the leave log
                // cover only the queueing of this work, not the rights code itself.
                this.Dispatcher.BeginInvoke((Action)(() =>
                {
                    List<AccessControl.Right> rw = new List<AccessControl.Right>();
                    List<AccessControl.Right> ro = new List<AccessControl.Right>() { AccessControl.Right.ViewCases };

                    // The own-cases right is writable when the act's id is zero or less, or when
                    // its employee is the logged-in user. Otherwise, including when the card or
                    // its act is null, it goes to the read-only list. ViewCases is always
                    // read-only and ViewAndModifyCases always writable.
                    if (m_T_APPEAL != null && m_T_APPEAL.T_INSTANCE.T_ACT != null && ((m_T_APPEAL.T_INSTANCE.T_ACT.T_MINISTRY_EMPLOYEE != null
                        && m_T_APPEAL.T_INSTANCE.T_ACT.T_MINISTRY_EMPLOYEE.ID == LoginCtrl.m_LoggedInUser.EmploeeId) || m_T_APPEAL.T_INSTANCE.T_ACT.ID <= 0))
                    {
                        rw.Add(AccessControl.Right.AddRemoveEditOwnCases);
                        rw.Add(AccessControl.Right.ViewAndModifyCases);
                    }
                    else
                    {
                        rw.Add(AccessControl.Right.ViewAndModifyCases);
                        ro.Add(AccessControl.Right.AddRemoveEditOwnCases);
                    }
                    AccessControl.ApplyAnyRightOnVisualTree(this, rw.ToArray());
                    // The export, session and document-view buttons stay enabled with any of the
                    // three case rights, including view-only.
                    AccessControl.ApplyAnyRightOnEnable(buttonExportToWord,
                        AccessControl.Right.ViewCases, AccessControl.Right.ViewAndModifyCases, AccessControl.Right.AddRemoveEditOwnCases);
                    AccessControl.ApplyAnyRightOnEnable(ButtonViewSession,
                        AccessControl.Right.ViewCases, AccessControl.Right.ViewAndModifyCases, AccessControl.Right.AddRemoveEditOwnCases);
                    AccessControl.ApplyAnyRightOnEnable(m_FileEditor.ButtonViewDoc,
                        AccessControl.Right.ViewCases, AccessControl.Right.ViewAndModifyCases, AccessControl.Right.AddRemoveEditOwnCases);

                    // These two fields are read-only whatever rights the user has.
                    textSeniorCourt.IsReadOnly = true;
                    textCaseNumber.IsReadOnly = true;

                    CaseEditor.ApplyCaseRightsOnWelvolorWindow(this, rw, ro);
                }));
            }
            catch (Exception ex)
            {
                L.Exception(ex);
                throw;
            }
            finally
            {
                L.Debug("Leave method"); L.Debug("");                
            }
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The cache handler is attached only while the control is visible, so a hidden editor
            // does not reapply rights.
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

        void AccessControl_CacheUpdated()
        {
            RefreshRights();
        }

    }
}
