using System.Linq;
using BelviRo.Services;
using Xunit;
using ActPerson = BelviRo.Services.ActPersonsTwinsLookupService.ActPerson;

namespace Enterprise.Tests.Dictionaries
{
	/// <summary>
	/// The participant services: the name trigrams the twin search compares, and the choice of the
	/// record a set of twins is merged into.
	/// </summary>
	public class ActPersonTwinsTests
	{
		[Fact]
		public void TrigramsOfANameArePaddedLowerCasedAndWithoutYo()
		{
			var trigrams = new ActPersonsTwinsLookupService().GetTrigrams("Ёлка ЁЛКА").ToList();

			Assert.Equal(new[] { "__е", "_ел", "елк", "лка", "ка_", "а__" }, trigrams);
		}

		[Fact]
		public void TheMergeHistoryDecidesWhichTwinIsKept()
		{
			var service = new ActPersonsMergeService();

			// A twin merged earlier into the record holding the most merged twins proposes that record.
			Assert.Equal(5L, service.GetPrimaryPerson(new[]
			{
				new ActPerson { Id = 1, MergedToPersonId = 5, MergedToThatCount = 3, IsRemoved = true },
				new ActPerson { Id = 2, MergedToThisCount = 1 },
			}));
			// Otherwise the twin that already holds merged records is kept.
			Assert.Equal(2L, service.GetPrimaryPerson(new[]
			{
				new ActPerson { Id = 1 },
				new ActPerson { Id = 2, MergedToThisCount = 2 },
			}));
		}

		[Fact]
		public void WithoutAMergeHistoryALiveGroupMemberThenTheFirstLiveTwinIsKept()
		{
			var service = new ActPersonsMergeService();

			Assert.Equal(2L, service.GetPrimaryPerson(new[]
			{
				new ActPerson { Id = 1 },
				new ActPerson { Id = 2, GroupId = 7 },
				new ActPerson { Id = 3, GroupId = 8, IsRemoved = true },
			}));
			Assert.Equal(2L, service.GetPrimaryPerson(new[]
			{
				new ActPerson { Id = 1, IsRemoved = true, GroupId = 7 },
				new ActPerson { Id = 2 },
				new ActPerson { Id = 3 },
			}));
		}
	}
}
