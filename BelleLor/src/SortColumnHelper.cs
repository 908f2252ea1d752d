/*
 * Compares two row objects by the column property named in HeaderSettings, for sorting in the
 * given direction. The PropertyInfo is resolved once in the constructor from the target type and
 * property name, and each comparison reads both values through FilterColumnHelper. DateTime pairs
 * and same-type numeric pairs compare by value. Anything else is passed through the column
 * binding's converter, if there is one, and compared as text. A null direction makes every pair
 * compare equal.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Controls;

namespace BelleLor
{
    public class SortColumnHelper : IComparer
    {
        private ListSortDirection? m_Direction;
        private HeaderSettings m_HeaderSettings;
        PropertyInfo propertyInfo;
        /// <summary>
        /// 초기화 합니다.
        /// </summary>
        /// <param name="direction"></param>
        /// <param name="headSettings"></param>
        public SortColumnHelper(ListSortDirection? direction, HeaderSettings headSettings, Type targetType)
        {
            m_Direction = direction;
            m_HeaderSettings = headSettings;

            // Resolving the property once here lets every Compare call reuse it instead of looking
            // it up per row.
            propertyInfo = FilterColumnHelper.GetPropertyInfoByFullName(targetType, headSettings.HeaderPropertyName);
        }

        /// <summary>
        /// 비교하여 정렬합니다.
        /// </summary>
        /// <param name="x">왼쪽 데이터</param>
        /// <param name="y">오른쪽 데이터</param>
        /// <returns></returns>
        public int Compare(object x, object y)
        {
            object xValue = FilterColumnHelper.GetValueByComplexProperty(propertyInfo, m_HeaderSettings.HeaderPropertyName, x);
            object yValue = FilterColumnHelper.GetValueByComplexProperty(propertyInfo, m_HeaderSettings.HeaderPropertyName, y);

            // 양쪽 다 DateTime 타입이면 시간을 체크합니다.
            if (xValue != null && yValue != null &&
                xValue.GetType() == typeof(DateTime) && yValue.GetType() == typeof(DateTime))
            {
                DateTime left = (DateTime)xValue;
                DateTime right = (DateTime)yValue;

                if (m_Direction == null)
                    return 0;
                else if (m_Direction == ListSortDirection.Ascending)//오름차순
                    return DateTime.Compare(left, right);
                else//내림차순
                    return -DateTime.Compare(left, right);
            }
            // 혹시 숫자 형식인지 체크하고 숫자 형식이면 연산해주자.
            else if (xValue is sbyte && yValue is sbyte ||
                     xValue is byte && yValue is byte ||
                     xValue is short && yValue is short ||
                     xValue is ushort && yValue is ushort ||
                     xValue is int && yValue is int ||
                     xValue is uint && yValue is uint ||
                     xValue is long && yValue is long ||
                     xValue is ulong && yValue is ulong ||
                     xValue is float && yValue is float ||
                     xValue is double && yValue is double ||
                     xValue is decimal && yValue is decimal)
            {
                decimal left = Convert.ToDecimal(xValue);
                decimal right = Convert.ToDecimal(yValue);

                if (m_Direction == null)
                    return 0;
                else if (m_Direction == ListSortDirection.Ascending)//오름차순
                    return Decimal.Compare(left, right);
                else//내림차순
                    return -Decimal.Compare(left, right);
            }
            else
            {
                //숫자로 변환되지 않으면 문자 정렬 합니다.

                //문자열 비교 방식으로 수정
                string left = null;
                string right = null;

                // The display converter is called with null target type, parameter and culture, so
                // text sorting follows the shown text rather than the raw value.
                if (m_HeaderSettings.HeaderDisplayMemberBinding.Converter != null)
                {
                    xValue = m_HeaderSettings.HeaderDisplayMemberBinding.Converter.Convert(xValue, null, null, null);
                    yValue = m_HeaderSettings.HeaderDisplayMemberBinding.Converter.Convert(yValue, null, null, null);
                }
                // A null value becomes an empty string, which String.Compare places before any
                // non-empty text.
                left = xValue != null ? xValue.ToString() : ""; 
                right = yValue != null ? yValue.ToString() : "";

              
                if (m_Direction == null)
                    return 0;
                else if (m_Direction == ListSortDirection.Ascending)//오름차순
                    return String.Compare(left, right);
                else//내림차순
                    return -String.Compare(left, right);
            }
        }
    }
}
