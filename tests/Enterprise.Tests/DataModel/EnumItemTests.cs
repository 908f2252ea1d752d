using System.Collections.Generic;
using System.Linq;
using WELVOLOR.Core;
using Xunit;

namespace Enterprise.Tests.DataModel
{
	public enum RecordsToShow
	{
		Number10,
		Number20,
		All
	}

	/// <summary>
	/// EnumItem feeds the combo boxes of the report editor and the main window: its text comes
	/// from the resources of the enum's assembly, and a stored choice must select the equal item
	/// of the list.
	/// </summary>
	public class EnumItemTests
	{
		[Fact]
		public void ItemsListEveryMemberWithItsResourceText()
		{
			var items = EnumItem<RecordsToShow>.GetAllItems().ToList();

			Assert.Equal(new List<RecordsToShow> { RecordsToShow.Number10, RecordsToShow.Number20, RecordsToShow.All }, items.Select(x => x.Value).ToList());
			Assert.Equal(new[] { "10 записей", "20 записей", "All" }, items.Select(x => x.ToString()));
		}

		[Fact]
		public void AnItemEqualsTheListItemOfTheSameValue()
		{
			var items = EnumItem<RecordsToShow>.GetAllItems().ToList();
			var stored = new EnumItem<RecordsToShow>(RecordsToShow.Number20);

			Assert.Equal(1, items.IndexOf(stored));
			Assert.Equal(items[1].GetHashCode(), stored.GetHashCode());
			Assert.NotEqual(items[0], stored);
			Assert.False(stored.Equals(null));
		}
	}
}
