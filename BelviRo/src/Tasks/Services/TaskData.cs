using System;
using System.Collections.Generic;
using System.Linq;
using BelleLor;
using BelviRo.Tasks.ViewModels;
using TelraDor;

namespace BelviRo.Tasks.Services
{
    /// <summary>
    /// What an outgoing task and its ingoing copies share: the signed-in employee, the chat and
    /// the files (both kept by the outgoing task), and the state of the whole task, which follows
    /// the states of its recipients.
    /// </summary>
    public static class TaskData
    {
        /// <summary>
        /// The state of a sent task from its recipients' states: solved when every recipient has
        /// solved it, partly solved when some have, not solved otherwise. A draft or a cancelled
        /// task keeps its state.
        /// </summary>
        public static TaskOutgoingState GetOutgoingState(TaskOutgoingState current, IEnumerable<TaskIngoingState> receivers)
        {
            if (current == TaskOutgoingState.NotSend || current == TaskOutgoingState.Canceled)
                return current;
            var states = receivers.Where(x => x != TaskIngoingState.Canceled).ToList();
            int solved = states.Count(x => x == TaskIngoingState.Solved);
            if (solved == 0)
                return TaskOutgoingState.NotSolved;
            return solved == states.Count ? TaskOutgoingState.Solved : TaskOutgoingState.SolvedPartially;
        }

        internal static void UpdateOutgoingState(T_TASK_OUTGOING task)
        {
            task.StateId = (long)GetOutgoingState((TaskOutgoingState)task.StateId,
                task.T_TASK_INGOINGs.Where(x => !x.IsRemoved).Select(x => (TaskIngoingState)x.StateId));
        }

        internal static long CurrentEmploeeId(VeltatecDataContext dc)
        {
            long id = dc.T_MINISTRY_EMPLOYEEs.Where(x => x.T_USERs.Select(u => u.ID).Contains(LoginCtrl.m_LoggedInUser.ID)).Select(x => x.ID).FirstOrDefault();
            if (id == 0) throw new UserMessageException("Авторизованный пользователь не является сотрудником. Обратитесь к администратору системы.");
            return id;
        }

        internal static void LoadChat(VeltatecDataContext dc, long outgoingTaskId, long emploeeId, ChatViewModel chat)
        {
            var messages = dc.T_TASK_CHAT_MESSAGEs.Where(x => x.OutgoingTaskId == outgoingTaskId).OrderBy(x => x.CreationDateTime).ToList();
            foreach (var m in messages)
            {
                chat.Messages.Add(new ChatViewModel.ChatMessage(m.Id, m.MinistryEmploeeId == emploeeId ? ChatViewModel.ChatMessage.MessageMembership.Mine : ChatViewModel.ChatMessage.MessageMembership.Others)
                {
                    DateTime = m.CreationDateTime,
                    EmploeeId = m.MinistryEmploeeId,
                    Text = m.Text,
                    EmploeeName = VeltatecDataContext.GetPersonShortName(m.T_MINISTRY_EMPLOYEE.SURNAME, m.T_MINISTRY_EMPLOYEE.NAME, m.T_MINISTRY_EMPLOYEE.PATRONYMIC)
                });
            }
        }

        /// <summary>
        /// Inserts the messages written since the task was loaded; afterSubmit gets what gives
        /// them their ids once they are stored. Returns the new messages.
        /// </summary>
        internal static List<ChatViewModel.ChatMessage> SaveChat(VeltatecDataContext dc, T_TASK_OUTGOING task, ChatViewModel chat, List<Action> afterSubmit)
        {
            var added = chat.Messages.Where(x => x.IsNew).ToList();
            foreach (var m in added)
            {
                var entity = new T_TASK_CHAT_MESSAGE
                {
                    T_TASK_OUTGOING = task,
                    MinistryEmploeeId = m.EmploeeId,
                    Text = m.Text,
                    CreationDateTime = m.DateTime
                };
                dc.T_TASK_CHAT_MESSAGEs.InsertOnSubmit(entity);
                afterSubmit.Add(() => m.ObjectSaved(entity.Id));
            }
            return added;
        }

        internal static void LoadFiles(VeltatecDataContext dc, long outgoingTaskId, IViewManager viewManager, FileListViewModel fileList)
        {
            // The bytes stay in the database until a file is opened (FileService.LoadFileData).
            var files = dc.T_FILEs.Where(x => x.TaskOutgoingId == outgoingTaskId && !x.REMOVE)
                .Select(x => new { x.ID, x.FILE_NAME, x.DESCRIPTION }).ToList();
            foreach (var f in files)
                fileList.Files.Add(new FileListViewModel.FileListElement(f.ID, viewManager) { Name = f.FILE_NAME, Description = f.DESCRIPTION });
        }

        /// <summary>
        /// Inserts the files added to the list and marks as removed the stored files that are no
        /// longer in it.
        /// </summary>
        internal static void SaveFiles(VeltatecDataContext dc, T_TASK_OUTGOING task, FileListViewModel fileList, List<Action> afterSubmit)
        {
            var kept = fileList.Files.Where(x => !x.IsNew).Select(x => x.Id).ToList();
            foreach (var f in dc.T_FILEs.Where(x => x.TaskOutgoingId == task.Id && !x.REMOVE).ToList())
            {
                if (!kept.Contains(f.ID)) f.REMOVE = true;
            }
            foreach (var f in fileList.Files.Where(x => x.IsNew))
            {
                var entity = new T_FILE
                {
                    T_TASK_OUTGOING = task,
                    FILE_NAME = f.Name,
                    DESCRIPTION = f.Description,
                    Data = f.Data
                };
                dc.T_FILEs.InsertOnSubmit(entity);
                afterSubmit.Add(() => f.ObjectSaved(entity.ID));
            }
        }
    }
}
