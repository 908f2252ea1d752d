/*
 * Shows and edits one first-instance card: ShowDialog hosts the control in a window and sets
 * ContentObject, whose setter either loads the record for an instance ID or builds a new one
 * linked to the act in m_ActID, then fills the debtor list, file editor, property values and judge
 * list. Apply writes the shared data context and passes the saved instance ID to notices, the sync
 * break, the file editor, property values and judge list. The session and add-debtor buttons force
 * a save first while INSTANCE is still 0. While visible, the control reapplies access rights on
 * the dispatcher whenever the access cache changes. m_ActID must be set before ContentObject.
 */
using BelleLor;
using TelraDor;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BelviRo.Dictionaries;
using BelviRo.Google_sync_panel;
using System.Collections.Generic;

namespace BelviRo
{  
    public partial class FirstInstanceEditor : UserControl, IPSKWindow
    {
        /// <summary>
        /// Card being edited; it stays null until the ContentObject setter runs, so the getter and
        /// the button handlers need the setter called first.
        /// </summary>
        T_FIRST_INSTANCE m_T_FIRST_INSTANCE = null;
        /// <summary>
        /// Set by the ContentObject setter when no stored card matched; Apply uses it to insert the
        /// record only once and then clears it.
        /// </summary>
        bool isNew = false;
        /// <summary>
        /// Act a new card is attached to; read by the ContentObject setter only when no stored card
        /// exists, and handed to the file editor on every redraw.
        /// </summary>
        public long m_ActID = -1;

        /// <summary>
        /// Shared context that loads and tracks the card, so Apply's SubmitChanges writes every
        /// tracked change, including court selection and bound field edits.
        /// </summary>
        VeltatecDataContext m_DataContext = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString);

        public FirstInstanceEditor()
        {
            InitializeComponent();
        }

        public static bool? ShowDialog(long firstInstanceID, long actID)
        {
            // m_ActID is assigned before ContentObject because the setter reads it when it has to
            // create a new card.
            FirstInstanceEditor mDialogContent = new FirstInstanceEditor();
            mDialogContent.m_ActID = actID;
            WELVOLORWindow mDialog = new WELVOLORWindow(null, null) { Height = 580, MinHeight = 580, Width = 680, MinWidth = 680 };
            mDialog.Title = "Редактирование карточки \"Первая инстанция\"";
            mDialog.Icon = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri("pack://application:,,,/Images/card_medium.png"));
            mDialog.ContentGrid.Child = mDialogContent;
            mDialogContent.ContentObject = firstInstanceID;
            // Returns the hosting window's dialog result.
            return mDialog.ShowDialog();
        }

        public void Apply()
        {
            try
            {
                // First save only: the type is stamped as 1 and the card is queued for insert, and
                // isNew is cleared so later Apply calls only submit changes.
                if (isNew)
                {
                    m_T_FIRST_INSTANCE.T_INSTANCE.INSTANCE_TYPE = 1;
                    m_DataContext.T_FIRST_INSTANCEs.InsertOnSubmit(m_T_FIRST_INSTANCE);
                    isNew = false;
                }
                // The steps after this read INSTANCE and ID, which the handlers below treat as
                // unsaved while they are 0 or below.
                m_DataContext.SubmitChanges();

                CreateNotice.CreateNoticeInstance(m_T_FIRST_INSTANCE.INSTANCE);

                GoogleWrapper.BreakGoogleSync(new List<long> { m_T_FIRST_INSTANCE.T_INSTANCE.ID }, GoogleWrapper.SyncBreakObjectType.Instance, true);

                m_FileEditor.Instance = m_T_FIRST_INSTANCE.INSTANCE;
                // isNew has already been cleared, so after a successful submit this is true for
                // new and existing cards alike.
                m_FileEditor.CardApplied = !isNew;
                propertyValuesCtrl.Save(m_T_FIRST_INSTANCE.ID, PropertyObjectType.FirstInstance);

                judgeList.InstanceId = m_T_FIRST_INSTANCE.INSTANCE;
                judgeList.Apply();
            }
            catch (Exception ex)
            {
                // An exception ends Apply at the failing step and is only shown, not rethrown.
                WELVOLORMessageBox.Show(ex.Message, Application.Current.MainWindow.Title, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        public bool IsReadySave
        {
            get
            {
                // Both this control's binding validation and every custom property value must
                // pass.
                return Validator.IsValid(this) && propertyValuesCtrl.IsAllValid;
            }
        }

        /// <summary>
        /// The setter matches its value against the INSTANCE column, while the getter returns the
        /// card's own ID.
        /// </summary>
        public long ContentObject 
        {
            get
            {
                return m_T_FIRST_INSTANCE.ID;
            }
            set
            {
                try
                {
                    var lv = (from e in m_DataContext.T_FIRST_INSTANCEs where value == e.INSTANCE select e);
                    m_T_FIRST_INSTANCE = lv.FirstOrDefault();
                    // No card for this instance ID, for example 0: a new card with a new instance
                    // is built, DUTY_RETURN false, linked to the act whose ID is m_ActID; if no
                    // act matches, T_ACT stays null.
                    if (m_T_FIRST_INSTANCE == null)
                    {
                        isNew = true;
                        m_T_FIRST_INSTANCE = new T_FIRST_INSTANCE();
                        m_T_FIRST_INSTANCE.T_INSTANCE = new T_INSTANCE();
                        m_T_FIRST_INSTANCE.T_INSTANCE.DUTY_RETURN = false;
                        var q = (from k in m_DataContext.T_ACTs where m_ActID == k.ID select k);
                        m_T_FIRST_INSTANCE.T_INSTANCE.T_ACT = q.FirstOrDefault();
                    }
                    else
                    {
                        isNew = false;
                    }

                    // Tells the file editor whether the card already exists in the database.
                    m_FileEditor.CardApplied = !isNew;
                    DrawFirstInstanceEditor();
                    // Bindings are pointed at the card only after the debtor list and file editor
                    // are refreshed.
                    this.DataContext = m_T_FIRST_INSTANCE;

                    // Property values are loaded by card ID; for a new card this is whatever ID
                    // the unsaved object holds.
                    propertyValuesCtrl.Load(m_T_FIRST_INSTANCE.ID, PropertyObjectType.FirstInstance);

                    judgeList.InstanceId = m_T_FIRST_INSTANCE.INSTANCE;
                    judgeList.InstanceType = InstanceType.FirstInstance;
                    judgeList.Refresh();
                }
                catch (Exception ex)
                {
                    // Load failures are logged and shown, leaving the editor partly filled rather
                    // than throwing.
                    L.Exception(ex, "General exception", "");
                    WELVOLORMessageBox.ShowException(ex);
                }
            }
        }

        void DrawFirstInstanceEditor()
        {
            // A fresh collection on every call keeps repeated redraws after adding or deleting
            // debtors from duplicating rows.
            ListViewExtDeptor.ElementCollection = new System.Collections.ObjectModel.ObservableCollection<object>();
            // Each key names a DeptorElement property and each value is its column header.
            ListViewExtDeptor.SetSourceItemType(
                typeof(DeptorElement),
                new Dictionary<string, string> { { "Name", "Должник" }, { "Dept", "Задолженность" }, { "Info", "Доп. инфо" } },
                null, null, null, null, null);

            var qc1 = from k1 in m_DataContext.T_FIRST_INSTANCE_DEPTORs where k1.FIRST_INSTANCE == m_T_FIRST_INSTANCE.ID select k1;
            foreach (var itemDeptor in qc1)
            {
                DeptorElement eDeptor = new DeptorElement();
                eDeptor.ID = itemDeptor.ID;
                var qN = from kN in m_DataContext.T_ACT_PERSONs where kN.ID == itemDeptor.DEBTOR select kN;
                // When the debtor person is not found, Name stays null and the row still appears.
                if (qN.Count() != 0)
                    eDeptor.Name = qN.FirstOrDefault().SHORT_NAME;
                eDeptor.Dept = itemDeptor.DEBT_SUMM;
                eDeptor.Info = itemDeptor.INFO;
                ListViewExtDeptor.ElementCollection.Add(eDeptor);
            }

            // The file editor gets the instance and the act ID on every redraw.
            m_FileEditor.Instance = m_T_FIRST_INSTANCE.INSTANCE;
            m_FileEditor.ContentObject = m_ActID;
        }

        private void buttonSelectCourt_Click(object sender, RoutedEventArgs e)
        {
            long selectItem = 0;
            // The current court is preselected in the dictionary; 0 is passed when none is set.
            if (m_T_FIRST_INSTANCE.T_INSTANCE.COURT != null)
                selectItem = (long)m_T_FIRST_INSTANCE.T_INSTANCE.COURT;

            if (Dictionary_Court_List.ShowDialog(ref selectItem, InstanceType.FirstInstance, false).Ok == true)
            {
                var q = from i in m_DataContext.T_COURTs where selectItem == i.ID select i;
                // Setting the association only changes the tracked card; it is written at the next
                // Apply. An unknown selected ID leaves the court unchanged.
                if (q.Count() != 0)
                    m_T_FIRST_INSTANCE.T_INSTANCE.T_COURT = q.FirstOrDefault();
            }
        }

        private void ButtonViewSession_Click(object sender, RoutedEventArgs e)
        {
            // INSTANCE 0 means the card has not been saved; sessions need an instance ID, so the
            // user must save, and if they decline or required fields are invalid the dialog is not
            // opened.
            if (m_T_FIRST_INSTANCE.INSTANCE == 0)
            {
                if (WELVOLORMessageBox.Show("Карточка не сохранена. Для продолжения необходимо сохранить карточку. Сохранить и продолжить?",
                    "Сохранение", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    if (!IsReadySave)
                    {
                        WELVOLORMessageBox.Show("Чтобы сохранить карточку, необходимо заполнить обязательные поля, выделенные красной рамкой", "Внимание!", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        return;
                    }
                    Apply();
                }
                else
                    return;
            }
            SessionChronologyEditor.ShowDialog(m_T_FIRST_INSTANCE.INSTANCE, InstanceType.FirstInstance);
        }

        private void buttonAddDeptor_Click(object sender, RoutedEventArgs e)
        {
            // Same save-first rule as the session button, because debtors are stored against the
            // card's ID.
            if (m_T_FIRST_INSTANCE.INSTANCE == 0)
            {
                if (WELVOLORMessageBox.Show("Карточка не сохранена. Для продолжения необходимо сохранить карточку. Сохранить и продолжить?",
                    "Сохранение", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    if (!IsReadySave)
                    {
                        WELVOLORMessageBox.Show("Чтобы сохранить карточку, необходимо заполнить обязательные поля, выделенные красной рамкой", "Внимание!", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        return;
                    }
                    Apply();
                }
                else
                    return;
            }
            // The debtor editor gets the card ID and -1; the list is redrawn only when it returns
            // true.
            if ((bool)(DeptorEditor.ShowDialog(m_T_FIRST_INSTANCE.ID, -1)))
                DrawFirstInstanceEditor();
        }

        private void buttonDelDeptor_Click(object sender, RoutedEventArgs e)
        {
            // Nothing happens unless a row is selected and the user confirms.
            if ((ListViewExtDeptor.ListView.SelectedItem != null) && (WELVOLORMessageBox.Show("Вы уверены, что хотите удалить?", "Запрос на удаление", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes))
            {
                var deptorElement1 = (DeptorElement)ListViewExtDeptor.ListView.SelectedItem;
                if (deptorElement1 != null)
                {
                    // The row is first looked up through the shared context; a debtor already gone
                    // from the database is skipped without a redraw.
                    var qd = from kd in m_DataContext.T_FIRST_INSTANCE_DEPTORs where kd.ID == deptorElement1.ID select kd;
                    var qdfirst = qd.FirstOrDefault();
                    if (qdfirst != null)
                    {
                        // The deletion runs in its own context, so unsaved edits to the card tracked
                        // by the shared context are not written with it.
                        using (VeltatecDataContext db = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
                        {
                            var dd = (from kd in db.T_FIRST_INSTANCE_DEPTORs where kd.ID == qdfirst.ID select kd).FirstOrDefault();
                            if (dd != null)
                            {
                                db.T_FIRST_INSTANCE_DEPTORs.DeleteOnSubmit(dd);
                                db.SubmitChanges();
                            }
                        }
                        // The redraw rereads debtors through the shared context.
                        DrawFirstInstanceEditor();
                    }
                }
            }
        }

        private void buttonExportToWord_Click(object sender, RoutedEventArgs e)
        {
            L.Debug("");
            L.Debug("Enter method:");
            try
            {
                // An ID of 0 or below means the card was never applied, so there is no stored
                // instance to export.
                if (m_T_FIRST_INSTANCE.ID <= 0)
                {
                    WELVOLORMessageBox.Show("Сначала необходимо сохранить карточку инстанции нажав кнопку 'Применить'", "Вывод в MS Word", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }

                // The document is built for a one-element list holding this card's instance.
                DocGenerator.GenerateInstanceDocument(new List<T_INSTANCE>() { m_T_FIRST_INSTANCE.T_INSTANCE });
            }
            catch (Exception ex1)
            {
                L.Exception(ex1, "General exception", "");
                WELVOLORMessageBox.ShowException(ex1);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        void RefreshRights()
        {
            L.Debug("");
            L.Debug("Enter method:");
            try
            {
                // The work is queued on the dispatcher, so this try block covers only the queuing;
                // exceptions raised inside the lambda do not reach its catch.
                Dispatcher.BeginInvoke(new Action(
                    () =>
                    {
                        var chooseSet = new List<AccessControl.Right>();
                        // ViewCases starts in the denied set in both branches below.
                        var deniedSet = new List<AccessControl.Right> {
                                    AccessControl.Right.ViewCases };
                        // Own-case rights apply when the card is linked to an act that belongs to the
                        // logged-in employee or has no stored ID yet; otherwise the own-case right is denied.
                        if (m_T_FIRST_INSTANCE != null && m_T_FIRST_INSTANCE.T_INSTANCE.T_ACT != null && ((m_T_FIRST_INSTANCE.T_INSTANCE.T_ACT.T_MINISTRY_EMPLOYEE != null && m_T_FIRST_INSTANCE.T_INSTANCE.T_ACT.T_MINISTRY_EMPLOYEE.ID == LoginCtrl.m_LoggedInUser.EmploeeId)
                            || m_T_FIRST_INSTANCE.T_INSTANCE.T_ACT.ID <= 0))
                        {
                            // Own or unsaved act: both the own-case right and the general
                            // view-and-modify right unlock the tree.
                            chooseSet.Add(AccessControl.Right.AddRemoveEditOwnCases);
                            chooseSet.Add(AccessControl.Right.ViewAndModifyCases);
                        }
                        else
                        {
                            // Someone else's act: only view-and-modify unlocks it, and the
                            // own-case right is denied.
                            chooseSet.Add(AccessControl.Right.ViewAndModifyCases);
                            deniedSet.Add(AccessControl.Right.AddRemoveEditOwnCases);
                        }
                        AccessControl.ApplyAnyRightOnVisualTree(this, chooseSet.ToArray());
                        // Export, sessions and document viewing stay enabled for any of the three
                        // viewing rights.
                        AccessControl.ApplyAnyRightOnEnable(buttonExportToWord, AccessControl.Right.ViewCases, AccessControl.Right.ViewAndModifyCases, AccessControl.Right.AddRemoveEditOwnCases);
                        AccessControl.ApplyAnyRightOnEnable(ButtonViewSession, AccessControl.Right.ViewCases, AccessControl.Right.ViewAndModifyCases, AccessControl.Right.AddRemoveEditOwnCases);
                        AccessControl.ApplyAnyRightOnEnable(m_FileEditor.ButtonViewDoc, AccessControl.Right.ViewCases, AccessControl.Right.ViewAndModifyCases, AccessControl.Right.AddRemoveEditOwnCases);
                        // Senior court and case number are read-only whatever rights the user has.
                        textSeniorCourt.IsReadOnly = true;
                        textCaseNumber.IsReadOnly = true;
                        CaseEditor.ApplyCaseRightsOnWelvolorWindow(this, chooseSet, deniedSet);                                                                                                                                                                                             
                    }));
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception", "");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Subscribing only while visible keeps a hidden editor from reapplying rights;
            // becoming visible also applies them once at once.
            if (IsVisible)
            {
                RefreshRights();
                AccessControl.CacheUpdated += AccessControl_CacheUpdated;
            }
            else
                AccessControl.CacheUpdated -= AccessControl_CacheUpdated;
        }

        void AccessControl_CacheUpdated()
        {
            RefreshRights();
        }
    }

    /// <summary>
    /// One row of the debtor list; ID is a field kept so the delete handler can find the stored
    /// debtor, while Name, Dept and Info fill the columns.
    /// </summary>
    class DeptorElement
    {
        public long ID;
        public string Name { get; set; }
        public string Dept { get; set; }
        public string Info { get; set; }
    }

    class CourtIdToNameConverter : System.Windows.Data.IValueConverter
    {
        /// <summary>
        /// Maps a court ID to its title through a new short-lived context per call; a null value or
        /// unknown ID gives the placeholder meaning no court is chosen.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            T_COURT mType = null;
            if (value != null)
                using (VeltatecDataContext db = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
                {
                    var q = from exec in db.T_COURTs where exec.ID == (long)value select exec;
                    mType = q.FirstOrDefault();
                }
            return (mType == null) ? "[Суд не выбран]" : mType.TITLE;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // One-way only: turning a title back into an ID is not supported.
            throw new NotSupportedException();
        }
    }
}
