/*
 * Builds reminder notices for one case stage and commits them in a single database submit. For
 * each of three notice kinds (FeeReturned, DocumentAbsence, DessionDate), it first looks for an
 * existing notice with the same act, stage and stage type. It creates new ones only when none
 * exists and the matching notification setting is on. Absence notices are built by
 * AddNoticeAbsenceDocCourtInAct, which only queues them in the shared data context, so the final
 * SubmitChanges writes every queued notice together.
 */
using System;
using System.Linq;
using BelleLor;
using TelraDor;

namespace BelviRo
{
    class CreateNotice
    {
        public static void CreateNoticeInstance(long instanceID)
        {
            // The context is disposed when the using block ends, so every insert must be queued
            // and submitted inside it.
            using (VeltatecDataContext myDb = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
            {
                var instanceQuery = myDb.T_INSTANCEs.Where(a => a.ID == instanceID);
                // Takes the first stage row whose ID matches; its act is used for every notice
                // below.
                T_INSTANCE instance = instanceQuery.FirstOrDefault();
                T_ACT act = instance.T_ACT;

                // The stored integer stage type is cast to the enum so the branches below can
                // compare by name.
                InstanceType instanceType = (InstanceType)instance.INSTANCE_TYPE;
                // An existing FeeReturned notice for this act, stage and type suppresses the whole
                // block, so repeated calls do not duplicate these notices.
                var instNotice = myDb.T_NOTICEs.Where(q => q.ACT == act.ID && q.INSTANCE == instance.ID && q.InstanceType == instance.INSTANCE_TYPE && q.NoticeType == ((int)NoticeType.FeeReturned));
                // DUTY_RETURN must be present and false; a null value creates nothing.
                if (instNotice.Count() == 0 && instance.DUTY_RETURN.HasValue && !instance.DUTY_RETURN.Value && WELVOLORSettings.Default.Notification.NoticeInstReturnLimit)
                {
                    if (instanceType == InstanceType.WatchSupCourt)
                    {
                        // nadzorno ne ulazi u ovaj datum.
                    }
                    else
                    {
                        // The loop runs for dss = 1 and 2, queuing exactly two notices.
                        for (int dss = 1; dss < 3; dss++)
                        {
                            T_NOTICE newNotice = new T_NOTICE();
                            // The month is 6 * dss, so the two notices get June 1 and December 1
                            // of year 1800.
                            newNotice.Time = new DateTime(1800, 6 * dss, 1);
                            newNotice.T_ACT = act;
                            newNotice.T_INSTANCE_TYPE = instance.T_INSTANCE_TYPE;
                            newNotice.T_INSTANCE = instance;
                            newNotice.NoticeType = ((int)NoticeType.FeeReturned);
                            newNotice.IsApply = false;
                            myDb.T_NOTICEs.InsertOnSubmit(newNotice);
                        }
                    }
                }
                // Same duplicate guard as above, here for DocumentAbsence notices.
                var notices = myDb.T_NOTICEs.Where(q => q.ACT == act.ID && q.INSTANCE == instance.ID && q.InstanceType == instance.INSTANCE_TYPE && q.NoticeType == ((int)NoticeType.DocumentAbsence));
                if (notices.Count() == 0 && WELVOLORSettings.Default.Notification.NoticeAbsenceRecord)
                {
                    switch (instanceType)
                    {
                        case InstanceType.FirstInstance:
                            // Each stage type reads its own detail table by stage ID and passes
                            // that row's DT_START; when no row exists, no absence notice is
                            // queued.
                            var firstInstanceQuery = myDb.T_FIRST_INSTANCEs.Where(q => q.INSTANCE == instanceID);
                            var firstInstanceItem = firstInstanceQuery.FirstOrDefault();
                            if (firstInstanceItem != null)
                            {
                                AddNoticeAbsenceDocCourtInAct(firstInstanceItem.DT_START, instance, myDb);
                            }
                            break;
                        case InstanceType.Appeal:
                            var appealQuery = myDb.T_APPEALs.Where(q => q.INSTANCE == instanceID);
                            var appealItem = appealQuery.FirstOrDefault();
                            if (appealItem != null)
                            {
                                AddNoticeAbsenceDocCourtInAct(appealItem.DT_START, instance, myDb);
                            }
                            break;
                        case InstanceType.Cassation:
                            var cassQuery = myDb.T_CASSATIONs.Where(q => q.INSTANCE == instanceID);
                            var cassItem = cassQuery.FirstOrDefault();
                            if (cassItem != null)
                            {
                                AddNoticeAbsenceDocCourtInAct(cassItem.DT_START, instance, myDb);
                            }
                            break;
                        case InstanceType.WatchSubject:
                            var watchSubjQuery = myDb.T_WATCH_SUBJECTs.Where(q => q.INSTANCE == instanceID);
                            var watchSubjItem = watchSubjQuery.FirstOrDefault();
                            if (watchSubjItem != null)
                            {
                                AddNoticeAbsenceDocCourtInAct(watchSubjItem.DT_START, instance, myDb);
                            }
                            break;
                        case InstanceType.WatchSupCourt:
                            var watchCourtQuery = myDb.T_WATCH_SUP_COURT_RFs.Where(q => q.INSTANCE == instanceID);
                            var watchCourtItem = watchCourtQuery.FirstOrDefault();
                            if (watchCourtItem != null)
                            {
                                AddNoticeAbsenceDocCourtInAct(watchCourtItem.DT_START, instance, myDb);
                            }
                            break;
                        // Any other stage type gets no absence-record notice.
                        default:
                            break;
                    }
                }
                // Duplicate guard for session-date notices; any existing one blocks all new ones
                // for this stage.
                var instNoticeRestitution = myDb.T_NOTICEs.Where(q => q.ACT == act.ID && q.INSTANCE == instance.ID && q.InstanceType == instance.INSTANCE_TYPE && q.NoticeType == ((int)NoticeType.DessionDate));
                if (instNoticeRestitution.Count() == 0 && WELVOLORSettings.Default.Notification.NoticeRestitutionGiven)
                {
                    var query = myDb.T_COURT_SESSION_CHRONOLOGies.Where(q => q.INSTANCE == instance.ID);
                    // One notice is queued for each chronology row whose RESULT is Session and
                    // whose DT_DATE is set.
                    foreach (var chrono in query)
                    {
                        if (chrono.RESULT == (long)SessionResult.Session && chrono.DT_DATE.HasValue)
                        {
                            T_NOTICE newNotice = new T_NOTICE();
                            // The notice falls five days before the session date and keeps its
                            // time of day.
                            newNotice.Time = chrono.DT_DATE.Value.AddDays(-5);
                            newNotice.T_ACT = act;
                            newNotice.T_INSTANCE_TYPE = instance.T_INSTANCE_TYPE;
                            newNotice.T_INSTANCE = instance;
                            newNotice.NoticeType = (int)NoticeType.DessionDate;
                            newNotice.IsApply = false;
                            myDb.T_NOTICEs.InsertOnSubmit(newNotice);
                        }
                    }
                }
                // Writes every notice queued above, including those from the helper; nothing is
                // stored before this call.
                myDb.SubmitChanges();
            }
        }

        /// <summary>
        /// Queues one DocumentAbsence notice for the stage but does not submit it, so the caller
        /// must call SubmitChanges on the same context.
        /// </summary>
        private static void AddNoticeAbsenceDocCourtInAct(DateTime? dateTime, T_INSTANCE instance, VeltatecDataContext dc)
        {
            T_NOTICE newNotice = new T_NOTICE();
            // For stage type 1, the date comes from the act's start, and the dateTime argument is
            // ignored.
            if (instance.INSTANCE_TYPE == 1)
            {
                // Without an act start date, the method returns before InsertOnSubmit, so the new
                // notice is dropped.
                if (instance.T_ACT.DT_START.HasValue == false)
                {
                    // add no possible start date of first instance.
                    return;
                }
                // For example, an act starting on the 1st of a month gets a notice on the 21st.
                newNotice.Time = instance.T_ACT.DT_START.Value.AddDays(20);
            }
            else
            {
                // referalni predmeti
                if (!dateTime.HasValue)
                {
                    // With no stage start date, the notice falls on today at midnight.
                    newNotice.Time = DateTime.Now.Date;
                }
                else
                {
                    // .Date drops the time part, so the notice falls at midnight of the stage's
                    // start day.
                    newNotice.Time = dateTime.Value.Date;
                }
            }
            newNotice.T_ACT = instance.T_ACT;
            newNotice.T_INSTANCE_TYPE = instance.T_INSTANCE_TYPE;
            newNotice.T_INSTANCE = instance;
            newNotice.NoticeType = ((int)NoticeType.DocumentAbsence);
            newNotice.IsApply = false;
            dc.T_NOTICEs.InsertOnSubmit(newNotice);
        }
    }
}
