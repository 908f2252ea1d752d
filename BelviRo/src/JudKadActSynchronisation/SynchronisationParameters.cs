/*
 * Holds the options for an act synchronisation run and turns DateTimeOffset values into DateTime,
 * either in machine local time or in a configured time zone. DbActPerson pairs a T_ACT_PERSON with
 * an optional merged one and with the bind records for each.
 */
using System;
using BelleLor;

using Timer = System.Timers.Timer;

namespace JudKadActSynchronisation {
	using System;
	using System.Xml.Serialization;
	using TelraDor;

	public class SynchronisationParameters {
		/// <summary>
		/// Local conversion is the default, so TimeZoneId has no effect until
		/// UseLocalDateTimeOffset is set to false.
		/// </summary>
		public SynchronisationParameters() {
			UseLocalDateTimeOffset = true;
		}

		public bool DoNotCreateDisputTypes { get; set; }
		public bool DoNotImportCasePrice { get; set; }
		public bool DoNotImportActIssue { get; set; }
		public bool DoNotImportActPersons { get; set; }

		public bool UseLocalDateTimeOffset { get; set; }
		public string TimeZoneId { get; set; }
		/// <summary>
		/// Resolved on every read. A blank id gives null, and an id that FindSystemTimeZoneById
		/// rejects is logged and also gives null.
		/// </summary>
		public TimeZoneInfo TimeZone {
			get {
				try {
					return
						string.IsNullOrWhiteSpace(TimeZoneId) ? null : TimeZoneInfo.FindSystemTimeZoneById(TimeZoneId);
				}
				catch (Exception error) {
					L.Exception(error, "");
					return null;
				}
			}
		}
		/// <summary>
		/// Uses local time when UseLocalDateTimeOffset is true or no zone resolves; otherwise it
		/// converts into the zone, e.g. 12:00+00:00 with a UTC+3 zone gives 15:00 with Kind
		/// Unspecified.
		/// </summary>
		internal DateTime ConvertDateTime(DateTimeOffset dateTimeOffset) {
			TimeZoneInfo timeZone = TimeZone;
			return UseLocalDateTimeOffset || timeZone == null ?
				dateTimeOffset.LocalDateTime :
				TimeZoneInfo.ConvertTime(dateTimeOffset, timeZone).DateTime;
		}
	}

	class DbActPerson
	{
		public DbActPerson(T_ACT_PERSON person, T_ACT_PERSON merged = null)
		{
			Person = person;
			MergedPerson = merged;
		}

		public T_ACT_PERSON Person { get; set; }
		public T_ACT_PERSON MergedPerson { get; set; }
		public T_ACTPERSON_ACT BindPerson { get; set; }
		public T_ACTPERSON_ACT BindMergedPerson { get; set; }
		/// <summary>
		/// True when either bind record is set.
		/// </summary>
		public bool IsBindPerson { get { return BindMergedPerson != null || BindPerson != null ? true : false; } }
		/// <summary>
		/// True when either person is set.
		/// </summary>
		public bool IsPerson { get { return MergedPerson != null || Person != null ? true : false; } }
	}
}
