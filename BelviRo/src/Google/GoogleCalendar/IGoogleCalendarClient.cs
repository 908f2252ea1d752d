using System;
using System.Collections.Generic;


namespace Google.GoogleCalendar
{
    /// <summary>
    /// This is a calendar event as BelviRo sees it. InnerId links it to a BelviRo record and Id links
    /// it to the Google event.
    /// </summary>
    public interface IGoogleCalendarEntry
    {
        
        string Description { get; set; }

        /// <summary>
        /// Идентификатор события в Google Calendar
        /// </summary>
        string Id { get; set; }

        /// <summary>
        /// Дата и время завершения
        /// </summary>
        DateTime? EndDateTime { get; set; }

        /// <summary>
        /// Внутренний идентификатор BelviRo
        /// </summary>
        long InnerId { get; set; }

        /// <summary>
        /// Весь день ?
        /// </summary>
        bool IsAllDay { get; set; }

        /// <summary>
        /// Удалено
        /// </summary>
        bool IsRemoved { get; set; }

        /// <summary>
        /// Дата и время начала
        /// </summary>
        DateTime? StartDateTime { get; set; }

        /// <summary>
        /// Дата последней синхронизации с Google Календарём
        /// </summary>
        DateTime? SyncDateTime { get; }

        /// <summary>
        /// Наименование события
        /// </summary>
        string Title { get; set; } 
    }

    /// <summary>
    /// Методы для работы с сервисом API Google Calendar
    /// </summary>
    public interface IGoogleCalendarClient : IGoogleClent
    {

        /// <summary>
        /// This pushes the given entries to the calendar with the given id. Entries with IsRemoved
        /// set are expected to be deleted there and not created.
        /// </summary>
        void SyncEntries(List<IGoogleCalendarEntry> entries, string calendarId);

        /// <summary>
        /// Список календарей
        /// </summary>
        List<GoogleCalendar> GetCalendarList();

    }
}
