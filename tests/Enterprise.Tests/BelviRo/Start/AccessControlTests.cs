/*
 * Checks the static rights cache: UpdateCache takes the granted right codes, the administrator
 * flag and a PropertyAccessViewModel, and HasRight and HasAnyRight answer from what it holds. The
 * cache and its CacheUpdated event are shared by the whole process. So each test sets its own
 * rights first and removes its handler again.
 */
using System;
using System.Linq;
using global::BelviRo;
using global::BelviRo.ViewModels;
using Xunit;
using Right = global::BelviRo.AccessControl.Right;

namespace Enterprise.Tests.BelviRo.Start
{
	/// <summary>
	/// The rights checks over the rights read for the logged-in user.
	/// </summary>
	public class AccessControlTests
	{
		[Fact]
		public void ChecksAnswerFromTheRightsRead()
		{
			AccessControl.UpdateCache(new long[] { (long)Right.ViewPayments, (long)Right.AddRemoveEditOwnCases, 999 }, false, new PropertyAccessViewModel());

			Assert.True(AccessControl.HasRight(Right.ViewPayments));
			Assert.False(AccessControl.HasRight(Right.AddRemoveEditPayments, false));
			Assert.True(AccessControl.HasAnyRight(Right.AddRemoveEditPayments, Right.AddRemoveEditOwnCases));
			Assert.False(AccessControl.HasAnyRight(Right.AddRemoveEditPayments, Right.ViewCases));
			// With no rights asked for, HasAnyRight answers false.
			Assert.False(AccessControl.HasAnyRight());

			// The administrator holds every right, bound or not.
			AccessControl.UpdateCache(new long[0], true, new PropertyAccessViewModel());
			Assert.True(Enum.GetValues(typeof(Right)).Cast<Right>().All(x => AccessControl.HasRight(x)));
		}

		[Fact]
		public void CacheUpdatedIsRaisedOnlyWhenTheRightsChange()
		{
			AccessControl.UpdateCache(new long[] { (long)Right.ViewCases }, false, new PropertyAccessViewModel());
			int raised = 0;
			Action handler = () => raised++;
			AccessControl.CacheUpdated += handler;
			try
			{
				// ViewCases listed twice gives the same set as before, so no event is raised.
				AccessControl.UpdateCache(new long[] { (long)Right.ViewCases, (long)Right.ViewCases }, false, new PropertyAccessViewModel());
				Assert.Equal(0, raised);
				// Adding ViewAndModifyCases changes the set and raises the event once.
				AccessControl.UpdateCache(new long[] { (long)Right.ViewCases, (long)Right.ViewAndModifyCases }, false, new PropertyAccessViewModel());
				Assert.Equal(1, raised);
			}
			finally
			{
				AccessControl.CacheUpdated -= handler;
			}
		}
	}
}
