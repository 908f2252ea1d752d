// Stand-in for Google.Apis.Calendar.v3.CalendarListResource: only the list request BelviRo calls.
using Google.Apis.Requests;
using Google.Apis.Services;

namespace Google.Apis.Calendar.v3
{
	/// <summary>The "calendarList" collection: the calendars on the user's list.</summary>
	public class CalendarListResource
	{
		private readonly IClientService service;

		public CalendarListResource(IClientService service)
		{
			this.service = service;
		}

		/// <summary>Returns the calendars on the user's calendar list.</summary>
		public virtual ListRequest List()
		{
			return new ListRequest(service);
		}

		/// <summary>GET users/me/calendarList</summary>
		public class ListRequest : ClientServiceRequest<Data.CalendarList>
		{
			public ListRequest(IClientService service) : base(service)
			{
				InitParameters();
			}

			public override string MethodName => "list";
			public override string HttpMethod => "GET";
			public override string RestPath => "users/me/calendarList";
		}
	}
}
