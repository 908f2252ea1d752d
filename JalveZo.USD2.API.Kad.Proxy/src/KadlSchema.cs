/*
 * Defines the case-card model that QueryCard and QueryFullCard return as Usd1CaseInfo. The
 * constructors create nested objects and lists in advance. A JSON section that is absent therefore
 * leaves an empty container, but a section sent as null overwrites it. SideItem entries are shared
 * by the four side groups and by KadDocument.DeclarersAsSideItems.
 */
using System;
using System.Collections.Generic;

namespace JalveZo.USD2.API.Kad.Proxy
{
	public class SideItem
	{
		/// <summary>
		/// Newtonsoft.Json writes to private members that carry JsonProperty, so "OrganizationId"
		/// in the JSON fills Id and "Organization" fills Name. These members have no getters, so
		/// they are never written out on serialization. If both a name and its alias appear in the
		/// JSON, the one read last wins.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("OrganizationId")]
		private string OrganizationId { set { Id = value; } }
		[Newtonsoft.Json.JsonProperty("Organization")]
		private string Organization { set { Name = value; } }

		public string Id { get; set; }
		public List<object> DoubleIds { get; set; }
		public string Name { get; set; }
		public string Address { get; set; }
		public string Inn { get; set; }
		public string Ogrn { get; set; }
		public bool IsPhysical { get; set; }
	}
	public class Plaintiffs
	{
		public List<SideItem> Items { get; set; }

		public Plaintiffs()
		{
			Items = new List<SideItem>();
		}
	}
	public class Defendants
	{
		public List<SideItem> Items { get; set; }

		public Defendants()
		{
			Items = new List<SideItem>();
		}
	}
	public class Third
	{
		public List<SideItem> Items { get; set; }

		public Third()
		{
			Items = new List<SideItem>();
		}
	}
	public class Others
	{
		public List<SideItem> Items { get; set; }

		public Others()
		{
			Items = new List<SideItem>();
		}
	}
	/// <summary>
	/// Splits the case parties into four groups, each created empty by the constructor.
	/// </summary>
	public class SidesInfo
	{
		public Plaintiffs Plaintiffs { get; set; }
		public Defendants Defendants { get; set; }
		public Third Third { get; set; }
		public Others Others { get; set; }

		public SidesInfo()
		{
			Plaintiffs = new Plaintiffs();
			Defendants = new Defendants();
			Third = new Third();
			Others = new Others();
		}
	}

	public class Judge2
	{
		public string Id { get; set; }

		public string Name { get; set; }
	}

	/// <summary>
	/// Groups a court (Tag, Name, CourtUrl) with the judges listed for it in Judges.
	/// </summary>
	public class Judge
	{
		public string Tag { get; set; }
		public string Name { get; set; }
		public List<Judge2> Judges { get; set; }
		public string CourtUrl { get; set; }

		public Judge()
		{
			Judges = new List<Judge2>();
		}
	}

	public class Declarer
	{

	}

	public class StartDocInfo
	{

	}

	public class FinalDocument
	{
		public string DecisionType { get; set; }
		public string DecisionTypeName { get; set; }
	}

	/// <summary>
	/// The constructor creates an empty FinalDocument and an empty Documents list. ClaimSum is not
	/// nullable and reads 0 when the reply omits it.
	/// </summary>
	public class Instance
	{
		public string Id { get; set; }
		public string InstanceOriginalNumber { get; set; }
		public int InstanceLevel { get; set; }
		public string CourtName { get; set; }
		public string CourtTag { get; set; }
		public string CourtUrl { get; set; }
		public DateTimeOffset? StartDate { get; set; }
		public DateTimeOffset? SuspendUntil { get; set; }
		public decimal ClaimSum { get; set; }
		public DateTimeOffset? SessionBreak { get; set; }
		public DateTimeOffset? SessionEnd { get; set; }
		public DateTimeOffset? SessionStart { get; set; }
		public FinalDocument FinalDocument { get; set; }
		public List<KadDocument> Documents { get; set; }

		public Instance()
		{
			FinalDocument = new FinalDocument();
			Documents = new List<KadDocument>();
		}
	}

	public class CaseInfo
	{
		public string Id { get; set; }
		public string Number { get; set; }
		public decimal ClaimSum { get; set; }
		public string CaseCategoryId { get; set; }
		public string CaseCategory { get; set; }
		public string CaseTypeId { get; set; }
		public string CaseType { get; set; }
		public string CaseTypeCode { get; set; }
		public string CaseTypeMCode { get; set; }
		/// <summary>
		/// Not nullable, so a missing date leaves default(DateTimeOffset).
		/// </summary>
		public DateTimeOffset RegistrationDate { get; set; }
		public SidesInfo Sides { get; set; }
		public List<Judge> Judges { get; set; }
		public List<Instance> Instances { get; set; }
		public bool IsSimpleJustice { get; set; }

		public CaseInfo()
		{
			Judges = new List<Judge>();
			Instances = new List<Instance>();
			Sides = new SidesInfo();
		}
	}

	/// <summary>
	/// Result is created in the constructor, so a reply without Result still gives an empty
	/// CaseInfo with empty sides, judges and instances.
	/// </summary>
	public class Usd1CaseInfo
	{
		public bool Success { get; set; }
		public CaseInfo Result { get; set; }

		public Usd1CaseInfo()
		{
			Result = new CaseInfo();
		}
	};
}
