using System.Collections;
using System.ComponentModel;

namespace BelleLor
{
	/// <summary>
	/// Интерфейс компаратора для элементов списка WELVOLORListViewExt
	/// </summary>
	public interface IListViewExtComparer : IComparer
	{
		/// <summary>
		/// Null means no sort direction is set.
		/// </summary>
		ListSortDirection? Direction { get; set; }
	}
}
