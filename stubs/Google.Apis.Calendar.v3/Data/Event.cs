// Stand-in for Google.Apis.Calendar.v3.Data.Event and EventDateTime: only the members BelviRo reads and sets.
using System.Collections.Generic;
using Google.Apis.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Google.Apis.Calendar.v3.Data
{
	/// <summary>A calendar event as the Calendar v3 API sends and takes it (JSON).</summary>
	public class Event
	{
		[JsonProperty("id")]
		public virtual string Id { get; set; }

		[JsonProperty("summary")]
		public virtual string Summary { get; set; }

		[JsonProperty("description")]
		public virtual string Description { get; set; }

		[JsonProperty("start")]
		public virtual EventDateTime Start { get; set; }

		[JsonProperty("end")]
		public virtual EventDateTime End { get; set; }

		// The event's other fields as the server sent them, so that an event read and then
		// updated (a full replace) keeps them.
		[JsonExtensionData]
		private IDictionary<string, JToken> otherFields;
	}

	/// <summary>The start or end of an event: a date for an all-day event, else a date-time.</summary>
	public class EventDateTime
	{
		/// <summary>The date, "yyyy-mm-dd", of an all-day event.</summary>
		[JsonProperty("date")]
		public virtual string Date { get; set; }

		/// <summary>The time as an RFC 3339 string with its offset.</summary>
		[JsonProperty("dateTime")]
		public virtual string DateTimeRaw { get; set; }

		/// <summary>DateTimeRaw as a local DateTime.</summary>
		[JsonIgnore]
		public virtual System.DateTime? DateTime
		{
			get { return Utilities.GetDateTimeFromString(DateTimeRaw); }
			set { DateTimeRaw = Utilities.GetStringFromDateTime(value); }
		}
	}
}
