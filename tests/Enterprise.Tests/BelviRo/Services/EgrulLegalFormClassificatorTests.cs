/*
 * Checks both directions of EgrulLegalFormClassificator's legal-form conversion: the form prefix
 * is swapped, and the rest of the name, quotes included, is kept.
 */
using WELVOLOR.Interop.Nalog;
using Xunit;

namespace Enterprise.Tests.BelviRo.Services
{
	/// <summary>
	/// Short and full legal-form names: the card searches the register by the full name and takes
	/// the short one back from the register's answer.
	/// </summary>
	public class EgrulLegalFormClassificatorTests
	{
		[Theory]
		[InlineData("ООО \"Ромашка\"", "Общество с ограниченной ответственностью \"Ромашка\"")]
		[InlineData("ПАО «Сбербанк»", "Публичное акционерное общество «Сбербанк»")]
		[InlineData("АО Вектор", "Акционерное общество Вектор")]
		[InlineData("ФГУП \"Почта России\"", "Федеральное государственное унитарное предприятие \"Почта России\"")]
		public void ShortFormIsWrittenOutInFullAndBack(string shortName, string fullName)
		{
			Assert.Equal(fullName, EgrulLegalFormClassificator.ShortToFullOrganuzationName(shortName));
			Assert.Equal(shortName, EgrulLegalFormClassificator.FullToShortOrganuzationName(fullName));
		}

		[Fact]
		public void RegisterNamesInCapitalsAreShortenedAndNamesWithoutAFormKept()
		{
			// An upper-case full form is recognised and shortened, with the rest left upper case.
			// An unknown prefix or a personal name comes back unchanged, and null gives null.
			Assert.Equal("ООО \"РОМАШКА\"", EgrulLegalFormClassificator.FullToShortOrganuzationName("ОБЩЕСТВО С ОГРАНИЧЕННОЙ ОТВЕТСТВЕННОСТЬЮ \"РОМАШКА\""));
			Assert.Equal("АОЗТ Ромашка", EgrulLegalFormClassificator.ShortToFullOrganuzationName("АОЗТ Ромашка"));
			Assert.Equal("Иванов Иван Иванович", EgrulLegalFormClassificator.ShortToFullOrganuzationName("Иванов Иван Иванович"));
			Assert.Null(EgrulLegalFormClassificator.ShortToFullOrganuzationName(null));
		}
	}
}
