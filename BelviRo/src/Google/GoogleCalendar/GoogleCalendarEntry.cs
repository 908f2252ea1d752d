using System;
using System.Globalization;
#region aliases
using GCalendarList = Google.Apis.Calendar.v3.Data.CalendarList;
using GCalendarEntry = Google.Apis.Calendar.v3.Data.CalendarListEntry;
using GEvent = Google.Apis.Calendar.v3.Data.Event;
using WELVOLOR.Core;
using Google.Apis.Calendar.v3.Data;
#endregion
namespace Google.GoogleCalendar
{
    /// <summary>
    /// Application-side form of one calendar event. Id is the server event id, empty until the
    /// event is inserted. InnerId is the application's own key.
    /// </summary>
    public class GoogleCalendarEntry : IGoogleCalendarEntry
    {
        private GoogleCalendarEntry()
        {
        }

        public static IGoogleCalendarEntry Create()
        {
            return new GoogleCalendarEntry();
        }

        public string Id { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public DateTime? StartDateTime { get; set; }
        public DateTime? EndDateTime { get; set; }
        public bool IsAllDay { get; set; }
        public bool IsRemoved { get; set; }
        public long InnerId { get; set; }
        public DateTime? SyncDateTime { get; internal set; }
        internal void ToGoogleEntry(GEvent entry)
        {
            // The Id is only copied onto the event when one is set, so new events get their id
            // from the server on insert.
            SetGoogleId(entry);
            entry.Summary = Title;
            entry.Description = Description;
            var start = StartDateTime;
            var end = EndDateTime;
            if (start != null && end != null)
            {
                start = StartDateTime.Value;
                end = EndDateTime.Value;
            }
            else if (StartDateTime != null)
            {
                start = StartDateTime.Value;
                // A missing end becomes DateTime's default, 0001-01-01, and a missing start does
                // the same for both ends.
                end = new DateTime();
            }
            else
            {
                start = new DateTime();
                end = new DateTime();
            }
            var dateZone = TimeZone.CurrentTimeZone;
            // Each end takes the local zone offset at its own moment, so across a daylight-saving
            // change the two offsets can differ. The default date takes no offset, as one east of
            // UTC would put it before the earliest moment.
            var tStart = start.Value == DateTime.MinValue ? DateTimeOffset.MinValue : new DateTimeOffset(start.Value, dateZone.GetUtcOffset(start.Value));
            var tEnd = end.Value == DateTime.MinValue ? DateTimeOffset.MinValue : new DateTimeOffset(end.Value, dateZone.GetUtcOffset(end.Value));
            var dateReal = tStart.ToString("o");
            var dateRealEnd = tEnd.ToString("o");
            var dateST = tStart.Date.ToString("yyyy-MM-dd");
            entry.Start = new EventDateTime();
            entry.End = new EventDateTime();
            // Timed events send the full ISO "o" form with offset. All-day events send only the
            // date: the start's date, and as end the day after it (Google's end date is exclusive).
            if (!IsAllDay)
            {
                entry.Start.Date = null;
                entry.Start.DateTimeRaw = dateReal;
                entry.End.DateTimeRaw = dateRealEnd;
            }
            else
            {
                entry.Start.Date = dateST;
                entry.End.Date = tStart.Date.AddDays(1).ToString("yyyy-MM-dd");
            }
        }
        internal void SetGoogleId(GEvent entry)
        {
            if (!string.IsNullOrWhiteSpace(Id)) entry.Id = Id;
        }
        internal void FromGoogleEntry(GEvent googleEntry)
        {
            GetGoogleId(googleEntry);
            Title = googleEntry.Summary;
            Description = googleEntry.Description;
            // An all-day event carries only dates, read as midnight.
            StartDateTime = googleEntry.Start.DateTime ?? (googleEntry.Start.Date == null ? (DateTime?)null : DateTime.Parse(googleEntry.Start.Date, CultureInfo.InvariantCulture));
            EndDateTime = googleEntry.End.DateTime ?? (googleEntry.End.Date == null ? (DateTime?)null : DateTime.Parse(googleEntry.End.Date, CultureInfo.InvariantCulture));
            // An event counts as all-day when the server set a date on its start rather than a
            // time.
            IsAllDay = !string.IsNullOrWhiteSpace(googleEntry.Start.Date);
        }
        internal void GetGoogleId(GEvent googleEntry)
        {
            Id = GetEntryIdWithoutLink(googleEntry);
        }


        internal static string GetEntryIdWithoutLink(GEvent googleEntry)
        {
            return googleEntry.Id;
        }
    }
}
