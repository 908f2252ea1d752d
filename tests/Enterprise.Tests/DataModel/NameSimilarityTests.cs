using WELVOLOR.Core;
using Xunit;
using static WELVOLOR.Core.StringExtensions;

namespace Enterprise.Tests.DataModel
{
	/// <summary>
	/// The name comparison T_ACT_PERSON uses to list likely twins of a participant: organisations
	/// by their names ignoring word order, individuals part by part. A pair counts as twins on a
	/// strong similarity or a complete match.
	/// </summary>
	public class NameSimilarityTests
	{
		static bool AreTwins(SimilarityResult result)
		{
			return result.Similarity == SimilarityResultEnum.STRONG_SIMILARITY || result.Similarity == SimilarityResultEnum.COMPLETE_MATCH;
		}

		[Fact]
		public void OrganisationNamesMatchWhateverTheQuotesCaseAndWordOrder()
		{
			var result = "ООО  «Ромашка»".GetSimilarity("ромашка, ООО", true);

			Assert.Equal(SimilarityResultEnum.COMPLETE_MATCH, result.Similarity);
		}

		[Theory]
		[InlineData("Семёнов", "Семенов", SimilarityResultEnum.COMPLETE_MATCH)]
		[InlineData("Андреи", "Андрей", SimilarityResultEnum.COMPLETE_MATCH)]
		[InlineData("Константинов", "Констатинов", SimilarityResultEnum.STRONG_SIMILARITY)]
		[InlineData("Иванов", "Иваненко", SimilarityResultEnum.WEAK_SIMILARITY)]
		[InlineData("Иванов", "Сидоров", SimilarityResultEnum.NO_SIMILARITY)]
		public void PartsOfAPersonsNameAreGradedByTheirEditDistance(string name, string other, SimilarityResultEnum expected)
		{
			Assert.Equal(expected, name.GetSimilarity(other, false).Similarity);
		}

		[Fact]
		public void OrganisationsWithoutALongNameAreNoTwinsOfEachOther()
		{
			// T_ACT_PERSON compares the long names too; an empty long name on both sides must not
			// make every such organisation a twin of every other.
			Assert.False(AreTwins("".GetSimilarity("", true)));
			Assert.False(AreTwins(((string)null).GetSimilarity("ООО Ромашка", true)));
			Assert.False(AreTwins("Иван".GetSimilarity(null, false)));
		}

		[Fact]
		public void DefaultCleanUpEqualsTheCourtDictionarysSqlCleanUp()
		{
			// Dictionary_Court compares the entered title with the stored titles stripped in SQL
			// of . , ; : ' ! & ? # @ / \ " | { } ( ) % ^ * - _ + = [ ] ~ $ ` < > and of doubled spaces.
			Assert.Equal("Арбитражный суд г Москвы 9 ААС", "  Арбитражный суд (г. Москвы) - \"9 ААС\"! ".RemoveSpecialChars());
			Assert.Equal("ООО Ромашка ", "ООО«Ромашка»".RemoveSpecialChars(true, true, " ", false));
		}
	}
}
