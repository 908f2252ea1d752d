/*
 * Orders filter elements for display. An FET_EMPTY element goes before an FET_NOT_EMPTY one, and
 * an element of any other type precedes an FET_NOT element. Two FET_NOT elements are ordered by
 * ElementName.
 */
using System.Collections;
using System.Collections.Generic;

namespace BelleLor
{
    /// <summary>
    /// 필터 아이템 비교하여 정렬하는 클래스
    /// </summary>
    public class FilterElementsSorting : IComparer
    {
        public int Compare(object x, object y)
        {
            HeaderSettings.SelectedFilterElement left = x as HeaderSettings.SelectedFilterElement;
            HeaderSettings.SelectedFilterElement right = y as HeaderSettings.SelectedFilterElement;

            // Nulls and objects that are not SelectedFilterElement compare as equal, so they keep
            // no defined place.
            if (left == null || right == null)
                return 0;
            else if (left.FilterElementType == HeaderSettings.SelectedFilterElement.FILTERELEMENTTYPE.FET_EMPTY
                && right.FilterElementType == HeaderSettings.SelectedFilterElement.FILTERELEMENTTYPE.FET_NOT_EMPTY)
            {
                return -1;
            }
            else if (left.FilterElementType == HeaderSettings.SelectedFilterElement.FILTERELEMENTTYPE.FET_NOT_EMPTY
           && right.FilterElementType == HeaderSettings.SelectedFilterElement.FILTERELEMENTTYPE.FET_EMPTY)
            {
                return 1;
            }
            else if (left.FilterElementType == HeaderSettings.SelectedFilterElement.FILTERELEMENTTYPE.FET_EMPTY
          && right.FilterElementType == HeaderSettings.SelectedFilterElement.FILTERELEMENTTYPE.FET_EMPTY)
            {
                return 0;
            }
            else if (left.FilterElementType == HeaderSettings.SelectedFilterElement.FILTERELEMENTTYPE.FET_NOT_EMPTY
          && right.FilterElementType == HeaderSettings.SelectedFilterElement.FILTERELEMENTTYPE.FET_NOT_EMPTY)
            {
                return 0;
            }
            else if (left.FilterElementType != HeaderSettings.SelectedFilterElement.FILTERELEMENTTYPE.FET_NOT)
                return -1;
            else if (right.FilterElementType != HeaderSettings.SelectedFilterElement.FILTERELEMENTTYPE.FET_NOT)
                return 1;
            else
                return Comparer<string>.Default.Compare(left.ElementName, right.ElementName);
        }
    }
}
