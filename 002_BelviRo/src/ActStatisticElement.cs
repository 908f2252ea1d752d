using TelraDor;
using System;
using System.Collections.Generic;

namespace BelviRo
{
    /// <summary>
    /// Класс со свойством NAME
    /// </summary>
    public class ClassWithNameProperty
    {
        #region Properties
        public string NAME { get; set; }
        #endregion
    }

    /// <summary>
    /// Класс элемента статистики дел
    /// </summary>
    public class ActStatisticElement
    {
        #region Fields
        private T_EXECUTION m_ExecutionElement;
        #endregion

        #region Properties
        public long ActID { get; set; }
        public int Index { get; set; }
        public DateTime? ActDateDocument { get; set; }
        public string ActNumber { get; set; }
        public string Jurisdiction { get; set; }
        public string ClaimantName { get; set; }
        public string RespondentName { get; set; }
        public string MinistryStatus { get; set; }
        public string Disput { get; set; }
        public string ActDemand { get; set; }
        public string ActStatus { get; set; }
        public string FirstInsCourtName { get; set; }
        public string FirstInsResult { get; set; }
        public string AppealResult { get; set; }
        public string CassatResult { get; set; }
        public string WatchSubjResult { get; set; }
        public string WatchSubCourtResult { get; set; }
        public string Execution { get; set; }
        public string MajorExec { get; set; }
        public string Comment { get; set; }
        public DateTime? ClaimDate { get; set; }
        public string CardMemorandumNumber { get; set; }
        public string ExecDoc { get; set; }
        public DateTime? ExecDate { get; set; }
        public DateTime? ExecPoliceLetterDate { get; set; }
        public string ExecPoliceLetterNumber { get; set; }
        public DateTime? ExecProcessResolutionDate { get; set; }
        public string ExecProcessResolutionNumber { get; set; }

        /// <summary>
        /// Setting this copies the execution record's fields into the flat Exec* properties and
        /// builds the Execution summary, so the row can be shown without reaching into the linked
        /// record.
        /// </summary>
        public T_EXECUTION ExecElement
        {
            get { return m_ExecutionElement; }
            set
            {
                m_ExecutionElement = value;
                // A null value only clears the stored record; the Exec* fields and Execution keep
                // whatever they held before.
                if (value != null)
                {
                    ExecDoc = value.DOC;
                    ExecDate = value.DT_NUMBER;
                    ExecPoliceLetterDate = value.PoliceLetterDate;
                    ExecPoliceLetterNumber = value.ExecProcessResolutionNumber;
                    ExecProcessResolutionDate = value.ExecProcessResolutionDate;
                    ExecProcessResolutionNumber = value.ExecProcessResolutionNumber;
                    // With a date the summary is "date: DOC (EXECUTION_INFO)", for example
                    // "01.02.2015: writ (sent)" in a Russian culture; without a date it is just
                    // "writ (sent)". Null DOC or EXECUTION_INFO become empty text.
                    Execution = value.DT_NUMBER.HasValue ? value.DT_NUMBER.Value.ToShortDateString() + ": " + value.DOC + " (" + value.EXECUTION_INFO + ")" : value.DOC + " (" + value.EXECUTION_INFO + ")";
                }
            }
        }

        public List<PropertyElement.Value> PropertyValues { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Shows the row as "№ 5 дата: &lt;date&gt;". A null ActDateDocument leaves the date part
        /// empty.
        /// </summary>
        public override string ToString()
        {
            return string.Format("№ {0} дата: {1}", Index.ToString(), ActDateDocument);
        }
        #endregion
        #region Nested classes
        public class ExecutionElement
        {
            public string ExecDoc { get; set; }
            public DateTime? ExecDate { get; set; }
            public DateTime? ExecPoliceLetterDate { get; set; }
            public string ExecPoliceLetterNumber { get; set; }
            public DateTime? ExecProcessResolutionDate { get; set; }
            public string ExecProcessResolutionNumber { get; set; }
            public string ExecInfo { get; set; }
        }
        #endregion
    }
}
