/*
 * Flattens the rows of the act statistic query into one ActStatisticElement per case, holding
 * display strings for the parties, court results and execution. FromStatisticRows groups the rows
 * by case and fills each element from the group's first row and the supplied number map. It then
 * assigns ExecElement, whose setter copies the execution fields and composes the Execution text.
 * JoinPersons builds the claimant and respondent columns, and ClassWithNameProperty only holds a
 * single NAME string.
 */
using TelraDor;
using System;
using System.Collections.Generic;
using System.Linq;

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
        /// <summary>
        /// Backing field for ExecElement, written only through its setter, so for non-null values
        /// the Exec* copies stay in step with it.
        /// </summary>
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

        public T_EXECUTION ExecElement
        {
            get { return m_ExecutionElement; }
            // Assigning null clears only this backing field: ExecDoc, ExecDate, the police letter
            // and resolution fields and Execution keep their previous values.
            set
            {
                m_ExecutionElement = value;
                if (value != null)
                {
                    ExecDoc = value.DOC;
                    ExecDate = value.DT_NUMBER;
                    ExecPoliceLetterDate = value.PoliceLetterDate;
                    ExecPoliceLetterNumber = value.PoliceLetterNumber;
                    ExecProcessResolutionDate = value.ExecProcessResolutionDate;
                    ExecProcessResolutionNumber = value.ExecProcessResolutionNumber;
                    // With a date, the text is the short date, a colon and a space, then DOC and
                    // EXECUTION_INFO in parentheses; without a date it starts directly with DOC. A
                    // null DOC or EXECUTION_INFO concatenates as empty text, so with no date and
                    // both null the result is " ()".
                    Execution = value.DT_NUMBER.HasValue ? value.DT_NUMBER.Value.ToShortDateString() + ": " + value.DOC + " (" + value.EXECUTION_INFO + ")" : value.DOC + " (" + value.EXECUTION_INFO + ")";
                }
            }
        }

        /// <summary>
        /// FromStatisticRows never sets this, so elements built there have it null.
        /// </summary>
        public List<PropertyElement.Value> PropertyValues { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Builds one row per case from the rows of PR_GET_ACT_STATISTIC, which repeat a case for
        /// each of its participants and court sessions. Cases keep the order of their first row
        /// and are numbered from 1; claimants and respondents are the distinct short names of the
        /// participants of those types, joined with ", ". The execution columns come from the
        /// first row that has an execution document or date.
        /// </summary>
        public static List<ActStatisticElement> FromStatisticRows(IEnumerable<PR_GET_ACT_STATISTICResult> rows, IDictionary<long, string> actNumbers)
        {
            var result = new List<ActStatisticElement>();
            // GroupBy returns groups in the order their keys first appear, which fixes the case
            // order and numbering; it reads all rows before returning the first group.
            foreach (var act in rows.GroupBy(x => x.ActID))
            {
                // A group is never empty, so First cannot throw; every single-valued column is
                // read from this row only, and values in later rows of the same case are ignored.
                var first = act.First();
                string number;
                // A case missing from actNumbers leaves number null, so ActNumber becomes null
                // instead of raising an error.
                actNumbers.TryGetValue(act.Key, out number);
                // Index is the count already added plus one, so the third case gets 3. MajorExec
                // is empty text, not null, when the surname is null or empty; otherwise the three
                // name parts are shortened.
                var element = new ActStatisticElement
                {
                    ActID = act.Key,
                    Index = result.Count + 1,
                    ActNumber = number,
                    ActDateDocument = first.ActDateDocument,
                    Jurisdiction = first.Jurisdiction,
                    ClaimantName = JoinPersons(act, PersonType.Claimant),
                    RespondentName = JoinPersons(act, PersonType.Defendant),
                    MinistryStatus = first.MinistryStatus,
                    Disput = first.Disput,
                    ActDemand = first.ActDemand,
                    ActStatus = first.ActStatus,
                    FirstInsCourtName = first.FirstInsCourtName,
                    FirstInsResult = first.FIRes,
                    AppealResult = first.APRes,
                    CassatResult = first.CARes,
                    WatchSubjResult = first.WSRes,
                    WatchSubCourtResult = first.WRFRes,
                    MajorExec = string.IsNullOrEmpty(first.MajExecSurName) ? string.Empty : VeltatecDataContext.GetPersonShortName(first.MajExecSurName, first.MajExecName, first.MajExecPatr),
                    ClaimDate = first.ClaimDate,
                    CardMemorandumNumber = first.ClaimCardMemorandumNumber
                };
                // A row qualifies only with a document or a date, so a row with just ExecInfo is
                // skipped. If no row qualifies, ExecElement, the Exec* columns and Execution stay
                // null.
                var exec = act.FirstOrDefault(x => x.ExecDoc != null || x.ExecDate != null);
                if (exec != null)
                    element.ExecElement = new T_EXECUTION
                    {
                        DOC = exec.ExecDoc,
                        DT_NUMBER = exec.ExecDate,
                        EXECUTION_INFO = exec.ExecInfo,
                        PoliceLetterDate = exec.ExecPoliceLetterDate,
                        PoliceLetterNumber = exec.ExecPoliceLetterNumber,
                        ExecProcessResolutionDate = exec.ExecProcessResolutionDate,
                        ExecProcessResolutionNumber = exec.ExecProcessResolutionNumber
                    };
                result.Add(element);
            }
            return result;
        }

        /// <summary>
        /// Compares PersType with the enum cast to long and skips empty names; Distinct keeps first
        /// occurrences in order, so A, B, A gives "A, B". No matching row yields an empty string,
        /// not null.
        /// </summary>
        private static string JoinPersons(IEnumerable<PR_GET_ACT_STATISTICResult> rows, PersonType type)
        {
            return string.Join(", ", rows.Where(x => x.PersType == (long)type && !string.IsNullOrEmpty(x.PersShortName)).Select(x => x.PersShortName).Distinct());
        }

        /// <summary>
        /// A null ActDateDocument formats as empty text after "дата: ".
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
