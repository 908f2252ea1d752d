/*
 * Checks CriminalRepository.InList, which filters an IQueryable of crime cases by list mode, on
 * six cases that cover null, false and true flags. Case builds a case from its three nullable
 * flags, and Ids projects and sorts the ids so the comparison ignores query order.
 */
using System.Collections.Generic;
using System.Linq;
using BelviRo.Criminal.Services;
using TelraDor;
using Xunit;
using CriminalListMode = BelviRo.Criminal.ViewModels.CriminalListViewModel.CriminalListMode;

namespace Enterprise.Tests.BelviRo.Criminal
{
	public class CriminalListModeTests
	{
		private static T_CRIME_CASE Case(long id, bool? removed, bool? archived, bool? purged)
		{
			return new T_CRIME_CASE { Id = id, IsRemoved = removed, IsArchived = archived, IsPurged = purged };
		}

		private static long[] Ids(IQueryable<T_CRIME_CASE> cases)
		{
			return cases.Select(x => x.Id).OrderBy(x => x).ToArray();
		}

		[Fact]
		public void EachCaseShowsOnlyInTheListOfItsState()
		{
			var cases = new List<T_CRIME_CASE>
			{
				Case(1, null, null, null),    // new: the flags were never set
				Case(2, false, false, false), // returned to active
				Case(3, null, true, null),    // archived
				Case(4, true, null, null),    // deleted from the active list
				Case(5, true, true, null),    // deleted from the archive
				Case(6, true, null, true),    // purged from the removed list
			}.AsQueryable();

			// Null flags count as not removed and not archived. A removed case shows in the
			// removed list whether or not it was archived, and a purged one shows in no list.
			Assert.Equal(new long[] { 1, 2 }, Ids(CriminalRepository.InList(cases, CriminalListMode.Active)));
			Assert.Equal(new long[] { 3 }, Ids(CriminalRepository.InList(cases, CriminalListMode.Archived)));
			Assert.Equal(new long[] { 4, 5 }, Ids(CriminalRepository.InList(cases, CriminalListMode.Removed)));
		}
	}
}
