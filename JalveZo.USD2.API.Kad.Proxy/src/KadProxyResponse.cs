/*
 * Defines the shapes that Newtonsoft.Json fills from proxy replies. Most top-level types carry the
 * same Message, Success and ServerDate envelope plus a Result payload. KadResponse supplies that
 * envelope by inheritance, while KadCaseInfo, KadJudgeSuggestion, KadCourtSuggestion and
 * KadCaseSearch declare the three properties themselves. The client returns KadCaseSearch from the
 * searches, KadJudgeSuggestion and KadCourtSuggestion from the suggest calls, and
 * KadInstanceDocuments from the document-page call. Properties typed object keep whatever JSON
 * value arrives, as a JToken or a primitive.
 */
using System;
using System.Collections.Generic;

namespace JalveZo.USD2.API.Kad.Proxy
{
	/// <summary>
	/// Shared envelope for RadTimetableMonthResponse and KadEventResponse.
	/// </summary>
	public class KadResponse
	{
		public string Message { get; set; }
		public bool Success { get; set; }
		/// <summary>
		/// Nullable, so it stays null when the reply omits it.
		/// </summary>
		public DateTimeOffset? ServerDate { get; set; }

	}
	/// <summary>
	/// The timetable is nested two levels deep: Result.Items holds RadItem entries, and each
	/// RadItem has its own Items list of RadIntrnalItem.
	/// </summary>
	public class RadTimetableMonthResponse : KadResponse
	{
		public RadTimetableMonthResult Result { get; set; }
	}

	public class RadTimetableMonthResult
	{
		public List<RadItem> Items { get; set; }
	}

	public class RadItem
	{
		public List<RadIntrnalItem> Items { get; set; }
	}

	public class RadIntrnalItem
	{
		public Guid Id { get; set; }
		public string CaseNumber { get; set; }
		public Guid CaseId { get; set; }
		public DateTime Date { get; set; }
		/// <summary>
		/// The time is kept as text, apart from the DateTime in Date.
		/// </summary>
		public string Time { get; set; }
		public string Place { get; set; }
		public int InstanceLevel { get; set; }
	}

	public class KadEvent
	{
		public int InstanceLevel { get; set; }

		public DateTimeOffset Date { get; set; }

		public int Type { get; set; }
	}

	public class KadEventResult
	{
		public int Year { get; set; }

		/// <summary>
		/// Typed as IEnumerable, which Newtonsoft.Json fills with a list.
		/// </summary>
		public IEnumerable<KadEvent> Events { get; set; }
	}

	public class KadEventResponse : KadResponse
	{
		public KadEventResult Result { get; set; }
	}

	/// <summary>
	/// The constructor creates an empty page, so a reply without a Result still gives a non-null
	/// Result with no items.
	/// </summary>
	public class KadInstanceDocuments
	{
		public class PagedResult
		{
			public int Page { get; set; }

			public int PageSize { get; set; }

			public int TotalCount { get; set; }

			public int PagesCount { get; set; }

			public List<KadDocument> Items { get; set; }

			/// <summary>
			/// A page built here reads as page 0 of 0 with a total of 0 and an empty Items list
			/// until the JSON overwrites these values.
			/// </summary>
			public PagedResult()
			{
				Items = new List<KadDocument>();
				Page = 0;
				PageSize = 0;
				TotalCount = 0;
				PagesCount = 0;
			}
		}

		public PagedResult Result { get; set; }

		public KadInstanceDocuments()
		{
			this.Result = new PagedResult();
		}
	}

	/// <summary>
	/// Models a case card as Result.CaseInfo, which holds Instances, each with its Court, Judges
	/// and start and final documents, plus Sides.Participants. The nested classes share names with
	/// namespace-level classes such as Instance, Judge and CaseInfo. Inside KadCaseInfo the nested
	/// ones take precedence.
	/// </summary>
	public class KadCaseInfo
	{
		public class Court
		{
			public string Id { get; set; }

			public string Tag { get; set; }

			public string Name { get; set; }

			public string Url { get; set; }

			public bool IsCroc { get; set; }
		}

		public class Judge
		{
			public string Id { get; set; }

			public string Name { get; set; }

			public bool FinalJudges { get; set; }
		}

		/// <summary>
		/// Most fields are typed object, so their runtime type depends on the JSON value received.
		/// </summary>
		public class Declarer
		{
			public string Id { get; set; }

			public string Name { get; set; }

			public object Address { get; set; }

			public object INN { get; set; }

			public object BirthDate { get; set; }

			public object BirthPlace { get; set; }

			public object Snils { get; set; }

			public int SideType { get; set; }

			public object OrganizationForm { get; set; }

			public List<object> SubjectCategories { get; set; }

			public bool ContainsBflResolution { get; set; }
		}

		public class StartDocument
		{
			public string Id { get; set; }

			public string DocumentTypeId { get; set; }

			public string DocumentType { get; set; }

			public string DocumentContentTypeId { get; set; }

			public string DocumentContentType { get; set; }

			public int DocLevel { get; set; }

			public DateTime DocumentDate { get; set; }

			public string CaseId { get; set; }

			public string InstanceId { get; set; }

			public int IsKodeks { get; set; }

			public List<Declarer> Declarers { get; set; }

			public string FileName { get; set; }
		}

		public class FinalDocument
		{
			public string Id { get; set; }

			public bool IsDeleted { get; set; }

			public string DocumentTypeId { get; set; }

			public bool IsCroc { get; set; }

			public List<string> ContentTypes { get; set; }

			public List<string> ContentTypesStr { get; set; }

			public string FileName { get; set; }

			public DateTime DocumentDate { get; set; }

			public DateTime PublishDate { get; set; }

			public string DecisionTypeName { get; set; }

			public bool CanBeDownloaded { get; set; }

			public bool HasFile { get; set; }

			public List<object> SignatureInfo { get; set; }

			public string OriginalActFileName { get; set; }

			public string DocumentDateString { get; set; }
		}

		public class Instance
		{
			public string Id { get; set; }

			public string InstanceNumber { get; set; }

			public int InstanceLevel { get; set; }

			/// <summary>
			/// Parsed as a decimal, so fractional weights are kept exactly as sent.
			/// </summary>
			public decimal InstanceWeight { get; set; }

			public Court Court { get; set; }

			public List<Judge> Judges { get; set; }

			public StartDocument StartDocument { get; set; }

			public FinalDocument FinalDocument { get; set; }

			public bool IsFinished { get; set; }

			public string SessionStateString { get; set; }

			/// <summary>
			/// Typed object, so any JSON shape is accepted.
			/// </summary>
			public object NextInstanceEvent { get; set; }

			public DateTime RegistrationDate { get; set; }

			public List<object> LiveVideos { get; set; }

			public int ActionWithVideo { get; set; }

			public int SessionState { get; set; }
		}

		public class Participant
		{
			public string Id { get; set; }

			public string Name { get; set; }

			public string Address { get; set; }

			public string INN { get; set; }

			public object BirthDate { get; set; }

			public string BirthPlace { get; set; }

			public string Snils { get; set; }

			public int SideType { get; set; }

			public string OrganizationForm { get; set; }

			public List<object> SubjectCategories { get; set; }

			public bool ContainsBflResolution { get; set; }
		}

		public class Sides
		{
			public List<Participant> Participants { get; set; }

			public bool IsUserSupervisor { get; set; }

			public string CaseId { get; set; }
		}

		public class CaseInfo
		{
			public string Id { get; set; }

			public string CaseNumber { get; set; }

			public int SidesCount { get; set; }

			public DateTime RegistrationDate { get; set; }

			public bool IsSimpleJustice { get; set; }

			public string SimpleJusticeCode { get; set; }

			public List<Instance> Instances { get; set; }

			public Sides Sides { get; set; }

			public string CaseTypeMCode { get; set; }

			public string CaseType { get; set; }

			public string CaseTypeCode { get; set; }

			public string CaseCategoryDispute { get; set; }

			public string CaseState { get; set; }

			public string SinceStart { get; set; }

			public object SubscriptionId { get; set; }
		}

		/// <summary>
		/// Holds only Tag. Info keeps these entries in Courts, alongside the plain CourtTags string
		/// list.
		/// </summary>
		public class Court2
		{
			public string Tag { get; set; }
		}

		public class Info
		{
			public CaseInfo CaseInfo { get; set; }

			public object AdminInfo { get; set; }

			public bool CanDownloadArchives { get; set; }

			public bool SjDocsAvailable { get; set; }

			public bool IsSupervisor { get; set; }

			public object DocTypes { get; set; }

			public string CaseTypeCode { get; set; }

			public List<Court2> Courts { get; set; }

			public List<string> CourtTags { get; set; }

			public bool IsNeedMobileVer { get; set; }
		}

		/// <summary>
		/// The envelope is declared here directly rather than inherited, using the same property
		/// names as KadResponse.
		/// </summary>
		public Info Result { get; set; }

		public string Message { get; set; }

		public bool Success { get; set; }

		public DateTimeOffset? ServerDate { get; set; }
	}

	/// <summary>
	/// Reply type of QueryJudge. Each suggested item names the judge and the court it belongs to.
	/// </summary>
	public class KadJudgeSuggestion
	{
		public class Item
		{
			public string CourtTag { get; set; }
			public string CourtName { get; set; }
			public string Post { get; set; }
			public string Id { get; set; }
			public string Name { get; set; }
		}

		public class SearchResult
		{
			public List<Item> Items { get; set; }
		}

		public SearchResult Result { get; set; }

		public string Message { get; set; }

		public bool Success { get; set; }

		public DateTimeOffset? ServerDate { get; set; }
	}

	/// <summary>
	/// Reply type of QueryCourt. Items carry Name, Name2, FullName, a tag and a numeric Level.
	/// </summary>
	public class KadCourtSuggestion
	{
		public class Item
		{
			public string Name2 { get; set; }
			public string FullName { get; set; }
			public string CourtTag { get; set; }
			public int Level { get; set; }
			public string Id { get; set; }
			public string Name { get; set; }
		}

		public class SearchResult
		{
			public List<Item> Items { get; set; }
		}

		public SearchResult Result { get; set; }

		public string Message { get; set; }

		public bool Success { get; set; }

		public DateTimeOffset? ServerDate { get; set; }
	}

	/// <summary>
	/// Reply type of every QuerySearch overload: one page of matching cases together with its
	/// paging counts.
	/// </summary>
	public class KadCaseSearch
	{
		public class CaseParticipant
		{
			public string Name { get; set; }

			public string Address { get; set; }

			public int Type { get; set; }

			public int SideType { get; set; }

			public string SubjectCategory { get; set; }

			public string Inn { get; set; }

			public string Ogrn { get; set; }

			public string Okpo { get; set; }

			public bool IsFLBankrupcy { get; set; }

			public bool IsHidePersonalData { get; set; }

			public bool IsPhysical { get; set; }
		}

		public class ResultCase
		{
			public string CaseId { get; set; }

			public string CaseNumber { get; set; }

			public string CourtName { get; set; }

			public string Court { get; set; }

			/// <summary>
			/// Each hit lists its parties as CaseParticipant entries. These are distinct from the
			/// Sides and Participant types in KadCaseInfo.
			/// </summary>
			public List<CaseParticipant> Sides { get; set; }
		}

		/// <summary>
		/// Page, PageSize, TotalCount and PagesCount are taken from the reply as given. Nothing in
		/// this file derives one from another.
		/// </summary>
		public class ResultPage
		{
			public List<ResultCase> Items { get; set; }

			public int PagesCount { get; set; }

			public int Page { get; set; }

			public int PageSize { get; set; }

			public int TotalCount { get; set; }
		}

		public ResultPage Result { get; set; }

		public string Message { get; set; }

		public bool Success { get; set; }

		public DateTimeOffset? ServerDate { get; set; }
	}
}
