using System;
using System.Linq;
using BelleLor;
using TelraDor;

namespace BelviRo.Tasks.Services
{
    /// <summary>
    /// Notices of the message panel (T_TASK_NOTICE): the task services add one for the other
    /// side of a task when it changes; a notice counts as unread until its AccessDate is set.
    /// A notice with TaskOutgoingId opens the sender's task, one with only TaskIngoingId the
    /// recipient's copy.
    /// </summary>
    public class NoticeService
    {
        IViewManager _viewManager;

        public NoticeService(IViewManager viewManager)
        {
            _viewManager = viewManager;
        }

        /// <summary>
        /// Marks the notice as read, so the panel no longer lists or counts it.
        /// </summary>
        public void SetAccessDate(long noticeId)
        {
            L.Debug(); L.Debug("Enter method: noticeId={0}", noticeId);
            try
            {
                using (var dc = new VeltatecDataContext(DbSettingsCtrl.ConnectionString))
                {
                    var notice = dc.T_TASK_NOTICEs.Where(x => x.Id == noticeId).FirstOrDefault();
                    if (notice == null || notice.AccessDate != null) return;
                    notice.AccessDate = dc.GetSystemDate();
                    dc.SubmitChanges();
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
        /// Adds a notice for the recipient of an ingoing copy.
        /// </summary>
        internal static void AddForRecipient(VeltatecDataContext dc, T_TASK_INGOING ingoing, string title, string description, DateTime now)
        {
            dc.T_TASK_NOTICEs.InsertOnSubmit(new T_TASK_NOTICE
            {
                CreationDateTime = now,
                EmploeeId = ingoing.RecipientId,
                T_TASK_INGOING = ingoing,
                Title = title,
                Description = description
            });
        }

        /// <summary>
        /// Adds a notice for the sender about what a recipient did; it names both the task and
        /// the recipient's copy.
        /// </summary>
        internal static void AddForSender(VeltatecDataContext dc, T_TASK_INGOING ingoing, T_TASK_OUTGOING outgoing, string description, DateTime now)
        {
            dc.T_TASK_NOTICEs.InsertOnSubmit(new T_TASK_NOTICE
            {
                CreationDateTime = now,
                EmploeeId = outgoing.SenderId,
                T_TASK_OUTGOING = outgoing,
                T_TASK_INGOING = ingoing,
                Title = outgoing.Title,
                Description = description
            });
        }
    }
}
