using System.Collections.Generic;

namespace BelleLor
{
    /// <summary>
    /// 검색 관련 도우미 클래스
    /// </summary>
    public class FilterSearchTextHelper
    {
        private List<FilterColumnHelper> _list = new List<FilterColumnHelper>();
        private string _searchText = "";
        public string SearchText
        {
            get
            {
                return _searchText;
            }

            set
            {
                _searchText = value;
            }
        }

        /// <summary>
        /// 초기화 합니다.
        /// </summary>
        /// <param name="helpers">필터 도우미 리스트</param>
        public FilterSearchTextHelper(List<FilterColumnHelper> helpers)
        {
            _list = helpers;
        }

        /// <summary>
        /// 모든 칼럼을 남김없이 검색합니다.
        /// </summary>
        /// <param name="target">대상 객체</param>
        /// <returns>하나라도 찾았다면 true</returns>
        public bool FilterAllColumn(object target)
        {
            // With no search text every row passes, so clearing the box shows the whole list.
            if (string.IsNullOrEmpty(_searchText))
                return true;
            else
            {
                // A row is kept as soon as any one column matches; an empty helper list hides
                // every row while a search text is set.
                foreach (FilterColumnHelper helper in _list)
                {
                    if (helper.FilterColumnGlobalSearch(target, _searchText))
                        return true;
                }

                return false;
            }
        }
    }
}
