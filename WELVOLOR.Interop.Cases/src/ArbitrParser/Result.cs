/*
 * Plain data classes that ArbitrParser.GetFullInfo fills from the relay's full case card. Result
 * holds the card's fields, SidesInfo groups the parties by role, and each SideItems lists Item
 * records copied field by field from the relay's SideItem. No logic runs here.
 */
using System;
using System.Collections.Generic;
using JalveZo.USD2.API.Kad.Proxy;

namespace WELVOLOR.Interop.Cases.ArbitrParser
{
    /// <summary>
    /// A case's full card, as ResultCase.GetFullInfo loads it.
    /// </summary>
    public class Result
    {
        public string Number { get; set; }
        public DateTimeOffset RegistrationDate { get; set; }
        public decimal ClaimSum { get; set; }
        public string CaseTypeId { get; set; }
        public string CaseType { get; set; }
        public string CaseCategoryId { get; set; }
        public string CaseCategory { get; set; }
        public bool IsSimpleJustice { get; set; }
        /// <summary>
        /// Null when the card had no sides; otherwise each group in SidesInfo is null when the card
        /// lacked that group.
        /// </summary>
        public SidesInfo Sides { get; set; }
        /// <summary>
        /// Courts with their judges.
        /// </summary>
        public List<Judge> Judges { get; set; }
        /// <summary>
        /// Assigned straight from the card as the relay's own type, as Judges is.
        /// </summary>
        public List<Instance> Instances { get; set; }
    }

    public class SidesInfo
    {
        public SideItems Plaintiffs { get; set; }
        public SideItems Defendants { get; set; }
        public SideItems Third { get; set; }
        public SideItems Others { get; set; }
    }

    public class SideItems
    {
        public List<Item> Items { get; set; }
    }

    /// <summary>
    /// A party of the case.
    /// </summary>
    public class Item
    {
        public string Id { get; set; }
        public string Inn { get; set; }
        public string Ogrn { get; set; }
        public string Address { get; set; }
        public string Name { get; set; }
        public bool IsPhysical { get; set; }
    }
}
