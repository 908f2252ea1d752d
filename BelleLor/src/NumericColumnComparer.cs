/*
 * Sorts list items by a value read through a dotted property path, comparing the first number in
 * its text and falling back to a culture-aware text comparison for ties and for pairs where
 * neither value has a number. Compare reads both values with ValueText, parses them with Number,
 * then flips the sign for descending order; with no Direction set every pair counts as equal.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Text.RegularExpressions;

namespace BelleLor
{
    /// <summary>
    /// Sorts a list column by the first number in each value's text, so "9", "10" and "А40-123"
    /// order as 9, 10, 40; values without a number come after those with one, and equal numbers
    /// are ordered by their text.
    /// </summary>
    public class NumericColumnComparer : IListViewExtComparer
    {
        /// <summary>
        /// Scanning stops at the first match, so "А40-123" yields 40 because "-123" is never
        /// reached, and "x-3,5" yields -3.5.
        /// </summary>
        private static readonly Regex NumberRegex = new Regex(@"-?\d+(?:[.,]\d+)?");
        private readonly string m_PropertyName;

        public NumericColumnComparer(string propertyName)
        {
            m_PropertyName = propertyName;
        }

        public ListSortDirection? Direction { get; set; }

        public int Compare(object x, object y)
        {
            if (Direction == null) return 0;

            string left = ValueText(x);
            string right = ValueText(y);
            decimal? leftNumber = Number(left);
            decimal? rightNumber = Number(right);

            int result;
            // A value with a number sorts before one without, so in descending order the values
            // without a number come first.
            if (leftNumber.HasValue && rightNumber.HasValue)
                result = leftNumber.Value.CompareTo(rightNumber.Value);
            else if (leftNumber.HasValue != rightNumber.HasValue)
                result = leftNumber.HasValue ? -1 : 1;
            else
                result = 0;
            if (result == 0)
                result = string.Compare(left, right, StringComparison.CurrentCulture);

            return Direction == ListSortDirection.Ascending ? result : -result;
        }

        private string ValueText(object item)
        {
            object value = item;
            // Each name is looked up on the current value's runtime type; a missing property or a
            // null along the path gives an empty string, which has no number.
            foreach (string name in m_PropertyName.Split('.'))
            {
                if (value == null) break;
                var property = value.GetType().GetProperty(name);
                value = property == null ? null : property.GetValue(value, null);
            }
            return value == null ? "" : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private static decimal? Number(string text)
        {
            Match match = NumberRegex.Match(text);
            decimal number;
            // A run of digits too long for decimal fails TryParse and then counts as no number.
            if (match.Success && decimal.TryParse(match.Value.Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out number))
                return number;
            return null;
        }
    }
}
