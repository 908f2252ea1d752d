/*
 * Represents one calendar from the account's calendar list, with summary, background color and Id,
 * fetched through an IGoogleCalendarClient and compared by Id alone.
 */
using System;
using System.Collections.Generic;
using Google.Apis.Calendar.v3;
using BelleLor;
#region alias
using GEvent = Google.Apis.Calendar.v3.Data.Event;
using GCalendarList = Google.Apis.Calendar.v3.Data.CalendarList;
using GCalendarEntry = Google.Apis.Calendar.v3.Data.CalendarListEntry;

#endregion

namespace Google.GoogleCalendar
{
    public class GoogleCalendar
    {
        private string _calendarId;
        private GoogleCalendar(string calendarId)
        {
            _calendarId = calendarId;
        }
        /// <summary>
        /// Delegates to the client; any failure is logged through L and then rethrown unchanged, so
        /// callers still see it.
        /// </summary>
        public static List<GoogleCalendar> GetCalendars(IGoogleCalendarClient client)
        {
            try
            {
                return client.GetCalendarList();
            }
            catch (Exception ex)
            {
                L.Exception(ex);
                throw;
            }
        }

        internal static GoogleCalendar Create(string calendarId)
        {
            return new GoogleCalendar(calendarId);
        }

        public string Summary { get; set; }
        public string ColorCodeId { get; set; }
        public string Id { get; set; }

        /// <summary>
        /// Two instances are equal when their Id strings match, whatever their Summary or color;
        /// GetHashCode hashes the same Id, so the pair agrees in sets and dictionaries.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is GoogleCalendar))
            {
                return false;
            }
            return (obj as GoogleCalendar).Id == this.Id;
        }

        public override int GetHashCode()
        {
            return this.Id.GetHashCode();
        }
    }
}
