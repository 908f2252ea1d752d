/*
 * Turns the logged-in user's court sessions into calendar entries that still need syncing, records
 * the result of a sync, and marks sessions so they are synced again. The user's sync rows for each
 * session link all three methods. GetGoogleCalendarEntryForSync picks sessions whose row has no
 * sync time. UpdateCourtSessionsByGoogleEntries fills in the sync time and remote Id.
 * BreakGoogleSync clears the sync time so the first method picks the session up again. Each method
 * opens its own data context and loads the user through AccessControl.LoggedInUserId.
 */
using Google.GoogleCalendar;
using BelviRo.Views;
using TelraDor;
using BelleLor;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BelviRo.Google_sync_panel
{
    public static class GoogleWrapper
    {
        public static List<IGoogleCalendarEntry> GetGoogleCalendarEntryForSync()
        {
            IQueryable<bx<long, String, DateTime?, String, bool, String, String, String, List<String>, List<String>, String, Int64?, Int64?, String>> seanceEnts;
            try
            {
                using (VeltatecDataContext context = new VeltatecDataContext(BelleLor.WELVOLORSettings.Default.DbSettings.ConnectionString))
                {
                    // First() throws if no user row has the logged-in id.
                    var authUser = context.T_USERs.Where(x => x.ID == AccessControl.LoggedInUserId).First();
                    // Returns null rather than an empty list, so callers must check for null.
                    if (!authUser.IsSyncGoogleCalendar) return null;

                    // A session qualifies when this user has no sync row for it, or only rows with
                    // a null sync time, such as rows cleared by BreakGoogleSync.
                    var seances = context.T_COURT_SESSION_CHRONOLOGies.Where(c => c.T_COURT_SESSION_CHRONOLOGY_GOOGLE_SYNCs.Any(x => x.UserId == authUser.ID && x.GoogleCalendarEntrySyncTime != null) == false);
                    // The start date is an inclusive lower bound on the session date.
                    if (authUser.StartSyncDateTime != null) seances = seances.Where(x => x.DT_DATE >= authUser.StartSyncDateTime);

                    // The query above is deferred, so returning here does not run it.
                    if (authUser.EmploeeId == null) return null;
                    // Holds the user's own employee id plus, for each access grant, either the one
                    // granted employee or every employee of the granted department. Duplicates do
                    // no harm because the list is only used with Contains.
                    List<long> executorIds = new List<long>();
                    executorIds.Add(authUser.EmploeeId.Value);
                    foreach (var carrier in authUser.T_MINISTRY_EMPLOYEE.T_EMPLOEE_CASE_ACCESSes)
                    {
                        if (carrier.AccessEmploeeId != null) executorIds.Add(carrier.AccessEmploeeId.Value);
                        else if (carrier.AccessDepartmentId != null)
                            executorIds.AddRange(carrier.T_MINISTRY_DEPARTMENT.T_MINISTRY_EMPLOYEEs.Select(x => x.ID));
                    }

                    // Keeps a session when its act's major executor, previous major executor, or
                    // any linked employee is in executorIds.
                    seances = seances.Where(x => ((x.T_INSTANCE.T_ACT.MajorEmloee != null && executorIds.Contains(x.T_INSTANCE.T_ACT.MajorEmloee.Value)) ||
                    (x.T_INSTANCE.T_ACT.PreviousMajorEmploee != null && executorIds.Contains(x.T_INSTANCE.T_ACT.PreviousMajorEmploee.Value)) || x.T_INSTANCE.T_ACT.T_MINEMPLOYEE_ACTs.Select(y => y.MINISTRY_EMPLOYEE.Value).Any(y => executorIds.Contains(y))));

                    // Projects each session into a flat tuple. The remote entry Id comes from this
                    // user's sync row. Person type 1 names become the claimant list and type 2 the
                    // defendant list. The major executor surname is null when the act has no
                    // employee.
                    seanceEnts = seances.Select(x => new bx<long, string, DateTime?, string, bool, string, string, string, List<String>,
                                            List<String>, String, Int64?, Int64?, String>(x.ID, x.T_COURT_SESSION_CHRONOLOGY_GOOGLE_SYNCs.Where(y => y.UserId == authUser.ID).FirstOrDefault().GoogleCalendarEntryId,
                                                                             x.DT_DATE, x.T_COURT_SESSION_RESULT.NAME, x.IsRemoved, x.T_INSTANCE.T_COURT.FullName,
                                                                             x.T_INSTANCE.T_ACT.NUMBER, x.T_INSTANCE.T_ACT.DEMAND, x.T_INSTANCE.T_ACT.T_ACTPERSON_ACTs.Where(p => p.ACT_PERSON_TYPE == 1).Select(p => p.T_ACT_PERSON.SHORT_NAME).ToList(),
                                                                             x.T_INSTANCE.T_ACT.T_ACTPERSON_ACTs.Where(p => p.ACT_PERSON_TYPE == 2).Select(p => p.T_ACT_PERSON.SHORT_NAME).ToList(),
                                                                             x.T_INSTANCE.T_ACT.T_MINISTRY_EMPLOYEE != null ? x.T_INSTANCE.T_ACT.T_MINISTRY_EMPLOYEE.SURNAME : null,
                                                                             x.T_INSTANCE.T_ACT.MajorEmloee,
                                                                             x.T_INSTANCE.T_ACT.PreviousMajorEmploee,
                                                                             x.Comment));

                List<IGoogleCalendarEntry> ents = new List<IGoogleCalendarEntry>();

                // Tracks emitted session IDs so each session yields at most one entry.
                List<long> ids = new List<long>();
                // Enumerating runs the query here, while the context is still open.
                foreach (var seance in seanceEnts)
                {
                    if (ids.Contains(seance.ID)) continue;
                    IGoogleCalendarEntry ent = GoogleCalendarEntry.Create();
                    ent.InnerId = seance.ID;
                    // A null Id means no remote entry exists yet for this user.
                    ent.Id = seance.GoogleCalendarEntryId;
                    // Builds the title from the act number, the claimants joined with ", " (null
                    // when there are none), the executor surname and the session result name.
                    ent.Title = T_COURT_SESSION_CHRONOLOGY.GetStringForCalendarGoogleMount(seance.ActNumber,
                                    (seance.Claimants.Count > 0) ? seance.Claimants.Aggregate((s1, s2) => s1 + ", " + s2) : null, seance.MajorExecutor, seance.sessionState);
                    // Argument {0} is "\n" and separates the lines. Null values such as empty
                    // party lists render as empty text.
                    ent.Description = string.Format("Состояние: {1}{0}Суд: {2}{0}Номер дела: {3}{0}Истцы: {4}{0}Ответчики: {5}{0}Предмет требований: {6}{0}Ответственный исполнитель: {7}{0}Комментарий: {8}", "\n",
                        seance.sessionState, seance.CourtName, seance.ActNumber, (seance.Claimants.Count > 0) ? seance.Claimants.Aggregate((s1, s2) => s1 + ", " + s2) : null,
                        (seance.Defendants.Count > 0) ? seance.Defendants.Aggregate((s1, s2) => s1 + ", " + s2) : null, seance.Demand, seance.MajorExecutor, seance.Comment);
                    ent.StartDateTime = seance.sessionDateTime;
                    // Each entry lasts one hour: a 10:00 session ends at 11:00. A missing date
                    // leaves both times null.
                    ent.EndDateTime = (seance.sessionDateTime != null) ? seance.sessionDateTime.Value.AddHours(1) : (DateTime?)null;
                    // Flags the entry as removed when its major executor is outside executorIds.
                    // For example, the act was reassigned, and the session still matched through
                    // the previous executor or a linked employee.
                    ent.IsRemoved = (seance.IsRemoved || (seance.MajorExecutorId != null && !executorIds.Contains(seance.MajorExecutorId.Value)));
                    // A start at exactly midnight counts as all-day. A null start gives false,
                    // because a lifted null never equals 0.
                    ent.IsAllDay = seance.sessionDateTime?.Hour == 0 && seance.sessionDateTime?.Minute == 0;
                    ents.Add(ent);

                    ids.Add(seance.ID);
                }
                return ents;
                }
            }
            catch (Exception)
            {

                // A bare throw rethrows the exception with its original stack trace.
                throw;
            }
        }

        /// <summary>
        /// Writes the sync time and remote Id returned for each entry into this user's sync row for
        /// the session.
        /// </summary>
        public static void UpdateCourtSessionsByGoogleEntries(List<IGoogleCalendarEntry> entries)
        {
            try
            {
                using (VeltatecDataContext context = new VeltatecDataContext(BelleLor.WELVOLORSettings.Default.DbSettings.ConnectionString))
                {
                    // Entries without a SyncDateTime did not sync and are left untouched.
                    var ids = entries.Where(x => x.SyncDateTime != null).Select(x => x.InnerId).ToArray();
                    var seances = context.T_COURT_SESSION_CHRONOLOGies.Where(x => ids.Contains(x.ID));
                    var authUser = context.T_USERs.Where(x => x.ID == AccessControl.LoggedInUserId).First();
                    foreach (var item in seances)
                    {
                        // If several entries share an InnerId, only the first one is used.
                        var gent = entries.Where(x => x.InnerId == item.ID).First();
                        var g = item.T_COURT_SESSION_CHRONOLOGY_GOOGLE_SYNCs.Where(x => x.UserId == authUser.ID && x.CourtSessionChronologyId == item.ID).FirstOrDefault();
                        // The first successful sync of a session creates the user's row.
                        if (g == null)
                        {
                            g = new T_COURT_SESSION_CHRONOLOGY_GOOGLE_SYNC();
                            g.T_USER = authUser;
                            g.T_COURT_SESSION_CHRONOLOGY = item;
                            context.T_COURT_SESSION_CHRONOLOGY_GOOGLE_SYNCs.InsertOnSubmit(g);
                        }
                        g.GoogleCalendarEntrySyncTime = gent.SyncDateTime;
                        g.GoogleCalendarEntryId = gent.Id;
                    }
                    // All rows are saved by one SubmitChanges call after the loop.
                    context.SubmitChanges();
                }
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Clears this user's sync time on the chosen sessions so the next read returns them again.
        /// It can also start a sync at once.
        /// </summary>
        public static void BreakGoogleSync(IEnumerable<long> objIds, SyncBreakObjectType type, bool immediatelySync)
        {
            try
            {
                if (objIds == null) throw new ArgumentNullException("objIds");
                using (VeltatecDataContext context = new VeltatecDataContext(BelleLor.WELVOLORSettings.Default.DbSettings.ConnectionString))
                {
                    var authUser = context.T_USERs.Where(x => x.ID == AccessControl.LoggedInUserId).First();
                    var seances = context.T_COURT_SESSION_CHRONOLOGies.AsQueryable();
                    // The type decides whether objIds are matched to session, instance or act IDs.
                    // Any other value applies no filter.
                    switch (type)
                    {
                        case SyncBreakObjectType.Session:
                            seances = seances.Where(x => objIds.Contains(x.ID));
                            break;
                        case SyncBreakObjectType.Instance:
                            seances = seances.Where(x => objIds.Contains(x.T_INSTANCE.ID));
                            break;
                        case SyncBreakObjectType.Act:
                            seances = seances.Where(x => objIds.Contains(x.T_INSTANCE.T_ACT.ID));
                            break;
                        default:
                            break;
                    }
                    foreach (var item in seances)
                    {
                        // Sessions with no row for this user are skipped, because they already
                        // qualify for sync.
                        var g = item.T_COURT_SESSION_CHRONOLOGY_GOOGLE_SYNCs.Where(x => x.UserId == authUser.ID).FirstOrDefault();
                        if (g != null)
                        {
                            // Only the time is cleared and the remote Id is kept, so the next sync
                            // addresses the existing remote entry.
                            g.GoogleCalendarEntrySyncTime = null;
                        }
                    }
                    context.SubmitChanges();
                }
                // Runs after SubmitChanges, so the sync sees the cleared times.
                if (immediatelySync) MainWindowView.GoogleSyncController.ImmediatelySync();
            }
            catch (Exception)
            {

                throw;
            }
            
        }

        /// <summary>
        /// Tells BreakGoogleSync which kind of ID objIds holds.
        /// </summary>
        public enum SyncBreakObjectType
        {
            Session,
            Instance,
            Act
        }
    }
}
