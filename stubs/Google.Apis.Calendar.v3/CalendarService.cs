// Stand-in for Google.Apis.Calendar.v3.CalendarService: only the members BelviRo's Google calendar sync calls.
using System;
using System.Collections.Generic;
using Google.Apis.Services;

namespace Google.Apis.Calendar.v3
{
	/// <summary>
	/// The Calendar API v3 service. Requests go to BaseUri (Initializer.BaseUri when set, else
	/// https://www.googleapis.com/calendar/v3/); batches go to batch/calendar/v3 at the root of
	/// BaseUri's host, as at Google.
	/// </summary>
	public class CalendarService : BaseClientService
	{
		public CalendarService(Initializer initializer) : base(initializer)
		{
			BaseUri = GetEffectiveUri(BaseUriOverride, "https://www.googleapis.com/calendar/v3/");
			BatchUri = new Uri(new Uri(BaseUri), "/" + BatchPath).ToString();
			CalendarList = new CalendarListResource(this);
			Events = new EventsResource(this);
		}

		public static class Scope
		{
			/// <summary>See, edit, share and delete all the calendars of the account.</summary>
			public const string Calendar = "https://www.googleapis.com/auth/calendar";
		}

		public override string Name => "calendar";
		public override string BaseUri { get; }
		public override string BasePath => "calendar/v3/";
		public override string BatchUri { get; }
		public override string BatchPath => "batch/calendar/v3";
		public override IList<string> Features => new string[0];

		public virtual CalendarListResource CalendarList { get; }
		public virtual EventsResource Events { get; }
	}
}
