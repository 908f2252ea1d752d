/*
 * Holds one row of a court-work summary report: a name, five pairs of case count and money sum,
 * and the font style and weight for drawing that row. Each property writes its backing field and
 * then raises a change notification through Caliburn.Micro, so a bound grid refreshes whenever a
 * value is set.
 */
using Caliburn.Micro;
using System;
using System.Windows;

namespace OrganizationsSummary
{
    /// <summary>
    /// Derives from Screen so rows can sit in the Items of a Caliburn conductor; every setter
    /// notifies even when the new value equals the old one.
    /// </summary>
    public class SummaryReportRowViewModel : Screen
    {
        private String _Name;
        public String Name { get { return _Name; } set { _Name = value; NotifyOfPropertyChange(() => Name); } }

        private Int32 _GotInWorkCount;
        public Int32 GotInWorkCount { get { return _GotInWorkCount; } set { _GotInWorkCount = value; NotifyOfPropertyChange(() => GotInWorkCount); } }

        /// <summary>
        /// Sums are nullable decimals, so a row can hold no sum at all, which stays distinct from
        /// zero; counts are plain integers and start at 0.
        /// </summary>
        private decimal? _GotInWorkSum;
        public decimal? GotInWorkSum { get { return _GotInWorkSum; } set { _GotInWorkSum = value; NotifyOfPropertyChange(() => GotInWorkSum); } }

        private int _PassedToCourtsCount;
        public int PassedToCourtsCount { get { return _PassedToCourtsCount; } set { _PassedToCourtsCount = value; NotifyOfPropertyChange(() => PassedToCourtsCount); } }

        private decimal? _PassedToCourtsSum;
        public decimal? PassedToCourtsSum { get { return _PassedToCourtsSum; } set { _PassedToCourtsSum = value; NotifyOfPropertyChange(() => PassedToCourtsSum); } }

        private int _RecoveredCount;
        public int RecoveredCount { get { return _RecoveredCount; } set { _RecoveredCount = value; NotifyOfPropertyChange(() => RecoveredCount); } }

        private decimal? _RecoveredSum;
        public decimal? RecoveredSum { get { return _RecoveredSum; } set { _RecoveredSum = value; NotifyOfPropertyChange(() => RecoveredSum); } }

        private int _ExecutiveCount;
        public int ExecutoryCount { get { return _ExecutiveCount; } set { _ExecutiveCount = value; NotifyOfPropertyChange(() => ExecutoryCount); } }

        private decimal? _ExecutorySum;
        public decimal? ExecutorySum { get { return _ExecutorySum; } set { _ExecutorySum = value; NotifyOfPropertyChange(() => ExecutorySum); } }

        private int _TotalInCourts;
        public int TotalInCourts { get { return _TotalInCourts; } set { _TotalInCourts = value; NotifyOfPropertyChange(() => TotalInCourts); } }

        private decimal? _TotalSumInCourts;
        public decimal? TotalSumInCourts { get { return _TotalSumInCourts; } set { _TotalSumInCourts = value; NotifyOfPropertyChange(() => TotalSumInCourts); } }

        /// <summary>
        /// Font style and weight travel with the row's data, so one row can be drawn differently
        /// from the others without a separate flag.
        /// </summary>
        private FontStyle _FontStyle;
        public FontStyle FontStyle { get { return _FontStyle; } set { _FontStyle = value; NotifyOfPropertyChange(() => FontStyle); } }

        private FontWeight _FontWeight;
        public FontWeight FontWeight { get { return _FontWeight; } set { _FontWeight = value; NotifyOfPropertyChange(() => FontWeight); } }
    }
}
