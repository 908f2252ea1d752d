using System;

namespace OrganizationsSummary
{
    /// <summary>
    /// The counts and sums of one organisation (or of the total line) for the report period, as
    /// SummaryReportService reads them from the database; the grid rows and the Excel workbook are
    /// both made from these. A sum is null when nothing was counted.
    /// </summary>
    public class SummaryReportFigures
    {
        public String Name { get; set; }

        public int GotInWorkCount { get; set; }
        public decimal? GotInWorkSum { get; set; }

        public int PassedToCourtsCount { get; set; }
        public decimal? PassedToCourtsSum { get; set; }

        public int RecoveredCount { get; set; }
        public decimal? RecoveredSum { get; set; }

        public int ExecutoryCount { get; set; }
        public decimal? ExecutorySum { get; set; }

        public int TotalInCourts { get; set; }
        public decimal? TotalSumInCourts { get; set; }
    }
}
