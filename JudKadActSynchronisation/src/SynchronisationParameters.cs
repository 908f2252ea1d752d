using System;
using BelleLor;

namespace JudKadActSynchronisation
{
    public class SynchronisationParameters
    {
        public SynchronisationParameters()
        {
            // Default is local time, so TimeZoneId is ignored until this is set to false.
            UseLocalDateTimeOffset = true;
        }

        /// <summary>
        /// Только кад. учет, т.е. не создавать типы споров
        /// </summary>
        public bool DoNotCreateDisputTypes { get; set; }

        /// <summary>
        /// Если установлен в TRUE - то смещение времени (DateTimeOffset)  будет устанавливаться к локальному
        /// Если установлен в FALSE - то смещение времени (DateTimeOffset) будет устанавливаться к timeZoneId
        /// Если timeZoneId пустой или не найден, то будет исп. локальное время
        /// </summary>
        public bool UseLocalDateTimeOffset { get; set; }

        /// <summary>
        /// Идентификатор часового пояса
        /// </summary>
        public string TimeZoneId { get; set; }

        /// <summary>
        /// Возвращает часовой пояс based on TimeZoneId
        /// </summary>
        /// <seealso cref="TimeZoneId"/>
        /// <seealso cref="ConvertDateTime"/>
        public TimeZoneInfo TimeZone
        {
            get
            {
                try
                {
                    // A blank id gives null without a lookup, so callers fall back to local time.
                    return string.IsNullOrWhiteSpace(TimeZoneId) ? null : TimeZoneInfo.FindSystemTimeZoneById(TimeZoneId);
                }
                catch (Exception e)
                {
                    // An unknown or unreadable zone id is logged and treated as no zone, so the
                    // getter never throws.
                    L.Exception(e);
                    return null;
                }
            }
        }

        /// <summary>
        /// Преобразует дату со смещением в локальную дату или в дату часового пояса TimeZone
        /// </summary>
        internal DateTime ConvertDateTime(DateTimeOffset dateTimeOffset)
        {
            // Read once because each access to TimeZone runs the lookup again.
            var timeZone = TimeZone;
            if (UseLocalDateTimeOffset || timeZone == null)
            {
                return dateTimeOffset.LocalDateTime;
            }
            // ConvertTime keeps the instant and moves it into the chosen zone; .DateTime then
            // drops the offset, so the result is that zone's wall-clock time with
            // DateTimeKind.Unspecified.
            return TimeZoneInfo.ConvertTime(dateTimeOffset, timeZone).DateTime;


        }
    }
}
