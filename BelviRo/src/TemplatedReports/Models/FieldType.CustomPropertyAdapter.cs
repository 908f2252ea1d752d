/*
 * Turns a custom property's stored text into a typed value, chosen by its PropertyType, and reads
 * DefaultValue instead of Value whenever PropertiesCount is zero. ConvertedValue does the
 * conversion. ToString, the implicit numeric operators and the IConvertible members all read
 * ConvertedValue, so every access repeats the switch and the parse. The operators fall back to 0
 * or null when the converted value has another runtime type. Most IConvertible members throw
 * NotImplementedException, and the few that work return a value only when its runtime type already
 * matches.
 */
using Caliburn.Micro;
using TelraDor;
using System;
using System.Linq.Dynamic;
using System.Web.UI;

namespace BelviRo.TemplatedReports.Models
{
    public partial class FieldType
    {
        #region GetFilterType

        /// <summary>
        /// Holds a report type and a field type together as one result.
        /// </summary>
        public class GetFilterTypeResult
        {
            public ReportType ReportType { get; set; }

            public FieldType FilterType { get; set; }
        }

        #region CustomPropertySelectorAdapter

        /// <summary>
        /// Nothing is cached. Value, DefaultValue, PropertiesCount and PropertyType can be set in
        /// any order, and each read of ConvertedValue uses their current state.
        /// </summary>
        internal class CustomPropertySelectorAdapter : IConvertible
        {
            /// <summary>
            /// Only zero matters here: at zero the adapter reads DefaultValue, and at any other
            /// count, negative included, it reads Value.
            /// </summary>
            public int PropertiesCount { get; set; }
            public string Value { get; set; }

            public string DefaultValue { get; set; }

            /// <summary>
            /// This returns the raw chosen text, not ConvertedValue, so no parsing happens and an
            /// invalid number still prints. For example, PropertiesCount 0, DefaultValue "5" and
            /// Value "7" give "5". A null chosen string gives "".
            /// </summary>
            public override string ToString()
            {
                if (Value == null && DefaultValue == null)
                    return "";
                var propValue = PropertiesCount == 0 ? DefaultValue : Value;
                if (propValue == null)
                    return "";
                return propValue.ToString();
            }

            public PropertyType PropertyType { get; set; }

            /// <summary>
            /// The switch maps each kind to a target type before the value is looked at. An
            /// unlisted kind throws even when the value is null, and NA yields null for any value.
            /// </summary>
            public object ConvertedValue
            {
                get
                {
                    Type convertToType = null;
                    switch (PropertyType)
                    {
                        case PropertyType.NA:
                            break;
                        case PropertyType.Enumerator:
                            convertToType = typeof(string);
                            break;
                        case PropertyType.Text:
                            convertToType = typeof(string);
                            break;
                        case PropertyType.Integer:
                            convertToType = typeof(int);
                            break;
                        case PropertyType.Decimal:
                            convertToType = typeof(decimal);
                            break;
                        case PropertyType.Currency:
                            // Currency kinds convert to decimal, so ConvertedValue never holds a
                            // double and the double and double? operators always return 0 or null.
                            convertToType = typeof(decimal);
                            break;
                        case PropertyType.Date:
                            convertToType = typeof(DateTime?);
                            break;
                        case PropertyType.DateTime:
                            convertToType = typeof(DateTime?);
                            break;
                        case PropertyType.Boolean:
                            convertToType = typeof(bool);
                            break;
                        case PropertyType.Persons:
                            // Reference kinds (persons, courts, departments and the like) stay as
                            // text, so the int and decimal paths never see them.
                            convertToType = typeof(string);
                            break;
                        case PropertyType.TextArea:
                            convertToType = typeof(string);
                            break;
                        case PropertyType.Court:
                            convertToType = typeof(string);
                            break;
                        case PropertyType.Department:
                            convertToType = typeof(string);
                            break;
                        case PropertyType.Organization:
                            convertToType = typeof(string);
                            break;
                        case PropertyType.Employee:
                            convertToType = typeof(string);
                            break;
                        case PropertyType.DictionaryValues:
                            convertToType = typeof(string);
                            break;
                        case PropertyType.Results:
                            convertToType = typeof(string);
                            break;
                        default:
                            throw new ApplicationException(
                                string.Format("CustomPropertySelectorAdapter.ConvertedValue: unknown property type {0}",
                                    PropertyType));
                    }

                    // The same choice as ToString, so the text and the typed value always come
                    // from the same source.
                    var propValue = PropertiesCount == 0 ? DefaultValue : Value;

                    if (convertToType == null)
                        return null;

                    // Blank text on a kind other than text counts as missing.
                    if (propValue == null || (convertToType != typeof(string) && propValue.Trim() == ""))
                    {
                        // Blank input becomes the default of the target type. Integer gives 0,
                        // Decimal gives 0m and Boolean gives false. Activator.CreateInstance on
                        // DateTime? gives null, because a boxed empty Nullable is null. Text kinds
                        // give null only when the string is null; whitespace such as "  " passes
                        // through unchanged.
                        if (convertToType.IsValueType)
                        {
                            return Activator.CreateInstance(convertToType);
                        }
                        else
                        {
                            return null;
                        }
                    }
                    // Only the exact text "1" is true. "true", "True", " 1" and "0" all give
                    // false.
                    if (convertToType == typeof(bool))
                    {
                        if (propValue != null && propValue.ToString() == "1")
                        {
                            return true;
                        }
                        return false;
                    }
                    // Only DateTime? reaches this branch from the switch, so a string that
                    // TryParse rejects gives null rather than default(DateTime). TryParse uses the
                    // current culture, so "03/04/2020" can give March or April.
                    if (convertToType == typeof(DateTime) || convertToType == typeof(DateTime?))
                    {
                        DateTime dt;
                        if (string.IsNullOrWhiteSpace(propValue) || !DateTime.TryParse(propValue, out dt))
                        {
                            if (convertToType == typeof(DateTime?))
                            {
                                return null;
                            }
                            return default(DateTime);
                        }
                        return dt;
                    }
                    // This handles the string, int and decimal targets. Convert.ChangeType parses
                    // with the current thread culture, so "1.5" can fail where the decimal
                    // separator is a comma. Text that isn't a number, such as "abc" for Integer,
                    // throws FormatException to the caller.
                    return Convert.ChangeType(propValue, convertToType);
                }
            }

            /// <summary>
            /// Each operator matches the exact boxed type and does no widening. An Integer property
            /// holding "12" gives 12 through the int operator but 0 through this one. A null
            /// adapter also gives 0.
            /// </summary>
            public static implicit operator decimal(CustomPropertySelectorAdapter v)
            {
                if (v == null || !(v.ConvertedValue is decimal))
                    return 0;
                return (decimal) v.ConvertedValue;
            }

            public static implicit operator int(CustomPropertySelectorAdapter v)
            {
                if (v == null || !(v.ConvertedValue is int))
                    return 0;
                return (int) v.ConvertedValue;
            }

            public static implicit operator double(CustomPropertySelectorAdapter v)
            {
                if (v == null || !(v.ConvertedValue is double))
                    return 0;
                return (double)v.ConvertedValue;
            }

            /// <summary>
            /// The nullable operators differ from the plain ones only in giving null instead of 0.
            /// Because blank Integer or Decimal input converts to 0, not null, these return 0 for
            /// blank input.
            /// </summary>
            public static implicit operator decimal?(CustomPropertySelectorAdapter v)
            {
                if (v == null || !(v.ConvertedValue is decimal))
                    return null;
                return (decimal?)v.ConvertedValue;
            }

            public static implicit operator int?(CustomPropertySelectorAdapter v)
            {
                if (v == null || !(v.ConvertedValue is int))
                    return null;
                return (int?)v.ConvertedValue;
            }

            public static implicit operator double?(CustomPropertySelectorAdapter v)
            {
                if (v == null || !(v.ConvertedValue is double))
                    return null;
                return (double?)v.ConvertedValue;
            }

            /// <summary>
            /// Bool values and null both report Object here. Date kinds report DateTime only when
            /// parsing succeeded, since a failed parse leaves null.
            /// </summary>
            public TypeCode GetTypeCode()
            {
                if (ConvertedValue != null)
                {
                    if (ConvertedValue is string)
                    {
                        return TypeCode.String;
                    }
                    if (ConvertedValue is decimal)
                    {
                        return TypeCode.Decimal;
                    }
                    if (ConvertedValue is int)
                    {
                        return TypeCode.Int32;
                    }
                    if (ConvertedValue is DateTime)
                    {
                        return TypeCode.DateTime;
                    }
                }
                return TypeCode.Object;
            }

            /// <summary>
            /// Works only for Boolean kinds. Any other runtime type throws NotImplementedException.
            /// </summary>
            public bool ToBoolean(IFormatProvider provider)
            {
                if (ConvertedValue is bool)
                    return (bool) ConvertedValue;
                throw new NotImplementedException();
            }

            public byte ToByte(IFormatProvider provider)
            {
                throw new NotImplementedException();
            }

            public char ToChar(IFormatProvider provider)
            {
                throw new NotImplementedException();
            }

            public DateTime ToDateTime(IFormatProvider provider)
            {
                if (ConvertedValue is DateTime)
                    return (DateTime) ConvertedValue;
                throw new NotImplementedException();
            }

            /// <summary>
            /// The only member that widens: an Integer value of 12 comes back as 12m. Other types
            /// throw.
            /// </summary>
            public decimal ToDecimal(IFormatProvider provider)
            {
                if (ConvertedValue is decimal)
                    return (decimal) ConvertedValue;
                if (ConvertedValue is int)
                    return (int) ConvertedValue;
                throw new NotImplementedException();
            }

            public double ToDouble(IFormatProvider provider)
            {
                throw new NotImplementedException();
            }

            public short ToInt16(IFormatProvider provider)
            {
                throw new NotImplementedException();
            }

            public int ToInt32(IFormatProvider provider)
            {
                if (ConvertedValue is int)
                    return (int) ConvertedValue;
                throw new NotImplementedException();
            }

            public long ToInt64(IFormatProvider provider)
            {
                throw new NotImplementedException();
            }

            public sbyte ToSByte(IFormatProvider provider)
            {
                throw new NotImplementedException();
            }

            public float ToSingle(IFormatProvider provider)
            {
                throw new NotImplementedException();
            }

            /// <summary>
            /// The provider is ignored. Only text-backed kinds return here, so a number or date
            /// read through this member throws, unlike the parameterless ToString.
            /// </summary>
            public string ToString(IFormatProvider provider)
            {
                if (ConvertedValue is string)
                    return (string) ConvertedValue;
                throw new NotImplementedException();
            }

            public object ToType(Type conversionType, IFormatProvider provider)
            {
                throw new NotImplementedException();
            }

            public ushort ToUInt16(IFormatProvider provider)
            {
                throw new NotImplementedException();
            }

            public uint ToUInt32(IFormatProvider provider)
            {
                throw new NotImplementedException();
            }

            public ulong ToUInt64(IFormatProvider provider)
            {
                throw new NotImplementedException();
            }
        }

        #endregion

        #endregion
    }
}
