using System;
using System.ComponentModel;

namespace BelleLor
{
    /// <summary>
    /// 컬럼 하나의 기본 설정을 가져옵니다.
    /// </summary>
    [Serializable]
    public class ColumnSetting
    {
        /// <summary>
        /// 열의 직렬화 아이디
        /// </summary>
        public string ColumnId { get; set; }
        /// <summary>
        /// 열의 너비
        /// </summary>
        public double ColumnWidth { get; set; }
        /// <summary>
        /// 열이 보이는지 여부
        /// </summary>
        public Boolean ColumnVisible { get; set; }
        /// <summary>
        /// 열의 정렬 방향
        /// </summary>
        public ListSortDirection? ColumnSortDirection { get; set; }
    }

    /// <summary>
    /// 리스트만의 설정을 가져옵니다.
    /// </summary>
    [Serializable]
    public class ListSetting
    {
        /// <summary>
        /// Saved per list rather than per column.
        /// </summary>
        public Boolean IsMultiline { get; set; }
    }
}
