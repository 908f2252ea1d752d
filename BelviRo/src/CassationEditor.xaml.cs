/*
 * Edits a cassation card for a case act in a WPF control. ShowDialog sets m_ActID, places the
 * control in a WELVOLORWindow and assigns ContentObject. The ContentObject setter loads the
 * T_CASSATION whose INSTANCE matches the given id, or builds a new one linked to that act. Apply
 * inserts a new card, submits through the control's own data context, then makes notices, breaks
 * Google sync for the instance and saves the file, property and judge sub-editors. Rights are
 * recomputed when the control becomes visible and on each access-cache update, and it subscribes
 * only while visible.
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
    /// Interaction logic for CassationEditor.xaml
    /// </summary>
    public partial class CassationEditor : UserControl, IPSKWindow
    {
         
        // -----------------------------------------------
        //-----------------------------------------------
        #region IPSKWindow Members

        T_CASSATION m_T_CASSATION = null;

        /// <summary>
        /// Set when ContentObject finds no stored card; Apply reads it to decide whether the entity
        /// must first be queued with InsertOnSubmit.
        /// </summary>
        bool isNew = false;

        /// <summary>
        /// Act the card belongs to: a new card is linked to the T_ACT with this ID, and the file
        /// editor gets it as its content object; it stays -1 if ShowDialog is bypassed.
        /// </summary>
        public long m_ActID = -1;

        public CassationEditor()
        {
            InitializeComponent();
        }

        //-----------------------------------------------
        public static bool? ShowDialog(long cassationID, long actID)
        {
            CassationEditor ctrl = new CassationEditor();
            // Must be set before ContentObject below, because the setter reads m_ActID both for a
            // new card's act and in DrawCassation.
            ctrl.m_ActID = actID;

            WELVOLORWindow frm = new WELVOLORWindow();

            frm.Height = 690;
            frm.MinHeight = 690;

            frm.Width = 680;
            frm.MinWidth = 570;

            frm.Title = "Редактирование карточки \"Кассация\"";

            frm.ContentGrid.Child = ctrl;

            // The setter does the loading, so this is what fills the dialog; it runs after the
            // control is placed in the window.
            ctrl.ContentObject = cassationID;

            return frm.ShowDialog();
        }

        //-----------------------------------------------
        VeltatecDataContext m_DataContext = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString);

        //-----------------------------------------------
        /// <summary>
        /// function saves changes in data base
        /// </summary>
        public void Apply()
        {
            // The inner catch logs and rethrows, and the outer one shows the message, so Apply
            // never lets an exception reach its caller.
            try
            {
                try
                {
                    if (isNew)
                    {
                        m_T_CASSATION.T_INSTANCE.INSTANCE_TYPE = 3; // cassation
                        m_DataContext.T_CASSATIONs.InsertOnSubmit(m_T_CASSATION);
                        // Cleared before the submit, so if SubmitChanges throws, a later Apply
                        // does not queue the same entity a second time.
                        isNew = false;
                    }

                    // The calls below use m_T_CASSATION.INSTANCE and ID, so they run only after
                    // the submit, once a new card has its keys.
                    m_DataContext.SubmitChanges();

                    // generate notice for all instances.
                    CreateNotice.CreateNoticeInstance(m_T_CASSATION.INSTANCE);

                    Google_sync_panel.GoogleWrapper.BreakGoogleSync(new List<long> { m_T_CASSATION.T_INSTANCE.ID },
                        Google_sync_panel.GoogleWrapper.SyncBreakObjectType.Instance, true);

                    m_FileEditor.Instance = m_T_CASSATION.INSTANCE;
                    // isNew was cleared above, so this marks the card as applied on every
                    // successful save.
                    m_FileEditor.CardApplied = !isNew;
                    propertyValuesCtrl.Save(m_T_CASSATION.ID, PropertyObjectType.Cassation);

                    judgeList.InstanceId = m_T_CASSATION.INSTANCE;
                    judgeList.Apply();
                }
                catch (Exception e)
                {
                    L.Exception(e);
                    throw;
                }
            }
            catch (Exception ex)
            {
                WELVOLORMessageBox.Show(ex.Message, Application.Current.MainWindow.Title,
                    MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        //-----------------------------------------------
        public bool IsReadySave
        {
            get
            {
                // Saving needs both the bindings on this control and every property value in
                // propertyValuesCtrl to be valid.
                return Validator.IsValid(this) &&
                    propertyValuesCtrl.IsAllValid;
            }
        }

        //-----------------------------------------------
        public long ContentObject
        {
            get
            {
                // The getter returns the card's ID, while the setter matches the given value
                // against INSTANCE.
                return m_T_CASSATION.ID;
            }
            set
            {
                try
                {
                    //--- Load Instance
                    var linst = from i in m_DataContext.T_CASSATIONs
                                where (value == i.INSTANCE)
                                select i;

                    // No match, as with id 0 or -1 for a card not yet stored, leads to a new,
                    // unsaved card.
                    m_T_CASSATION = linst.FirstOrDefault();

                    if (m_T_CASSATION == null)
                    {
                        isNew = true;

                        m_T_CASSATION = new T_CASSATION();
                        m_T_CASSATION.T_INSTANCE = new T_INSTANCE();
                        // A new instance starts with DUTY_RETURN false and no court or result
                        // until the user picks them.
                        m_T_CASSATION.T_INSTANCE.DUTY_RETURN = false;

                        var acts = from q in m_DataContext.T_ACTs
                                   where m_ActID == q.ID
                                   select q;

                        // If no act has ID m_ActID, FirstOrDefault leaves T_ACT null, and
                        // RefreshRights then grants only ViewAndModifyCases.
                        m_T_CASSATION.T_INSTANCE.T_ACT = acts.FirstOrDefault();
                    }
                    else
                    {
                        isNew = false;
                    }

                    // An unsaved card is reported to the file editor as not applied.
                    m_FileEditor.CardApplied = !isNew;


                    //--- Set current data context
                    DrawCassation();

                    // Bindings switch to the loaded or new card only after the file editor has its
                    // instance.
                    DataContext = m_T_CASSATION;

                    propertyValuesCtrl.Load(m_T_CASSATION.ID, PropertyObjectType.Cassation);
                    judgeList.InstanceId = m_T_CASSATION.INSTANCE;
                    judgeList.InstanceType = InstanceType.Cassation;
                    judgeList.Refresh();
                }
                catch (Exception e)
                {
                    L.Exception(e);
                    WELVOLORMessageBox.ShowException(e);
                    // On failure the error is logged and shown, and the control keeps whatever
                    // m_T_CASSATION was set so far.
                    return;
                }
                finally
                {
                    L.Debug("Leave method");
                    L.Debug("");
                }
            }
        }

        //--------------------------------
        /// <summary>
        /// passing instance object to file editor without applying it
        /// </summary>
        void DrawCassation()
        {
            m_FileEditor.Instance = m_T_CASSATION.INSTANCE;
            m_FileEditor.ContentObject = m_ActID;
        }

        //--------------------------------
        private void buttonSelectCourt_Click(object sender, RoutedEventArgs e)
        {
            long selectItem = 0;
            if (m_T_CASSATION.T_INSTANCE.COURT != null)
            {
                // With no court, 0 is passed; the dialog takes selectItem by ref, so it can start
                // on the current court and return the chosen ID.
                selectItem = (long)m_T_CASSATION.T_INSTANCE.COURT;
            }

            // pop-up list
            if (Dictionary_Court_List.ShowDialog(ref selectItem, InstanceType.Cassation).Ok)
            {
                var qcs = from q in m_DataContext.T_COURTs
                          where selectItem == q.ID
                          select q;

                // If the returned ID matches no court, the current court is kept.
                if (qcs.Count() != 0)
                {
                    m_T_CASSATION.T_INSTANCE.T_COURT = qcs.FirstOrDefault();
                }
            }
        }


        #endregion

        //--------------------------------
        private void ButtonViewSession_Click(object sender, RoutedEventArgs e)
        {
            // INSTANCE 0 means the instance has no stored key yet; sessions can only be opened for
            // a saved card, so the user is offered a save first.
            if (m_T_CASSATION.INSTANCE == 0)
            {
                var result = WELVOLORMessageBox.Show(
                    "Карточка не сохранена. Для продолжения необходимо сохранить карточку. Сохранить и продолжить?",
                    "Сохранение", MessageBoxButton.YesNo, MessageBoxImage.Question);

                if (result == MessageBoxResult.Yes)
                {
                    if (!IsReadySave)
                    {
                        WELVOLORMessageBox.Show("Чтобы сохранить карточку, необходимо заполнить обязательные поля, выделенные красной рамкой",
                            "Внимание!", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        return;
                    }

                    // Apply shows its own errors and does not throw, so the session dialog opens
                    // even if this save failed.
                    Apply();
                }
                else
                {
                    return;
                }
            }

            SessionChronologyEditor.ShowDialog(m_T_CASSATION.INSTANCE, InstanceType.Cassation);
        }

        //--------------------------------
        private void buttonSelectResult_Click(object sender, RoutedEventArgs e)
        {
            long resultID = 0;
            var dialogResult = Dictionary_ResultEditor.ShowDialog(m_T_CASSATION.INSTANCE, InstanceType.Cassation, out resultID);

            if ((bool)dialogResult)
            {
                var qr = from q in m_DataContext.T_APPEAL_RESULTs
                         where q.ID == resultID
                         select q;

                if (qr.Count() != 0)
                {
                    // The result is replaced only when the returned ID exists in T_APPEAL_RESULTs.
                    m_T_CASSATION.T_APPEAL_RESULT = qr.FirstOrDefault();
                }
            }
        }

        //---------------------------------
        private void buttonExportToWord_Click(object sender, RoutedEventArgs e)
        {
            L.Debug("");
            L.Debug("Enter method:");
            try
            {

                // An ID of 0 or less means the card has never been saved, so there is no stored
                // instance to export.
                if (m_T_CASSATION.ID <= 0)
                {
                    WELVOLORMessageBox.Show("Сначала необходимо сохранить карточку инстанции нажав кнопку 'Применить'",
                        "Вывод в MS Word", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }

                var instances = new List<T_INSTANCE> { m_T_CASSATION.T_INSTANCE };
                DocGenerator.GenerateInstanceDocument(instances);
            }
            catch (Exception e1)
            {
                L.Exception(e1);
                WELVOLORMessageBox.ShowException(e1);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        private void RefreshRights()
        {
            L.Debug("");
            L.Debug("Enter method:");
            try
            {
                // The try/catch covers only queuing this work on the dispatcher; exceptions inside
                // the lambda are raised later on the UI thread.
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    var keepRights = new List<AccessControl.Right>();
                    var hideRights = new List<AccessControl.Right>
                    {
                        AccessControl.Right.ViewCases
                    };

                    // The case counts as the user's own when the act's ministry employee is the
                    // logged-in user, or when the act has no stored ID yet (ID <= 0), so a card
                    // being filled in stays editable; ViewCases is always in the hide list.
                    if (m_T_CASSATION != null && m_T_CASSATION.T_INSTANCE.T_ACT != null &&
                        ((m_T_CASSATION.T_INSTANCE.T_ACT.T_MINISTRY_EMPLOYEE != null &&
                          m_T_CASSATION.T_INSTANCE.T_ACT.T_MINISTRY_EMPLOYEE.ID == LoginCtrl.m_LoggedInUser.EmploeeId) ||
                        m_T_CASSATION.T_INSTANCE.T_ACT.ID <= 0))
                    {
                        // если дело создано как "собственное" - роль "ведущий дело" не выдается, 
                        // но должно быть возможно менять карточку для карточки, которая только начала заполнятся
                        keepRights.Add(AccessControl.Right.AddRemoveEditOwnCases);
                        keepRights.Add(AccessControl.Right.ViewAndModifyCases);
                    }
                    else
                    {
                        keepRights.Add(AccessControl.Right.ViewAndModifyCases);
                        hideRights.Add(AccessControl.Right.AddRemoveEditOwnCases);
                    }

                    AccessControl.ApplyAnyRightOnVisualTree(this, keepRights.ToArray());
                    // Export, session view and document view buttons stay enabled for any of the
                    // three case rights, including view-only.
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
                    // These two fields are read-only whatever rights the user holds.
                    textSeniorCourt.IsReadOnly = true;
                    textCaseNumber.IsReadOnly = true;

                    CaseEditor.ApplyCaseRightsOnWelvolorWindow(this, keepRights, hideRights);
                }));

            }
            catch (Exception e)
            {
                L.Exception(e);
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        /// <summary>
        /// RefreshRights runs first, then the handler is added; removing it on hide stops a hidden
        /// editor from reacting to cache updates.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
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
    }
}
