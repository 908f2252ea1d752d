/*
 * Defines the query objects the client sends, plus the document item type used in document pages.
 * Only KadProxySearchQuery is posted as a JSON body. The card, suggest and document-page queries
 * are read field by field into URL parameters by the client. KadDocument can also turn its
 * declarers into SideItem entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace JalveZo.USD2.API.Kad.Proxy
{
	public class JsonIPResponse
	{
		public string ip { get; set; }
	}

	/// <summary>
	/// Empty base that lets ExecutePost accept any query. JsonConvert.SerializeObject writes the
	/// derived type's properties, because it works from the runtime type.
	/// </summary>
	public class KadProxyQuery
	{
	}

	public class KadProxyCardQuery : KadProxyQuery
	{
		// id={id}&docs={docs}
		public string id { get; set; }

		public bool docs { get; set; } = false;
	}

	public class KadProxySuggestNameQuery : KadProxyQuery
	{
		// name={name}
		public string name { get; set; } = null;
	}

	/// <summary>
	/// Properties are serialized under their C# names, because no naming settings are passed. The
	/// defaults mean an untouched query asks for page 1 with 25 items and no filters.
	/// </summary>
	public class KadProxySearchQuery : KadProxyQuery
	{
		public DateTime? DateFrom { get; set; } = null;

		public DateTime? DateTo { get; set; } = null;

		public List<string> Courts { get; set; } = new List<string>();

		public List<Side> Sides { get; set; } = new List<Side>();

		public List<string> Judges { get; set; } = new List<string>();

		public List<string> CaseNumbers { get; set; } = new List<string>();

		public int Page { get; set; } = 1;

		public int Count { get; set; } = 25;

		public List<string> Cases { get; set; } = new List<string>();

		public bool WithVKSInstances { get; set; } = false;

		public class Side
		{
			public string Name { get; set; }

			/// <summary>
			/// -1 is the default here, and QuerySearch also sets it explicitly.
			/// </summary>
			public int Type { get; set; } = -1;

			public bool ExactMatch { get; set; } = false;
		}
	}

	public class KadProxyInstanceDocumentQuery : KadProxyQuery
	{
		public string id { get; set; }
		public string caseId { get; set; }
		/// <summary>
		/// These have no defaults, so a query built directly without them holds 0. The string
		/// overload of QueryInstanceDocumentPage supplies 30 and 1.
		/// </summary>
		public int perPage { get; set; }
		public int page { get; set; }
	}

	public class KadDocument
	{
		public string Id { get; set; }

		public string CaseId { get; set; }

		public string InstanceId { get; set; }

		public string InstanceLevel { get; set; }

		public string DocumentTypeName { get; set; }

		public string DocumentTypeId { get; set; }

		public List<string> ContentTypes { get; set; }

		public DateTimeOffset? PublishDate { get; set; }

		public string DisplayDate { get; set; }

		public DateTimeOffset? ActualDate { get; set; }

		public List<DocumentJudge> Judges { get; set; }

		/// <summary>
		/// Gives the first judge's Name, or "" when the list is empty.
		/// </summary>
		public string JudgeTxt => Judges.Count > 0 ? Judges.FirstOrDefault().Name : "";

		public List<DocumentDeclarer> Declarers { get; set; }

		public DateTime? HearingDate { get; set; }

		public string HearingPlace { get; set; }

		public string FileName { get; set; }

		public string AdditionalInfo { get; set; }

		public string Comment { get; set; }

		public decimal? ClaimSum { get; set; }

		public decimal? RecoverySum { get; set; }

		public string CourtName { get; set; }

		/// <summary>
		/// Returns an empty list when Declarers is null or empty. Otherwise each declarer becomes
		/// one SideItem with IsPhysical false, DoubleIds left null and Type not copied.
		/// </summary>
		public List<SideItem> DeclarersAsSideItems()
		{
			var sides = new List<SideItem>();

			if (Declarers == null || Declarers.Count == 0)
			{
				return sides;
			}

			foreach (var declarer in Declarers)
			{
				var side = new SideItem
				{
					IsPhysical = false
				};
				if (string.IsNullOrEmpty(declarer.OrganizationId))
				{
					// A missing organization id is replaced with the string form of Guid.Empty, so
					// Id is never null or empty.
					side.Id = Guid.Empty.ToString();
				}
				else
				{
					side.Id = declarer.OrganizationId;
				}
				side.Name = declarer.Organization;
				side.Inn = declarer.Inn;
				side.Address = declarer.Address;
				side.Ogrn = declarer.Ogrn;

				sides.Add(side);
			}

			return sides;
		}

		public class DocumentJudge
		{
			public string Id { get; set; }

			public string Role { get; set; }

			public string Name { get; set; } = null;
		}

		public class DocumentDeclarer
		{
			public string OrganizationId { get; set; }

			public string Organization { get; set; }

			public string Address { get; set; }

			public string Inn { get; set; }

			public string Ogrn { get; set; }

			public int Type { get; set; }
		}
	}

	/// <summary>
	/// Same shape as KadInstanceDocuments.PagedResult but without constructors. When the reply
	/// omits Result, it stays null and Items can be null.
	/// </summary>
	public class InstanceDocuments
	{
		public PagedResult Result { get; set; }

		public class PagedResult
		{
			public int Page { get; set; }

			public int PageSize { get; set; }

			public int TotalCount { get; set; }

			public int PagesCount { get; set; }

			public List<KadDocument> Items { get; set; }
		}
	}
}
