/*
 * Holds one act's data as plain settable properties (act number, judge surname, parties, court
 * type, participant name, date range, a parsed ResultCase and judge data), with no logic or checks
 * of its own.
 */
using System;

using WELVOLOR.Interop.Cases;
using WELVOLOR.Interop.Nalog;
using WELVOLOR.Interop.Cases.ArbitrParser.JsonResultCases;

namespace JudKadActSynchronisation
{
    public class ActInfo
    {
        public string ActNumber { get; set; }
        public string JudgeSurname { get; set; }
        public string Plaintiff { get; set; }
        public string Defedant { get; set; }

        public WELVOLOR.Interop.Cases.ArbitrParser.Settings__JudgeType SelectedCourt { get; set; }
        public string CaseParticipanceName { get; set; }
        /// <summary>
        /// Both date bounds are nullable, so either end of the range can be left unset.
        /// </summary>
        public DateTime? DateFrom { get; set; }
        public DateTime? DateTo { get; set; }

        public ResultCase ParsedPreInfo { get; set; }


        // Данные судей
        public JudgeModel JudgeModel { get; set; }
    }
}
