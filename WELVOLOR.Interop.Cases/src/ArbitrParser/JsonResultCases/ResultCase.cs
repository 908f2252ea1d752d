using System.Collections.Generic;
using JalveZo.USD2.API.Kad.Proxy;

namespace WELVOLOR.Interop.Cases.ArbitrParser.JsonResultCases
{
    /// <summary>
    /// One case found by ArbitrParser.Search.
    /// </summary>
    public class ResultCase
    {
        public string CaseId { get; set; }
        public string CaseNumber { get; set; }
        public string CourtName { get; set; }
        public string Court { get; set; }
        /// <summary>
        /// SideType tells plaintiffs (ArbitrParser.PlaintiffSide) from defendants (DefendantSide).
        /// </summary>
        public List<KadCaseSearch.CaseParticipant> Sides { get; set; }

        /// <summary>
        /// Loads the case's full card through the relay.
        /// </summary>
        public Result GetFullInfo()
        {
            return ArbitrParser.GetFullInfo(CaseId);
        }
    }
}
