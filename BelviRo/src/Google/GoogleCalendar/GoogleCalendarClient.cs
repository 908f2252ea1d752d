/*
 * Talks to the Google Calendar API for one login: it lists the account's calendars and pushes
 * local entries into a chosen calendar. Scopes and ServiceType tell the GoogleClent base what to
 * authorize and which service Connect builds, and each public method opens its own service in a
 * using block. SyncEntries works in phases of batch requests, each executed and awaited before the
 * next: fetch existing events, then delete or update them, then insert new ones, then a final
 * update pass that rewrites descriptions on the inserted events. Entries are matched back to
 * server results by Id, by batch index or by InnerId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Google.Apis.Requests;
using SrvResource = Google.Apis.Calendar.v3.CalendarListResource;
using BelleLor;
using Google.Apis.Calendar.v3;
#region alias
using GCalendarList = Google.Apis.Calendar.v3.Data.CalendarList;
using GCalendarEntry = Google.Apis.Calendar.v3.Data.CalendarListEntry;
using WELVOLOR.Core;
using GEvent = Google.Apis.Calendar.v3.Data.Event;

#endregion
namespace Google.GoogleCalendar
{
    public class GoogleCalendarClient : GoogleClent, IGoogleCalendarClient
    {
        /// <summary>
        /// This is the only way to build the client, since the constructor is private.
        /// </summary>
        public static IGoogleCalendarClient Create(string login, byte[] secret)
        {
            return new GoogleCalendarClient(login, secret);
        }

        private GoogleCalendarClient(string login, byte[] secret) : base(login, secret)
        {
        }

        protected override string[] Scopes
        {
            get
            {
                // Full calendar read/write scope, needed because SyncEntries inserts, updates and
                // deletes events.
                return new string[]{CalendarService.Scope.Calendar};
            }
        }

        protected override Type ServiceType
        {
            get
            {
                return typeof(CalendarService);
            }
        }

        /// <summary>
        /// Maps each CalendarListEntry to a GoogleCalendar in server order, copying Summary and Id
        /// and using the entry's background color as ColorCodeId.
        /// </summary>
        public List<GoogleCalendar> GetCalendarList()
        {
            try
            {
                using (var service=(CalendarService)Connect())
                {
                    SrvResource.ListRequest request = service.CalendarList.List();
                    GCalendarList calendarList=request.Execute();
                    var list = new List<GoogleCalendar>();
                    foreach (var item in calendarList.Items)
                    {
                        var gItem = GoogleCalendar.Create(item.Id);
                        gItem.Summary = item.Summary;
                        gItem.Id = item.Id;
                        gItem.ColorCodeId = item.BackgroundColor;
                        list.Add(gItem);
                    }
                    return list;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Mutates the given entries in place: each Id is cleared, set or kept and SyncDateTime is
        /// stamped, so the caller reads results back from the same list.
        /// </summary>
        public void SyncEntries(List<IGoogleCalendarEntry> entries, string calendarId)
        {
            try
            {
                // A blank calendar id stops the sync before any connection is made.
                if (string.IsNullOrWhiteSpace(calendarId)) throw new UserVisibleException("Перед синхронизацией записей необходимо указать календарь. Перейдите в настройки Google Calendar.");
                using (var service = (CalendarService)Connect())
                {
                    
                    // Delete and update requests are queued from inside the fetch callbacks, so
                    // those two batches are filled only once the fetch batch has run.
                    BatchRequest batchRequest = new BatchRequest(service);
                    BatchRequest deleteBatchRequest = new BatchRequest(service);
                    BatchRequest updateBatchRequest = new BatchRequest(service);
                    // Entries with an Id are treated as already on the server; their current event
                    // is fetched first, so the update starts from the server copy and keeps the
                    // fields ToGoogleEntry does not set.
                    var toUpdate = entries.Where(x => !string.IsNullOrWhiteSpace(x.Id)).ToList();
                    foreach (var item in toUpdate)
                    {
                        batchRequest.Queue<GEvent>(service.Events.Get(calendarId, item.Id), (gEvent, error, i, message) =>
                        {
                            if (message.StatusCode == System.Net.HttpStatusCode.OK)
                            {
                                // The fetched event's Id finds the local entry; a removed entry
                                // gets a delete, and any other is written onto the fetched event
                                // and queued for update.
                                var id = GoogleCalendarEntry.GetEntryIdWithoutLink(gEvent);
                                var iEntry = entries.Where(x => x.Id == id).FirstOrDefault();
                                if (iEntry == null) return;
                                if (iEntry.IsRemoved)
                                {
                                    deleteBatchRequest.Queue<GEvent>(service.Events.Delete(calendarId, iEntry.Id), (delEvent, delError, delI, delMessage) =>
                                    {
                                    });
                                }
                                else
                                {
                                    (iEntry as GoogleCalendarEntry).ToGoogleEntry(gEvent);
                                    updateBatchRequest.Queue<GEvent>(service.Events.Update(gEvent, calendarId, iEntry.Id), (updEvent, updError, updI, updMessage) =>
                                    {
                                    });
                                }
                            }
                            else
                            {
                                // The callback index i is the request's position in the batch,
                                // which matches its position in toUpdate because both were filled
                                // in one loop. Clearing Id on a 404 puts the entry into toInsert
                                // below, so an event deleted on the server is created again unless
                                // the entry is marked removed.
                                if (message.StatusCode == System.Net.HttpStatusCode.NotFound)
                                {
                                    var iEntry = toUpdate[i];
                                    if (iEntry!=null)
                                    {
                                        iEntry.Id = null;
                                    }
                                }
                            }
                        });
                    }

                    // Each batch is executed and waited on in turn: fetch, then delete, then
                    // update.
                    var iTask = batchRequest.ExecuteAsync();
                    iTask.Wait();
                    if (iTask.Exception != null) throw iTask.Exception;
                    iTask = deleteBatchRequest.ExecuteAsync();
                    iTask.Wait();
                    if (iTask.Exception != null) throw iTask.Exception;
                    iTask = updateBatchRequest.ExecuteAsync();
                    iTask.Wait();
                    if (iTask.Exception != null) throw iTask.Exception;
                    // The earlier update batch has already run, so a fresh one collects the
                    // description fixes queued by the insert callbacks.
                    BatchRequest insertBatchRequest = new BatchRequest(service);
                    updateBatchRequest = new BatchRequest(service);

                    // This query is deferred, so it is evaluated after the fetch phase and
                    // includes entries whose Id was cleared on a 404.
                    var toInsert = entries.Where(x => string.IsNullOrWhiteSpace(x.Id));
                    foreach (var entry in toInsert)
                    {
                        if (entry.IsRemoved) continue;
                        GEvent gEntry = new GEvent();
                        (entry as GoogleCalendarEntry).ToGoogleEntry(gEntry);
                        // The event is inserted with InnerId as its description so the insert
                        // callback can find the local entry, because the new event's Id is not yet
                        // known locally. Example: InnerId 42 goes up as description "42".
                        gEntry.Description = entry.InnerId.ToString();
                        insertBatchRequest.Queue<GEvent>(service.Events.Insert(gEntry, calendarId), (insEvent, insError, insI, insMessage) =>
                        {
                            // Any status other than 200 or 201 is logged and raised as a user
                            // warning.
                            if (insMessage.StatusCode != System.Net.HttpStatusCode.OK && insMessage.StatusCode != System.Net.HttpStatusCode.Created)
                            {
                                L.Warn("Error on insert event. Code: {0}({1}); Error message: {2}", insMessage.StatusCode, (int)insMessage.StatusCode, insError.Message);
                                throw new UserWarningException(string.Format("Не удалось добавить записи. Ошибка: {0}({1}) - {2}", insMessage.StatusCode, (int)insMessage.StatusCode, insError.Message));
                            }
                            else
                            {
                                var id = GoogleCalendarEntry.GetEntryIdWithoutLink(insEvent);
                                bool isUpdated = false;
                                // A lookup by the new server Id normally finds nothing, so the
                                // entry is found by parsing the description back to InnerId.
                                var iEntry = entries.Where(x => x.Id == id).FirstOrDefault();
                                if (iEntry == null)
                                {
                                    long contentid = 0;
                                    if (long.TryParse(insEvent.Description, out contentid))
                                    {
                                        iEntry = entries.Where(x => x.InnerId == contentid).FirstOrDefault();
                                        if (iEntry == null)
                                        {
                                            return;
                                        }
                                        // Restores the entry's real description on the inserted
                                        // event; that update runs in the second batch below, keyed
                                        // by the server Id.
                                        insEvent.Description = entry.Description;
                                        updateBatchRequest.Queue<GEvent>(service.Events.Update(insEvent, calendarId, insEvent.Id), (updEvent, updError, updI, updMessage) =>
                                        {
                                            if (updMessage.StatusCode != System.Net.HttpStatusCode.OK && updMessage.StatusCode != System.Net.HttpStatusCode.Created)
                                            {
                                                L.Warn("Error on insert event. Code: {0}({1}); Error message: {2}", updMessage.StatusCode, (int)updMessage.StatusCode, updError.Message);
                                                throw new UserWarningException(string.Format("Не удалось обновить записи. Ошибка: {0}({1}) - {2}", updMessage.StatusCode, (int)updMessage.StatusCode, updError.Message));
                                            }
                                            // By then GetGoogleId further down has set the entry's
                                            // Id to the server Id, so this lookup finds it and
                                            // stamps SyncDateTime.
                                            var updEntry = entries.Where(x => x.Id == updEvent.Id).FirstOrDefault();
                                            if (updEntry == null) return;
                                            (updEntry as GoogleCalendarEntry).GetGoogleId(updEvent);
                                            (updEntry as GoogleCalendarEntry).SyncDateTime = DateTime.Now;
                                        });
                                        isUpdated = true;
                                    }
                                }
                                if (iEntry == null)
                                {
                                    return;
                                }
                                (iEntry as GoogleCalendarEntry).GetGoogleId(insEvent);
                                // When a description update was queued, its callback stamps
                                // SyncDateTime instead, after that update succeeds.
                                if (!isUpdated)
                                {
                                    (iEntry as GoogleCalendarEntry).SyncDateTime = DateTime.Now;
                                }
                            }

                        });
                    }

                    // Inserts must finish before the update batch runs, because its requests are
                    // queued from the insert callbacks.
                    iTask = insertBatchRequest.ExecuteAsync();
                    iTask.Wait();
                    if (iTask.Exception != null) throw iTask.Exception;
                    iTask = updateBatchRequest.ExecuteAsync();
                    iTask.Wait();
                    if (iTask.Exception != null) throw iTask.Exception;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
