using System.Linq;
using BelleLor;
using TelraDor;

namespace BelviRo.Services
{
    /// <summary>
    /// Counts, for the search box of the main window, the records of each kind that match a text:
    /// cases and the executories of cases by case number, inspections by prescription number or
    /// subject, claims by number, criminal cases by name or number, persons by name.
    /// </summary>
    public class GlobalSearchService
    {
        private static readonly GlobalSearchService _Default = new GlobalSearchService();

        public static GlobalSearchService Default
        {
            get { return _Default; }
        }

        public class SearchResult
        {
            public int CasesCount { get; set; }
            public int ExecutoriesCount { get; set; }
            public int InspectionsCount { get; set; }
            public int ClaimsCount { get; set; }
            public int CriminalsCount { get; set; }
            public int ActPersonsCount { get; set; }
        }

        /// <summary>
        /// An empty text finds nothing.
        /// </summary>
        public SearchResult Search(string text)
        {
            var result = new SearchResult();
            if (string.IsNullOrWhiteSpace(text))
                return result;

            text = text.Trim();
            using (var dc = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
            {
                result.CasesCount = dc.T_ACTs.Count(x => x.NUMBER.Contains(text));
                result.ExecutoriesCount = dc.T_CASE_EXECUTORies.Count(x => !x.IsRemoved && x.T_ACT.NUMBER.Contains(text));
                result.InspectionsCount = dc.T_CASE_INSPECTIONs.Count(x => !x.IsRemoved && (x.PrescriptionNumber.Contains(text) || x.SubjectDescription.Contains(text)));
                result.ClaimsCount = dc.T_CLAIMs.Count(x => x.ClaimNumber.Contains(text));
                result.CriminalsCount = dc.T_CRIME_CASEs.Count(x => x.IsRemoved != true && (x.MainTab_ActName.Contains(text)
                    || x.ProceedingTab_Number.Contains(text) || x.EnforcementTab_Number.Contains(text) || x.HearingTab_Number.Contains(text)));
                result.ActPersonsCount = dc.T_ACT_PERSONs.Count(x => !x.IsRemoved && (x.SHORT_NAME.Contains(text) || x.LONG_NAME.Contains(text)
                    || x.Surname.Contains(text)));
            }
            return result;
        }
    }
}
