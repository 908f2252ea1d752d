// Stand-in for Google.Apis.Calendar.v3.EventsResource: only the get, insert, update and delete requests BelviRo calls.
using Google.Apis.Discovery;
using Google.Apis.Requests;
using Google.Apis.Services;
using Google.Apis.Util;

namespace Google.Apis.Calendar.v3
{
	/// <summary>The "events" collection of a calendar.</summary>
	public class EventsResource
	{
		private readonly IClientService service;

		public EventsResource(IClientService service)
		{
			this.service = service;
		}

		/// <summary>Returns an event.</summary>
		public virtual GetRequest Get(string calendarId, string eventId)
		{
			return new GetRequest(service, calendarId, eventId);
		}

		/// <summary>Creates an event.</summary>
		public virtual InsertRequest Insert(Data.Event body, string calendarId)
		{
			return new InsertRequest(service, body, calendarId);
		}

		/// <summary>Replaces an event.</summary>
		public virtual UpdateRequest Update(Data.Event body, string calendarId, string eventId)
		{
			return new UpdateRequest(service, body, calendarId, eventId);
		}

		/// <summary>Deletes an event.</summary>
		public virtual DeleteRequest Delete(string calendarId, string eventId)
		{
			return new DeleteRequest(service, calendarId, eventId);
		}

		private static Parameter PathParameter(string name)
		{
			return new Parameter { Name = name, IsRequired = true, ParameterType = "path" };
		}

		/// <summary>GET calendars/{calendarId}/events/{eventId}</summary>
		public class GetRequest : ClientServiceRequest<Data.Event>
		{
			public GetRequest(IClientService service, string calendarId, string eventId) : base(service)
			{
				CalendarId = calendarId;
				EventId = eventId;
				InitParameters();
			}

			[RequestParameter("calendarId", RequestParameterType.Path)]
			public virtual string CalendarId { get; private set; }

			[RequestParameter("eventId", RequestParameterType.Path)]
			public virtual string EventId { get; private set; }

			public override string MethodName => "get";
			public override string HttpMethod => "GET";
			public override string RestPath => "calendars/{calendarId}/events/{eventId}";

			/// <summary>
			/// Only the two path parameters are registered, so in this stub a get request can send
			/// no query options. The library's get request also registers optional ones such as
			/// maxAttendees and timeZone.
			/// </summary>
			protected override void InitParameters()
			{
				base.InitParameters();
				RequestParameters.Add("calendarId", PathParameter("calendarId"));
				RequestParameters.Add("eventId", PathParameter("eventId"));
			}
		}

		/// <summary>POST calendars/{calendarId}/events with the event as body.</summary>
		public class InsertRequest : ClientServiceRequest<Data.Event>
		{
			public InsertRequest(IClientService service, Data.Event body, string calendarId) : base(service)
			{
				CalendarId = calendarId;
				Body = body;
				InitParameters();
			}

			[RequestParameter("calendarId", RequestParameterType.Path)]
			public virtual string CalendarId { get; private set; }

			private Data.Event Body { get; set; }

			protected override object GetBody() => Body;

			public override string MethodName => "insert";
			public override string HttpMethod => "POST";
			public override string RestPath => "calendars/{calendarId}/events";

			protected override void InitParameters()
			{
				base.InitParameters();
				RequestParameters.Add("calendarId", PathParameter("calendarId"));
			}
		}

		/// <summary>PUT calendars/{calendarId}/events/{eventId} with the event as body.</summary>
		public class UpdateRequest : ClientServiceRequest<Data.Event>
		{
			public UpdateRequest(IClientService service, Data.Event body, string calendarId, string eventId) : base(service)
			{
				CalendarId = calendarId;
				EventId = eventId;
				Body = body;
				InitParameters();
			}

			[RequestParameter("calendarId", RequestParameterType.Path)]
			public virtual string CalendarId { get; private set; }

			[RequestParameter("eventId", RequestParameterType.Path)]
			public virtual string EventId { get; private set; }

			private Data.Event Body { get; set; }

			protected override object GetBody() => Body;

			public override string MethodName => "update";
			public override string HttpMethod => "PUT";
			public override string RestPath => "calendars/{calendarId}/events/{eventId}";

			/// <summary>
			/// As in the insert and delete requests here, only path parameters are registered. The
			/// library's update and insert requests also take optional query parameters such as
			/// sendUpdates and conferenceDataVersion.
			/// </summary>
			protected override void InitParameters()
			{
				base.InitParameters();
				RequestParameters.Add("calendarId", PathParameter("calendarId"));
				RequestParameters.Add("eventId", PathParameter("eventId"));
			}
		}

		/// <summary>DELETE calendars/{calendarId}/events/{eventId}; the answer has no body.</summary>
		public class DeleteRequest : ClientServiceRequest<string>
		{
			public DeleteRequest(IClientService service, string calendarId, string eventId) : base(service)
			{
				CalendarId = calendarId;
				EventId = eventId;
				InitParameters();
			}

			[RequestParameter("calendarId", RequestParameterType.Path)]
			public virtual string CalendarId { get; private set; }

			[RequestParameter("eventId", RequestParameterType.Path)]
			public virtual string EventId { get; private set; }

			public override string MethodName => "delete";
			public override string HttpMethod => "DELETE";
			public override string RestPath => "calendars/{calendarId}/events/{eventId}";

			protected override void InitParameters()
			{
				base.InitParameters();
				RequestParameters.Add("calendarId", PathParameter("calendarId"));
				RequestParameters.Add("eventId", PathParameter("eventId"));
			}
		}
	}
}
