using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace BelleLor
{
    /// <summary>
    /// 리스트뷰에 추가로 정의된 확장 메소드
    /// </summary>
    public static class ListViewExtExtensions
    {
        /// <summary>
        /// 해당 위치의 아이템을 리턴합니다.
        /// </summary>
        /// <param name="listView">리스트뷰</param>
        /// <param name="clientRelativePosition">컨트롤의 상대위치</param>
        /// <returns>리스트뷰 아이템</returns>
        public static ListViewItem GetItemAt(this ListView listView, Point clientRelativePosition)
        {
            // The hit is usually a text block or border inside the row, so the search climbs the
            // visual tree up to the ListViewItem that contains it.
            HitTestResult hitTestResult = VisualTreeHelper.HitTest(listView, clientRelativePosition);
            var item = hitTestResult != null ? hitTestResult.VisualHit : null;
            for (; item != null; item = VisualTreeHelper.GetParent(item))
            {
                if (item is ListViewItem)
                    break;
            }

            // Null means the point was outside the list or over something that is not a row, such
            // as a header.
            return item != null ? (ListViewItem)item : null;
        }
    }
}
