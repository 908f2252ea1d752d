/*
 * Edits one court-session chronology record (its date, linked case persons, linked judges and
 * attached files) as a WPF user control hosted in a dialog window. ShowDialog builds the window,
 * may add a task-creation button, places the control and sets ContentObject; that setter loads or
 * creates the record and fills the lists. The add and remove handlers change the record's binding
 * collections through the shared data context, and Apply writes everything with one SubmitChanges,
 * inserting the record first if it is new. Rights are reapplied whenever the control becomes
 * visible and on each access-cache update while it stays visible.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using TelraDor;
using BelleLor;

namespace BelviRo
{
    public partial class SessionChronologyAddDel : UserControl, IPSKWindow
    {
        /// <summary>
        /// One LINQ to SQL context lives as long as the control. The record, and the persons and
        /// judges fetched in the add handlers, are all tracked by it, so the single SubmitChanges
        /// in Apply writes the record and its bindings together.
        /// </summary>
        VeltatecDataContext m_DataContext
            = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString);
        
        /// <summary>
        /// Редактируемый протокол
        /// </summary>
        T_COURT_SESSION_CHRONOLOGY     m_COURT_SESSION_CHRONOLOGY;
        /// <summary>
        /// ID редактируемого протокола
        /// </summary>
        long             m_SessionID = -1;

        /// <summary>
        /// Apply copies these onto the record only when it inserts a new one (m_SessionID == -1).
        /// The judge picker also receives m_InstanceType.
        /// </summary>
        public InstanceType m_InstanceType = 0;
        public long m_InstanceID = 0;
        //////////////////////////////////////////////////////////////
        public SessionChronologyAddDel()
        {
            InitializeComponent();
        }

        //////////////////////////////////////////////////////////////
        /// <summary>
        /// Отображает диалоговое окно для создания хронологической записи
        /// </summary>
        /// <param name="sessionID"> ID редактируемого протокола</param>
        /// <param name="instanceType">Тип </param>
        public static bool? ShowDialog(long sessionID, InstanceType instanceType, long instanceID)
        {
            SessionChronologyAddDel ctrl = new SessionChronologyAddDel();
            // The host window has no owner passed in. Its minimum size of 640x440 sits below the
            // initial size of 700x500.
            WELVOLORWindow wnd = new WELVOLORWindow(null);
                
            wnd.MinHeight = 440;
            wnd.MinWidth = 640;

            wnd.Width = 700;
            wnd.Height = 500;
            wnd.Title = "Хронологическая запись";
            
            // The handler finds the record through the window's content DataContext, which Draw
            // sets, rather than through ctrl.
            var taskButton = CaseEditor.CreateTaskButton("Создать задачу по событию дела.");
            taskButton.Click += (s, e) =>
                {
                var source = s as Button;
                var win = Window.GetWindow(source) as WELVOLORWindow;
                var editor = win.ContentGrid.Child as FrameworkElement;
                var chr = editor.DataContext as T_COURT_SESSION_CHRONOLOGY;

                // A record that Apply has not yet submitted has no database ID, so no task can
                // point to it. The user is told to press Apply first.
                if (chr.ID <= 0)
                {
                    BelleLor.WELVOLORMessageBox.Show("Сначала необходимо сохранить событие. Для сохранения дела нажмите кнопку 'Применить'", "Добавление задачи",
                        MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }

                // Prefills a new outgoing task with the case (taken from the instance's act), the
                // instance and this chronology record, then shows it modally with the
                // outgoing-task list settings.
                var service = new Tasks.Services.OutgoingTaskService(ViewManager.Default);

                var vm = service.CreateNew();

                vm.Case = service.GetCase(chr.T_INSTANCE.ACT);
                vm.Instance = service.GetInstance(chr.INSTANCE.Value);
                // The zero-valued nullable is passed by ref to GetChronology along with the record
                // ID.
                long? chronology = 0;
                vm.Chronology = service.GetChronology(chr.ID, ref chronology);

                ViewManager.Default.ShowDialog(vm, Tasks.ViewModels.TaskListViewModel.GetOutgoingSettings());
            };
                // The click handler is attached in every case, but the button is shown only when
                // the current user holds the right to create outgoing tasks.
                if (AccessControl.HasRight(AccessControl.Right.TasksCreateOutgoingTask, false))
                wnd.BorderAdditional.Child = taskButton;

            // The instance fields are set before ContentObject because its setter loads the record
            // and draws the UI. Apply later reads these fields. The return value is the window's
            // WPF dialog result: true, false or null.
            wnd.ContentGrid.Child = ctrl;
            ctrl.m_InstanceType = instanceType;
            ctrl.m_InstanceID = instanceID;
            ctrl.ContentObject = sessionID;
            return wnd.ShowDialog();
        }

        //////////////////////////////////////////////////////////////
        public void Apply()
        {
            try
            {
                // For a new record, stamp the owning instance and queue the insert. An existing
                // record is already tracked by the context, so SubmitChanges alone writes its
                // edits.
                if (m_SessionID == -1)
                {
                    m_COURT_SESSION_CHRONOLOGY.INSTANCE_TYPE = (long)m_InstanceType;
                    m_COURT_SESSION_CHRONOLOGY.INSTANCE      = m_InstanceID;
                    m_DataContext.T_COURT_SESSION_CHRONOLOGies.InsertOnSubmit(m_COURT_SESSION_CHRONOLOGY);
                }
                m_DataContext.SubmitChanges();

                // Нужно обновить адрес папки протокола в случае если m_SessionID == -1, т.к. ID=null и папка не существует.
                // Так же возникает проблема при добавлении физ лиц в протокол заседания.
                // Если не установить m_SessionID == -1, то ID=null и создается по новой запись в БД.
                    m_SessionID = m_COURT_SESSION_CHRONOLOGY.ID;
                // The file editor switches from the placeholder ID to the real database ID, so
                // files added after the first Apply attach to this record.
                m_FileEditor.ChronologyId = m_SessionID;
                // Calls the Google sync wrapper for this one session ID with the Session object
                // type and a true flag, after every successful submit.
                BelviRo.Google_sync_panel.GoogleWrapper.BreakGoogleSync(
                    new List<long>() { m_COURT_SESSION_CHRONOLOGY.ID },
                    BelviRo.Google_sync_panel.GoogleWrapper.SyncBreakObjectType.Session, true);
            }
            catch (System.Exception exc)
            {
                // Any failure in the submit or the follow-up steps is shown in a message box
                // titled with the main window's title. It is not rethrown, so Apply returns
                // normally either way.
                BelleLor.WELVOLORMessageBox.Show(exc.Message, Application.Current.MainWindow.Title, MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }

        //////////////////////////////////////////////////////////////
        public bool IsReadySave { get { return Validator.IsValid(this); } }

        //////////////////////////////////////////////////////////////
        /// <summary>
        /// Получить/Установить ID редактиремого объекта
        /// </summary>
        public long ContentObject
        {
            get { return m_SessionID; }
            set
            {
                // -1 is the marker for a new record. Any other value is treated as a database ID.
                m_SessionID = value;
                if (m_SessionID == -1)
                {
                    // A new, untracked record. It joins the context only when Apply calls
                    // InsertOnSubmit.
                    m_COURT_SESSION_CHRONOLOGY = new T_COURT_SESSION_CHRONOLOGY() { };
                }
                else
                {
                    // Rows flagged IsRemoved are excluded, so a removed record's ID finds no row,
                    // just as an unknown ID does.
                    m_COURT_SESSION_CHRONOLOGY = ( from row in m_DataContext.T_COURT_SESSION_CHRONOLOGies
                                                 where m_SessionID == row.ID && !row.IsRemoved
                                                 select row).FirstOrDefault() as T_COURT_SESSION_CHRONOLOGY;
                }

                // The file editor runs in chronology mode keyed by the record's current ID. For a
                // new record this is the unsaved ID until Apply replaces it.
                m_FileEditor.ChronologyMode = true;
                m_FileEditor.ChronologyId = m_COURT_SESSION_CHRONOLOGY.ID;
                m_FileEditor.ContentObject = 0;


                // Draw runs last because it sets the control's DataContext, after both lists have
                // been filled.
                DrawActPerson();
                DrawJudge();
                Draw();
            }
        }
        #region Private methods

        //////////////////////////////////////////////////////////////
        private void Draw()
        {
            if (m_SessionID == -1)
            {
                // New records default to today's date with a midnight time.
                m_COURT_SESSION_CHRONOLOGY.DT_DATE = System.DateTime.Now.Date;
            }

            DatePickerCourt.SelectedDate = m_COURT_SESSION_CHRONOLOGY.DT_DATE;
            // XAML bindings, and the task button's handler, both read the record from here.
            this.DataContext = m_COURT_SESSION_CHRONOLOGY;
        }

        //////////////////////////////////////////////////////////////
        private void DatePickerCourt_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            //нужно восстановить время, выделенное для данного заседания.
            if (e.RemovedItems != null && e.RemovedItems.Count != 0)
            if (e.AddedItems != null && e.AddedItems.Count != 0)
            if (e.RemovedItems != null && e.RemovedItems.Count != 0 && (e.AddedItems[0] as DateTime?).Value.Date != (e.RemovedItems[0] as DateTime?).Value.Date)
                {
                    // Runs only when a previous date existed and the calendar day really changed.
                    // The new day is combined with the time picker's hour, minute and second. For
                    // example, moving to another day while the picker shows 10:30:00 stores that
                    // day at 10:30:00. A first selection with no removed item does not reach this
                    // line.
                    m_COURT_SESSION_CHRONOLOGY.DT_DATE = new DateTime((e.AddedItems[0] as DateTime?).Value.Year, (e.AddedItems[0] as DateTime?).Value.Month, (e.AddedItems[0] as DateTime?).Value.Day, this.timePicker.Time.Hour, this.timePicker.Time.Minute, this.timePicker.Time.Second);
                }
        }

        //////////////////////////////////////////////////////////////
        private void DrawActPerson()
        {
            // This method, DrawJudge and the button handlers share one pattern: enter and leave
            // debug lines, plus a catch that logs and shows the error instead of propagating it.
            L.Debug("");
            L.Debug("Enter method");
            try
            {
                listActPerson.ItemsSource = null;
                // ToList takes a snapshot of the binding collection. The list therefore shows the
                // collection as it was at this call, which is why each add and remove handler
                // calls this method again.
                listActPerson.ItemsSource
                    = m_COURT_SESSION_CHRONOLOGY.T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGies.ToList();
            }
            // Stop propagation
            catch (System.Exception exc)
            {
                L.Exception(exc, "General exception", "");
                WELVOLORMessageBox.ShowException(exc);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        //////////////////////////////////////////////////////////////
        private void DrawJudge()
        {
            L.Debug("");
            L.Debug("Enter method");
            try
            {
                listJudge.ItemsSource = null;
                // Same snapshot refresh as DrawActPerson, for the judge bindings.
                listJudge.ItemsSource
                    = m_COURT_SESSION_CHRONOLOGY.T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies.ToList();
            }
            // Stop propagation
            catch (System.Exception exc)
            {
                L.Exception(exc, "General exception", "");
                WELVOLORMessageBox.ShowException(exc);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        //////////////////////////////////////////////////////////////
        private void RefreshRights()
        {
            L.Debug("");
            L.Debug("Enter method:");

            try
            {
                // BeginInvoke only queues the lambda on the dispatcher and returns. An exception
                // thrown inside the lambda occurs later and is not caught by this try.
                this.Dispatcher.BeginInvoke(new Action(
                    () =>
                    {
                        List<AccessControl.Right> Rights = new List<AccessControl.Right>();
                        List<AccessControl.Right> EditRights = new List<AccessControl.Right>()
                        { 
                            AccessControl.Right.ViewCases
                        };

                        //Проверка прав на редактирование.
                        long? le = null;
                        // le becomes the ID of the first user account of the ministry employee on
                        // the instance's act. It stays null when the record has no instance, no
                        // employee or no users.
                        if (m_COURT_SESSION_CHRONOLOGY.T_INSTANCE != null)
                        if (m_COURT_SESSION_CHRONOLOGY.T_INSTANCE.T_ACT.T_MINISTRY_EMPLOYEE != null && m_COURT_SESSION_CHRONOLOGY.T_INSTANCE.T_ACT.T_MINISTRY_EMPLOYEE.T_USERs.Count > 0)
                            le = (m_COURT_SESSION_CHRONOLOGY.T_INSTANCE.T_ACT.T_MINISTRY_EMPLOYEE.T_USERs.FirstOrDefault() as T_USER).ID;

                        // Если я автор дела или запись ещё не привязана к делу
                        if (m_COURT_SESSION_CHRONOLOGY != null
                            && (m_COURT_SESSION_CHRONOLOGY.T_INSTANCE == null
                                || (le != null
                                    && LoginCtrl.m_LoggedInUser.ID == le.GetValueOrDefault()))
                            )
                        {
                            // Дополняем
                            Rights.Add(AccessControl.Right.AddRemoveEditOwnCases);
                            Rights.Add(AccessControl.Right.ViewAndModifyCases);
                        }
                        else
                        {
                            // Всё берем
                            Rights.Add(AccessControl.Right.ViewAndModifyCases);
                            EditRights.Add(AccessControl.Right.AddRemoveEditOwnCases);
                        }

                        //Применяем ограничения на визуальном дереве.
                        AccessControl.ApplyAnyRightOnVisualTree(this, Rights);
                        // Both lists are passed to the case-editor helper, which applies them to
                        // the hosting window.
                        CaseEditor.ApplyCaseRightsOnWelvolorWindow(this, Rights, EditRights);
                    }));
            }
            // Stop propagation
            catch (System.Exception exc)
            {
                L.Exception(exc, "General exception", "");
                // Unlike the other handlers, this method rethrows after logging.
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        //////////////////////////////////////////////////////////////
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Each time the control is shown it refreshes rights at once and subscribes to the
            // static cache event. Hiding it unsubscribes, so showing and hiding keep the handler
            // attached at most once.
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

        //////////////////////////////////////////////////////////////
        void AccessControl_CacheUpdated()
        {
            // Reapplies rights whenever the access cache changes while the control is visible.
            RefreshRights();
        }

        //////////////////////////////////////////////////////////////
        private void buttonSelectFile_Click(object sender, RoutedEventArgs e)
        {
        }

        //////////////////////////////////////////////////////////////
        private void buttonAddActPerson_Click(object sender, RoutedEventArgs e)
        {
            L.Debug("");
            L.Debug("Enter method");
            try
            {
                // The picker returns its selection through selectedCasePersons. The method
                // continues only when Ok is true; false and null both return early.
                long personId = 0;
                List<CasePersonElement> selectedCasePersons;

                //Не закрывать окно при выборе пустого значения в списке.
                if (Dictionary_ActPers_List.ShowDialog(
                    ref personId,
                    out selectedCasePersons,
                    Dictionary_ActPers_List.ActPersonViewMode.Full,
                    false).Ok != true) return;

                // Persons are reloaded by ID from the shared context so the new bindings reference
                // tracked entities. Selected IDs with no matching row are silently dropped.
                // Persons already bound are not checked for, unlike judges.
                var ids = selectedCasePersons.Select(x => x.Id).ToList();

                var personsToAdd = m_DataContext.T_ACT_PERSONs.Where(p => ids.Contains(p.ID)).ToList();

                foreach (var p in personsToAdd)
                {
                    var actPerson = new T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGY();
                    actPerson.T_ACT_PERSON = p;
                    // For a record not yet submitted, this is its unsaved ID.
                    actPerson.ChronologyId = m_COURT_SESSION_CHRONOLOGY.ID;
                    m_COURT_SESSION_CHRONOLOGY.T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGies.Add(actPerson);
                }

                DrawActPerson();
            }
            // Stop propagation
            catch (System.Exception exc)
            {
                L.Exception(exc, "General exception", "");
                WELVOLORMessageBox.ShowException(exc);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        //////////////////////////////////////////////////////////////
        private void buttonRemoveActPerson_Click(object sender, RoutedEventArgs e)
        {
            L.Debug("");
            L.Debug("Enter method");
            try
            {
                // Nothing happens when no row is selected or when the user answers No.
                if (listActPerson.SelectedItem != null)
                {
                    if (WELVOLORMessageBox.Show("Вы уверенны, что хотите удалить участника из хронологической записи?", "Внимание!", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        using (VeltatecDataContext db = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
                        {
                            // The selected row is the binding object itself, so removing it from
                            // the record's collection and redrawing updates the list. The database
                            // sees the change through the shared context's SubmitChanges in Apply.
                            T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGY actPerson = listActPerson.SelectedItem as T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGY;
                            m_COURT_SESSION_CHRONOLOGY.T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGies.Remove(actPerson);
                            DrawActPerson();
                        }
                    }
                }
            }
            // Stop propagation
            catch (System.Exception exc)
            {
                L.Exception(exc, "General exception", "");
                WELVOLORMessageBox.ShowException(exc);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        //////////////////////////////////////////////////////////////
        private void buttonAddJudge_Click(object sender, RoutedEventArgs e)
        {
            L.Debug("");
            L.Debug("Enter method");
            try
            {
                long judgeId = 0;

                //Не закрывать окно при выборе пустого значения в списке.
                if (Dictionary_Court_List.ShowDialog(
                    ref judgeId,
                    m_InstanceType,
                    true).Ok != true) return;

                // The judge is loaded from the shared context. If no row matches the picked ID,
                // the method returns without a message.
                TelraDor.T_JUDGE judge = m_DataContext.T_JUDGEs.Where(p => p.ID == judgeId).FirstOrDefault();
                if (judge == null) return;

                // Проверяем если в коллекции есть этот судья валим нафиг.
                foreach (var judeg in m_COURT_SESSION_CHRONOLOGY.T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies)
                {
                    // Duplicates are detected by comparing JudgeId with the picked ID. The warning
                    // names the judge, and nothing is added.
                    if (judeg.JudgeId == judgeId)
                    {
                        WELVOLORMessageBox.Show("Судья " + judge.Name + " уже есть в списке.", "Внимание!", MessageBoxButton.OK, MessageBoxImage.Warning);
                        return;
                    }
                }

                // The new binding references both the judge and the record, then is added to the
                // record's collection. An Apply then inserts it along with any other pending
                // changes.
                T_BIND_JUDGE_COURT_SESSION_CHRONOLOGY AddJudge = new T_BIND_JUDGE_COURT_SESSION_CHRONOLOGY();
                AddJudge.T_JUDGE = judge;
                AddJudge.T_COURT_SESSION_CHRONOLOGY = m_COURT_SESSION_CHRONOLOGY;
                m_COURT_SESSION_CHRONOLOGY.T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies.Add(AddJudge);
                DrawJudge();
            }
            // Stop propagation
            catch (System.Exception exc)
            {
                L.Exception(exc, "General exception", "");
                WELVOLORMessageBox.ShowException(exc);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        //////////////////////////////////////////////////////////////
        private void buttonRemoveJudge_Click(object sender, RoutedEventArgs e)
        {
            L.Debug("");
            L.Debug("Enter method");
            try
            {
                if (listJudge.SelectedItem != null)
                {
                    if (WELVOLORMessageBox.Show("Вы уверенны, что хотите удалить судью из хронологической записи?", "Внимание!", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        using (VeltatecDataContext db = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
                        {
                            // As with persons, the selected binding is removed from the record's
                            // collection and the judge list is redrawn.
                            T_BIND_JUDGE_COURT_SESSION_CHRONOLOGY Judge = listJudge.SelectedItem as T_BIND_JUDGE_COURT_SESSION_CHRONOLOGY;
                            m_COURT_SESSION_CHRONOLOGY.T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies.Remove(Judge);
                            DrawJudge();
                        }
                    }
                }
            }
            // Stop propagation
            catch (System.Exception exc)
            {
                L.Exception(exc, "General exception", "");
                WELVOLORMessageBox.ShowException(exc);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        #endregion
    }
}
