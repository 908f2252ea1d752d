/*
 * Loads and saves a recipient's copy of a task for IngoingTaskViewModel. Load reads the copy and
 * its outgoing task in one data context, marks the copy as viewed when its own recipient opens it,
 * and fills the model with the task's text, links, chat and files. DoneTask changes only the
 * model. Save compares the model's state with the stored one and writes state, chat and files in a
 * single SubmitChanges, adding notices for the sender and clearing the sender's ViewDate. Actions
 * that the chat and file helpers queue in afterSubmit run only after that submit succeeds.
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
    /// A recipient's copy of a task (T_TASK_INGOING): the task itself is read from its outgoing
    /// task, the recipient answers by marking it solved and talks through the shared chat.
    /// </summary>
    public class IngoingTaskService
    {
        /// <summary>
        /// Handed to each view model built by Load and to TaskData.LoadFiles.
        /// </summary>
        IViewManager _viewManager;

        public IngoingTaskService(IViewManager viewManager)
        {
            _viewManager = viewManager;
        }

        public IngoingTaskViewModel Load(long id)
        {
            L.Debug(); L.Debug("Enter method: id={0}", id);
            try
            {
                using (var dc = new VeltatecDataContext(DbSettingsCtrl.ConnectionString))
                {
                    // First throws if no copy has this id. The exception is logged and rethrown
                    // below.
                    var ingoing = dc.T_TASK_INGOINGs.Where(x => x.Id == id).First();
                    var task = ingoing.T_TASK_OUTGOING;
                    // Id of the signed-in employee. It decides whether opening the copy counts as
                    // viewing, and it is passed to LoadChat.
                    long emploeeId = TaskData.CurrentEmploeeId(dc);
                    // Opening the copy by its recipient marks it as viewed.
                    if (ingoing.ViewDate == null && ingoing.RecipientId == emploeeId)
                    {
                        // Submitted at once, before the model is built, so the view date is stored
                        // even if a later step throws. model.ViewDate below then shows this new
                        // date.
                        ingoing.ViewDate = dc.GetSystemDate();
                        dc.SubmitChanges();
                    }

                    // The model keeps both ids: the copy's Id, used by Save and Remove, and the
                    // outgoing task's id.
                    var model = new IngoingTaskViewModel(ingoing.Id, task.Id, _viewManager, this);
                    model.Title = task.Title;
                    model.Description = task.Description;
                    model.DueDate = task.DueDate;
                    model.CreationDateTime = ingoing.CreationDate;
                    model.SenderName = task.T_MINISTRY_EMPLOYEE.DisplayName;
                    model.ViewDate = ingoing.ViewDate;
                    model.StateName = ingoing.T_TASK_INGOING_STATE.Name;
                    // The stored state id is cast to the enum. Save compares this value with the
                    // stored StateId.
                    model.StateId = (TaskIngoingState)ingoing.StateId;
                    // Case, Instance and Chronology are set only when the task links them.
                    // Otherwise they keep whatever the constructor gave them.
                    if (task.T_ACT != null)
                        model.Case = new IngoingTaskViewModel.CaseElement(task.T_ACT.ID)
                        {
                            Name = T_ACT.GetCaseName(false, null, task.T_ACT.NUMBER, task.T_ACT.ID, task.T_ACT.T_DISPUT != null ? task.T_ACT.T_DISPUT.NAME : null)
                        };
                    if (task.T_INSTANCE != null)
                        model.Instance = new IngoingTaskViewModel.InstanceElement(task.T_INSTANCE.ID, (InstanceType)task.T_INSTANCE.INSTANCE_TYPE)
                        {
                            Name = T_INSTANCE.GetInstanceName(task.T_INSTANCE.T_COURT != null ? task.T_INSTANCE.T_COURT.TITLE : null, (InstanceType)task.T_INSTANCE.INSTANCE_TYPE)
                        };
                    // A session link reuses the CaseElement type, with the session's date and
                    // result as its name.
                    var chronology = task.T_COURT_SESSION_CHRONOLOGY;
                    if (chronology != null)
                        model.Chronology = new IngoingTaskViewModel.CaseElement(chronology.ID)
                        {
                            Name = T_COURT_SESSION_CHRONOLOGY.GetChronologyName(chronology.DT_DATE, chronology.T_COURT_SESSION_RESULT != null ? chronology.T_COURT_SESSION_RESULT.NAME : null)
                        };
                    // Chat and files are read by the outgoing task's id, not the copy's, so they
                    // are the task's shared ones.
                    TaskData.LoadChat(dc, task.Id, emploeeId, model.Chat);
                    TaskData.LoadFiles(dc, task.Id, _viewManager, model.FileList);
                    return model;
                }
            }
            catch (Exception e)
            {
                L.Exception(e, "General exception");
                // Rethrown after logging. The finally block still logs the exit.
                throw;
            }
            finally
            {
                L.Debug("Leave method"); L.Debug();
            }
        }

        /// <summary>
        /// Stores the recipient's state, new chat messages and files; the sender is told of a
        /// changed state or a new message by a notice and sees the task as not viewed.
        /// </summary>
        public void Save(IngoingTaskViewModel model)
        {
            L.Debug(); L.Debug("Enter method: id={0}", model.Id);
            try
            {
                using (var dc = new VeltatecDataContext(DbSettingsCtrl.ConnectionString))
                {
                    // One time value from the data context is used for every date written in this
                    // save.
                    DateTime now = dc.GetSystemDate();
                    var ingoing = dc.T_TASK_INGOINGs.Where(x => x.Id == model.Id).First();
                    var task = ingoing.T_TASK_OUTGOING;
                    var afterSubmit = new List<Action>();
                    // Acts only when the model's state differs from the stored one. Example:
                    // stored Work and model Solved after DoneTask updates the copy, sets
                    // LastReviewDate, recomputes the task state, clears the sender's ViewDate and
                    // adds a notice "recipient name: Solved-name".
                    if (ingoing.StateId != (long)model.StateId)
                    {
                        ingoing.StateId = (long)model.StateId;
                        ingoing.LastReviewDate = now;
                        // Called after the copy's new StateId is set, so the task's state is
                        // recomputed from it.
                        TaskData.UpdateOutgoingState(task);
                        // The task counts as not viewed for the sender until the sender opens it
                        // again through OutgoingTaskService.Load.
                        task.ViewDate = null;
                        // A null StateName gives a description ending in ": " with nothing after
                        // it.
                        NoticeService.AddForSender(dc, ingoing, task, ingoing.T_MINISTRY_EMPLOYEE.DisplayName + ": " + (model.StateName ?? string.Empty), now);
                    }
                    // SaveChat returns the messages it added. However many there are, only one
                    // notice is made, and it carries the last message's text; two new messages
                    // yield one notice with the second text.
                    var messages = TaskData.SaveChat(dc, task, model.Chat, afterSubmit);
                    if (messages.Count > 0)
                    {
                        task.ViewDate = null;
                        NoticeService.AddForSender(dc, ingoing, task, "Новое сообщение: " + messages.Last().Text, now);
                    }
                    TaskData.SaveFiles(dc, task, model.FileList, afterSubmit);
                    // State, chat, files and notices are all stored in this one submit.
                    dc.SubmitChanges();
                    // Queued actions run only when SubmitChanges has not thrown.
                    afterSubmit.ForEach(x => x());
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
        /// Removes the copy from the recipient's lists.
        /// </summary>
        public void Remove(long id)
        {
            using (var dc = new VeltatecDataContext(DbSettingsCtrl.ConnectionString))
            {
                // Only the copy's flag is set; the task and its other copies are unchanged. First
                // throws for an unknown id. This method has no catch, so errors reach the caller.
                dc.T_TASK_INGOINGs.Where(x => x.Id == id).First().IsRemoved = true;
                dc.SubmitChanges();
            }
        }

        /// <summary>
        /// Marks the task as solved by this recipient; Save stores it.
        /// </summary>
        public void DoneTask(IngoingTaskViewModel model)
        {
            // The state's name is read from the state table. If no row is found it is null, and
            // Save's notice text then ends in ": " with nothing after it.
            using (var dc = new VeltatecDataContext(DbSettingsCtrl.ConnectionString))
                model.StateName = dc.T_TASK_INGOING_STATEs.Where(x => x.Id == (long)TaskIngoingState.Solved).Select(x => x.Name).FirstOrDefault();
            // Nothing is stored here. Save finds that this state differs from the stored one and
            // writes it.
            model.StateId = TaskIngoingState.Solved;
        }
    }
}
