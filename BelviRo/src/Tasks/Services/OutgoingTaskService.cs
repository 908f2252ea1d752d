/*
 * Creates, loads, edits and sends the signed-in employee's outgoing tasks together with their
 * recipients' copies. CreateNew gives an unsaved model with id 0 in state NotSend. Save writes the
 * task, its copies, chat and files in one SubmitChanges, and adds recipient notices only when the
 * task is no longer NotSend. SendTask then moves a stored draft to NotSolved and resets each copy
 * that is not removed. NotSolvedTask and Cancel change only the model and flag recipients with
 * StateWasChanged; Save turns those flags into stored states and notices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BelleLor;
using BelviRo.Tasks.ViewModels;
using TelraDor;

namespace BelviRo.Tasks.Services
{
    /// <summary>
    /// Outgoing tasks (T_TASK_OUTGOING) of the signed-in employee. Each recipient is an ingoing
    /// copy (T_TASK_INGOING) kept from the draft on; the copies appear to the recipients once
    /// the task is sent.
    /// </summary>
    public class OutgoingTaskService : ITaskService<OutgoingTaskViewModel>
    {
        /// <summary>
        /// Handed to each view model built here and to TaskData.LoadFiles.
        /// </summary>
        IViewManager _viewManager;

        public OutgoingTaskService(IViewManager viewManager)
        {
            _viewManager = viewManager;
        }

        public OutgoingTaskViewModel CreateNew()
        {
            using (var dc = new VeltatecDataContext(DbSettingsCtrl.ConnectionString))
            {
                // Id 0 stands for a task not yet stored. Save gives it its id through ObjectSaved
                // after the submit.
                var model = new OutgoingTaskViewModel(0, _viewManager, this);
                model.StateId = TaskOutgoingState.NotSend;
                // FirstOrDefault leaves the name null if the state table has no NotSend row.
                model.StateName = dc.T_TASK_OUTGOING_STATEs.Where(x => x.Id == (long)TaskOutgoingState.NotSend).Select(x => x.Name).FirstOrDefault();
                return model;
            }
        }

        public OutgoingTaskViewModel Load(long id)
        {
            L.Debug(); L.Debug("Enter method: id={0}", id);
            try
            {
                using (var dc = new VeltatecDataContext(DbSettingsCtrl.ConnectionString))
                {
                    // First throws for an unknown id. The exception is logged and rethrown below.
                    var task = dc.T_TASK_OUTGOINGs.Where(x => x.Id == id).First();
                    long emploeeId = TaskData.CurrentEmploeeId(dc);
                    // Opening the task by its sender marks it as viewed.
                    if (task.ViewDate == null && task.SenderId == emploeeId)
                    {
                        // Submitted at once, before the model is built, so the view date is stored
                        // even if a later step throws.
                        task.ViewDate = dc.GetSystemDate();
                        dc.SubmitChanges();
                    }

                    var model = new OutgoingTaskViewModel(task.Id, _viewManager, this);
                    model.Title = task.Title;
                    model.Description = task.Description;
                    model.PriorityId = task.PriorityId;
                    model.DueDate = task.DueDate;
                    model.PerformanceDate = task.PerformanceDate;
                    model.CreationDateTime = task.CreationDate;
                    model.ArchiveDateTime = task.ArchiveDateTime;
                    model.ViewDate = task.ViewDate;
                    model.StateName = task.T_TASK_OUTGOING_STATE.Name;
                    model.StateId = (TaskOutgoingState)task.StateId;
                    if (task.CaseId.HasValue) model.Case = GetCase(dc, task.CaseId.Value);
                    if (task.InstanceId.HasValue) model.Instance = GetInstance(dc, task.InstanceId.Value);
                    long? instanceId = null;
                    if (task.SessionChronologyId.HasValue) model.Chronology = GetChronology(dc, task.SessionChronologyId.Value, ref instanceId);

                    // Removed copies are left out. Ordering by Id keeps the order the same from
                    // one load to the next.
                    foreach (var r in task.T_TASK_INGOINGs.Where(x => !x.IsRemoved).OrderBy(x => x.Id))
                    {
                        // A row built with a stored copy's id is not new. Save finds the matching
                        // stored copy by this id.
                        model.Receivers.Add(new OutgoingTaskViewModel.ReceiverElement(r.Id)
                        {
                            ReceiverId = r.RecipientId,
                            ReceiverName = r.T_MINISTRY_EMPLOYEE.DisplayName,
                            StateId = (TaskIngoingState)r.StateId,
                            StateName = r.T_TASK_INGOING_STATE.Name,
                            LastReviewDate = r.LastReviewDate
                        });
                    }
                    // Chat and files are read by the task's id. The emploeeId is passed to
                    // LoadChat.
                    TaskData.LoadChat(dc, task.Id, emploeeId, model.Chat);
                    TaskData.LoadFiles(dc, task.Id, _viewManager, model.FileList);
                    return model;
                }
            }
            catch (Exception e)
            {
                L.Exception(e, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method"); L.Debug();
            }
        }

        /// <summary>
        /// Stores the task, its recipients, its new chat messages and its files; a new task gets
        /// its id here (ObjectSaved). A recipient whose state the sender changed (StateWasChanged)
        /// is told by a notice.
        /// </summary>
        public void Save(OutgoingTaskViewModel model)
        {
            L.Debug(); L.Debug("Enter method: id={0}", model.Id);
            try
            {
                using (var dc = new VeltatecDataContext(DbSettingsCtrl.ConnectionString))
                {
                    // One time value from the data context is used for every date written in this
                    // save.
                    DateTime now = dc.GetSystemDate();
                    long emploeeId = TaskData.CurrentEmploeeId(dc);
                    T_TASK_OUTGOING task;
                    if (model.IsNew)
                    {
                        // A new task belongs to the signed-in employee. ViewDate is set to now, so
                        // the sender's own task starts out as viewed.
                        task = new T_TASK_OUTGOING { CreationDate = now, SenderId = emploeeId, ViewDate = now };
                        dc.T_TASK_OUTGOINGs.InsertOnSubmit(task);
                    }
                    else
                    {
                        task = dc.T_TASK_OUTGOINGs.Where(x => x.Id == model.Id).First();
                    }
                    // Every save overwrites all of these fields from the model. A link the model
                    // lacks becomes null.
                    task.Title = model.Title;
                    task.Description = model.Description;
                    task.PriorityId = model.PriorityId;
                    task.DueDate = model.DueDate;
                    task.PerformanceDate = model.PerformanceDate;
                    task.CaseId = model.Case != null ? model.Case.Id : (long?)null;
                    task.InstanceId = model.Instance != null ? model.Instance.Id : (long?)null;
                    task.SessionChronologyId = model.Chronology != null ? model.Chronology.Id : (long?)null;
                    // Copied from the model for now. UpdateOutgoingState below may replace it
                    // after the copies' states are set.
                    task.StateId = (long)model.StateId;

                    var afterSubmit = new List<Action>();
                    // The stored copies that are not removed. A new task has none.
                    var stored = model.IsNew ? new List<T_TASK_INGOING>() : task.T_TASK_INGOINGs.Where(x => !x.IsRemoved).ToList();
                    // Removes every stored copy with no existing model row of the same id.
                    // Example: stored copies 5 and 7, model rows 5 and one new row: 7 is flagged
                    // removed, 5 is kept and the new row is inserted.
                    foreach (var r in stored.Where(x => !model.Receivers.Any(m => !m.IsNew && m.Id == x.Id)))
                        r.IsRemoved = true;
                    foreach (var r in model.Receivers)
                    {
                        // Each lambda below captures this per-iteration local.
                        var receiver = r;
                        T_TASK_INGOING ingoing;
                        if (receiver.IsNew)
                        {
                            // A new copy starts in Work. It is attached to the task's set, so it
                            // is inserted with the task.
                            ingoing = new T_TASK_INGOING { CreationDate = now, RecipientId = receiver.ReceiverId, StateId = (long)TaskIngoingState.Work };
                            task.T_TASK_INGOINGs.Add(ingoing);
                            // ingoing.Id is known only after SubmitChanges, so the row receives it
                            // through the queued action.
                            afterSubmit.Add(() => receiver.ObjectSaved(ingoing.Id));
                            // A recipient added to a task already sent gets it at once.
                            if (task.StateId != (long)TaskOutgoingState.NotSend)
                                NoticeService.AddForRecipient(dc, ingoing, task.Title, "Новая задача", now);
                        }
                        else
                        {
                            // First throws if the row's id is not among the stored copies that are
                            // not removed. In that case nothing is submitted.
                            ingoing = stored.First(x => x.Id == receiver.Id);
                        }
                        // Within this class, StateWasChanged is set only by SetReceiverState,
                        // which is reached through NotSolvedTask and Cancel.
                        if (receiver.StateWasChanged)
                        {
                            ingoing.StateId = (long)receiver.StateId;
                            ingoing.LastReviewDate = now;
                            // The copy counts as not viewed for the recipient until the recipient
                            // opens it again through IngoingTaskService.Load.
                            ingoing.ViewDate = null;
                            // A draft gets no notices. The notice text comes from StateNotice.
                            if (task.StateId != (long)TaskOutgoingState.NotSend)
                                NoticeService.AddForRecipient(dc, ingoing, task.Title, StateNotice(receiver.StateId), now);
                            // The flag is cleared only after a successful submit, so after a
                            // failed save the next Save applies the change again.
                            afterSubmit.Add(() => receiver.StateWasChanged = false);
                        }
                    }
                    // Runs after every copy's state has been set, so the task's state is
                    // recomputed from all of them.
                    TaskData.UpdateOutgoingState(task);

                    var messages = TaskData.SaveChat(dc, task, model.Chat, afterSubmit);
                    // New messages on a draft send nothing. Otherwise every copy that is neither
                    // removed nor cancelled is marked not viewed and gets a notice with the last
                    // message's text. The copies this save flagged as removed are already excluded
                    // here.
                    if (messages.Count > 0 && task.StateId != (long)TaskOutgoingState.NotSend)
                    {
                        foreach (var ingoing in task.T_TASK_INGOINGs.Where(x => !x.IsRemoved && x.StateId != (long)TaskIngoingState.Canceled))
                        {
                            ingoing.ViewDate = null;
                            NoticeService.AddForRecipient(dc, ingoing, task.Title, "Новое сообщение: " + messages.Last().Text, now);
                        }
                    }
                    // The file helper may queue actions in afterSubmit as well.
                    TaskData.SaveFiles(dc, task, model.FileList, afterSubmit);
                    // Task, copies, notices, chat and files are stored in this one submit.
                    dc.SubmitChanges();

                    // The task's id is handed over before the queued actions run, so the task id
                    // reaches the model before the recipient rows get theirs.
                    if (model.IsNew)
                    {
                        model.ObjectSaved(task.Id);
                        model.CreationDateTime = task.CreationDate;
                    }
                    afterSubmit.ForEach(x => x());
                    // Read back from the entity, because UpdateOutgoingState may have changed the
                    // state the model sent.
                    model.StateId = (TaskOutgoingState)task.StateId;
                    model.StateName = dc.T_TASK_OUTGOING_STATEs.Where(x => x.Id == task.StateId).Select(x => x.Name).FirstOrDefault();
                }
            }
            catch (Exception e)
            {
                L.Exception(e, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method"); L.Debug();
            }
        }

        /// <summary>
        /// Removes the task from the sender's lists; the recipients keep their copies.
        /// </summary>
        public void Remove(long id)
        {
            using (var dc = new VeltatecDataContext(DbSettingsCtrl.ConnectionString))
            {
                // Only the task's flag is set; its copies are not touched. First throws for an
                // unknown id.
                dc.T_TASK_OUTGOINGs.Where(x => x.Id == id).First().IsRemoved = true;
                dc.SubmitChanges();
            }
        }

        public OutgoingTaskViewModel.CaseElement GetCase(long id)
        {
            using (var dc = new VeltatecDataContext(DbSettingsCtrl.ConnectionString))
                return GetCase(dc, id);
        }

        /// <summary>
        /// Instance links also use the CaseElement type.
        /// </summary>
        public OutgoingTaskViewModel.CaseElement GetInstance(long id)
        {
            using (var dc = new VeltatecDataContext(DbSettingsCtrl.ConnectionString))
                return GetInstance(dc, id);
        }

        /// <summary>
        /// The court-session entry as a task link; instanceId receives the instance the entry
        /// belongs to.
        /// </summary>
        public OutgoingTaskViewModel.CaseElement GetChronology(long id, ref long? instanceId)
        {
            using (var dc = new VeltatecDataContext(DbSettingsCtrl.ConnectionString))
                return GetChronology(dc, id, ref instanceId);
        }

        /// <summary>
        /// A new recipient row for the employee; it is stored with the task.
        /// </summary>
        public OutgoingTaskViewModel.ReceiverElement GetNewReceiver(long receiverId)
        {
            using (var dc = new VeltatecDataContext(DbSettingsCtrl.ConnectionString))
            {
                // First throws if no employee has this id.
                var emploee = dc.T_MINISTRY_EMPLOYEEs.Where(x => x.ID == receiverId).First();
                // Id 0 makes the row new, so Save inserts a copy for it in Work state.
                return new OutgoingTaskViewModel.ReceiverElement(0)
                {
                    ReceiverId = emploee.ID,
                    ReceiverName = emploee.DisplayName,
                    StateId = TaskIngoingState.Work,
                    StateName = dc.T_TASK_INGOING_STATEs.Where(x => x.Id == (long)TaskIngoingState.Work).Select(x => x.Name).FirstOrDefault()
                };
            }
        }

        /// <summary>
        /// Marks the task as not solved for every recipient that has not been cancelled; Save
        /// stores it.
        /// </summary>
        public void NotSolvedTask(OutgoingTaskViewModel model)
        {
            // Cancelled recipients keep their state. All others become NotSolved and are flagged
            // for Save, and the task itself is set to NotSolved.
            foreach (var r in model.Receivers.Where(x => x.StateId != TaskIngoingState.Canceled))
                NotSolvedTask(r);
            model.StateId = TaskOutgoingState.NotSolved;
            model.StateName = GetOutgoingStateName(TaskOutgoingState.NotSolved);
        }

        /// <summary>
        /// Returns the recipient's answer: the recipient has to work on the task again. Save
        /// stores it.
        /// </summary>
        public void NotSolvedTask(OutgoingTaskViewModel.ReceiverElement receiver)
        {
            // The recipient is set to NotSolved and flagged, so Save stores it and, for a sent
            // task, notifies the recipient.
            SetReceiverState(receiver, TaskIngoingState.NotSolved);
        }

        /// <summary>
        /// Cancels the task for every recipient; Save stores it.
        /// </summary>
        public void Cancel(OutgoingTaskViewModel model)
        {
            // Recipients already cancelled are skipped, so they are not flagged or notified a
            // second time.
            foreach (var r in model.Receivers.Where(x => x.StateId != TaskIngoingState.Canceled))
                SetReceiverState(r, TaskIngoingState.Canceled);
            model.StateId = TaskOutgoingState.Canceled;
            model.StateName = GetOutgoingStateName(TaskOutgoingState.Canceled);
        }

        /// <summary>
        /// Writes ArchiveDateTime straight to the database without touching any model. Load later
        /// shows it as ArchiveDateTime.
        /// </summary>
        public void ToArchive(long id)
        {
            using (var dc = new VeltatecDataContext(DbSettingsCtrl.ConnectionString))
            {
                var task = dc.T_TASK_OUTGOINGs.Where(x => x.Id == id).First();
                task.ArchiveDateTime = dc.GetSystemDate();
                dc.SubmitChanges();
            }
        }

        /// <summary>
        /// Sends a stored draft: the recipients' copies start anew and each recipient gets a
        /// notice.
        /// </summary>
        public void SendTask(long id)
        {
            // Reads the task from the database, so only what Save has already stored is sent.
            using (var dc = new VeltatecDataContext(DbSettingsCtrl.ConnectionString))
            {
                DateTime now = dc.GetSystemDate();
                var task = dc.T_TASK_OUTGOINGs.Where(x => x.Id == id).First();
                // The task goes from draft straight to NotSolved; UpdateOutgoingState is not
                // called here.
                task.StateId = (long)TaskOutgoingState.NotSolved;
                foreach (var ingoing in task.T_TASK_INGOINGs.Where(x => !x.IsRemoved))
                {
                    // Every copy that is not removed starts over in Work with a fresh CreationDate
                    // and no view date. States the sender changed while drafting are overwritten.
                    ingoing.StateId = (long)TaskIngoingState.Work;
                    ingoing.CreationDate = now;
                    ingoing.ViewDate = null;
                    NoticeService.AddForRecipient(dc, ingoing, task.Title, "Новая задача", now);
                }
                dc.SubmitChanges();
            }
        }

        /// <summary>
        /// Looks up the state's name in its own data context and leaves it null if the state is
        /// missing. The flag makes the next Save store the state and add a notice.
        /// </summary>
        void SetReceiverState(OutgoingTaskViewModel.ReceiverElement receiver, TaskIngoingState state)
        {
            using (var dc = new VeltatecDataContext(DbSettingsCtrl.ConnectionString))
                receiver.StateName = dc.T_TASK_INGOING_STATEs.Where(x => x.Id == (long)state).Select(x => x.Name).FirstOrDefault();
            receiver.StateId = state;
            receiver.StateWasChanged = true;
        }

        /// <summary>
        /// Returns null if the state table has no row for the state.
        /// </summary>
        string GetOutgoingStateName(TaskOutgoingState state)
        {
            using (var dc = new VeltatecDataContext(DbSettingsCtrl.ConnectionString))
                return dc.T_TASK_OUTGOING_STATEs.Where(x => x.Id == (long)state).Select(x => x.Name).FirstOrDefault();
        }

        /// <summary>
        /// Within this class, receivers are flagged only with Canceled or NotSolved. Any state
        /// other than Canceled gets the not-solved text.
        /// </summary>
        static string StateNotice(TaskIngoingState state)
        {
            return state == TaskIngoingState.Canceled ? "Задача отменена" : "Задача отмечена как нерешенная";
        }

        /// <summary>
        /// The case name is built with a null dispute name when the case has none. First throws for
        /// an unknown id.
        /// </summary>
        static OutgoingTaskViewModel.CaseElement GetCase(VeltatecDataContext dc, long id)
        {
            var act = dc.T_ACTs.Where(x => x.ID == id).First();
            return new OutgoingTaskViewModel.CaseElement(act.ID)
            {
                Name = T_ACT.GetCaseName(false, null, act.NUMBER, act.ID, act.T_DISPUT != null ? act.T_DISPUT.NAME : null)
            };
        }

        static OutgoingTaskViewModel.CaseElement GetInstance(VeltatecDataContext dc, long id)
        {
            // First throws for an unknown instance id. A missing court passes a null title to
            // GetInstanceName.
            var instance = dc.T_INSTANCEs.Where(x => x.ID == id).First();
            return new OutgoingTaskViewModel.CaseElement(instance.ID)
            {
                Name = T_INSTANCE.GetInstanceName(instance.T_COURT != null ? instance.T_COURT.TITLE : null, (InstanceType)instance.INSTANCE_TYPE)
            };
        }

        /// <summary>
        /// instanceId is set from the session row before the element is built. A missing result
        /// passes a null name to GetChronologyName.
        /// </summary>
        static OutgoingTaskViewModel.CaseElement GetChronology(VeltatecDataContext dc, long id, ref long? instanceId)
        {
            var chronology = dc.T_COURT_SESSION_CHRONOLOGies.Where(x => x.ID == id).First();
            instanceId = chronology.INSTANCE;
            return new OutgoingTaskViewModel.CaseElement(chronology.ID)
            {
                Name = T_COURT_SESSION_CHRONOLOGY.GetChronologyName(chronology.DT_DATE, chronology.T_COURT_SESSION_RESULT != null ? chronology.T_COURT_SESSION_RESULT.NAME : null)
            };
        }
    }
}
