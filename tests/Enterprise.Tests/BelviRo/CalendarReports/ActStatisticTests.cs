/*
 * Checks ActStatisticElement.FromStatisticRows. Rows are grouped by ActID in the order each case
 * first appears, and the groups are numbered from 1. Each group takes its case number from the
 * dictionary. Participants are sorted by PersType, with 1 as claimant and 2 as respondent; each
 * name is listed once and the names are joined with ", ". Execution data comes from the row of the
 * case that carries it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BelviRo;
using TelraDor;
using Xunit;

namespace Enterprise.Tests.BelviRo.CalendarReports
{
	/// <summary>
	/// The case statistics turn the rows of PR_GET_ACT_STATISTIC, which repeat a case for each
	/// participant and session, into one numbered row per case.
	/// </summary>
	public class ActStatisticTests
	{
		/// <summary>
		/// The demand text is derived from the case id, so ActDemand shows which case's rows
		/// produced the element.
		/// </summary>
		static PR_GET_ACT_STATISTICResult Row(long actId, long personType, string person)
		{
			return new PR_GET_ACT_STATISTICResult { ActID = actId, PersType = personType, PersShortName = person, ActDemand = "Взыскание " + actId };
		}

		[Fact]
		public void RowsOfACaseBecomeOneElementWithItsParticipants()
		{
			var rows = new List<PR_GET_ACT_STATISTICResult>
			{
				Row(7, 1, "ООО Ромашка"),
				Row(7, 2, "Минфин"),
				Row(7, 1, "ООО Ромашка"),
				Row(7, 1, "ИП Петров"),
				Row(3, 2, "Минюст"),
			};
			// Only the second row of case 7 has execution data, so the element must find it beyond
			// the first row.
			rows[1].ExecDoc = "Исполнительный лист";
			rows[1].ExecDate = new DateTime(2015, 2, 1);
			rows[1].ExecInfo = "направлен";
			rows[1].ExecPoliceLetterNumber = "П-15";
			rows[1].ExecProcessResolutionNumber = "ИП-99";

			var elements = ActStatisticElement.FromStatisticRows(rows, new Dictionary<long, string> { { 7, "А40-7/2015" }, { 3, "А40-3/2015" } });

			Assert.Equal(new long[] { 7, 3 }, elements.Select(x => x.ActID));
			Assert.Equal(new[] { 1, 2 }, elements.Select(x => x.Index));
			Assert.Equal("А40-7/2015", elements[0].ActNumber);
			// Ромашка appears twice among the rows but only once in the list, and the names keep
			// the order of first appearance.
			Assert.Equal("ООО Ромашка, ИП Петров", elements[0].ClaimantName);
			Assert.Equal("Минфин", elements[0].RespondentName);
			Assert.Equal("Взыскание 7", elements[0].ActDemand);
			Assert.Equal("П-15", elements[0].ExecPoliceLetterNumber);
			Assert.Equal("ИП-99", elements[0].ExecProcessResolutionNumber);
			Assert.Equal(new DateTime(2015, 2, 1).ToShortDateString() + ": Исполнительный лист (направлен)", elements[0].Execution);
			// Case 3 has no claimant row, which gives an empty string, and no execution data,
			// which gives null.
			Assert.Equal("", elements[1].ClaimantName);
			Assert.Null(elements[1].Execution);
		}
	}
}
