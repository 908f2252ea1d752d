// Stand-in for Google.Apis.Calendar.v3.Data.CalendarList and CalendarListEntry: only the members BelviRo reads.
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Google.Apis.Calendar.v3.Data
{
	/// <summary>The user's calendar list.</summary>
	public class CalendarList
	{
		[JsonProperty("items")]
		public virtual IList<CalendarListEntry> Items { get; set; }
	}

	/// <summary>One calendar on the user's list.</summary>
	public class CalendarListEntry
	{
		[JsonProperty("id")]
		public virtual string Id { get; set; }

		[JsonProperty("summary")]
		public virtual string Summary { get; set; }

		/// <summary>The calendar's colour, "#0088aa".</summary>
		[JsonProperty("backgroundColor")]
		public virtual string BackgroundColor { get; set; }
	}
}
