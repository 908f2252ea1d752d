/*
 * WPF ValidationRule implementations that reject missing, empty, non-positive or empty-collection
 * input. Each returns a ValidationResult whose error text the binding reports when IsValid is
 * false. Two of the rules can be switched off through PreventValidation, and the numeric rules
 * accept only string values that parse.
 */
using System;

using System.Windows.Controls;

namespace BelleLor
{
    public class NullValidation : ValidationRule
    {
        /// <summary>
        /// Если Истина, данный тест на соответствие не проводится
        /// </summary>
        public bool PreventValidation { get; set; }


        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            if (this.PreventValidation)
                return new ValidationResult(true, null);
            // Null, and any value whose ToString is empty, fails; whitespace-only text passes,
            // unlike EmptyStringValidation with CheckSpaces set.
            bool b = (value != null && value.ToString() != "");
            return new ValidationResult(b, (!b ? "Значение должно быть определено" : null));
        }
    }
    public class LessZeroDecimalValidation : ValidationRule
    {
        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            decimal result = default(decimal);
            // For non-string input, value as string gives null, so a boxed decimal fails TryParse
            // and is rejected. Parsing uses the current thread culture, not cultureInfo.
            if (decimal.TryParse(value as string, out result))
            {
                return new ValidationResult((result > decimal.Zero), "Необходимо значение больше 0");
            }
            else
            {
                return new ValidationResult(false, "Необходимо значение больше 0");
            }
        }
    }
    public class EmptyStringValidation : ValidationRule
    {
        /// <summary>
        /// Если Истина, данный тест на соответствие не проводится
        /// </summary>
        public bool PreventValidation { get; set; }

        public bool CheckSpaces { get; set; }

        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            if (this.PreventValidation)
                return new ValidationResult(true, null);
            // With CheckSpaces false the text "  " counts as defined; with CheckSpaces true the
            // same text fails.
            if (!this.CheckSpaces)
                return new ValidationResult(
                        value != null && !string.IsNullOrEmpty(value.ToString()),
                        "Значение должно быть определено");
            else
                return new ValidationResult(
                        value != null && !String.IsNullOrWhiteSpace(value.ToString()),
                        "Значение должно быть определено");
        }
    }
    public class Count0Validation : System.Windows.Controls.ValidationRule
    {
        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            // Reads a public Count property by reflection, so any collection type works. The
            // property's value must box an int, since the cast to int? throws for other types.
            int? cnt = (int?)value.GetType().GetProperty("Count").GetValue(value, null);
            return new ValidationResult(cnt != null && cnt != 0, "Необходимо добавить хотя бы один элемент");
        }
    }

    public class LessZeroValidation : ValidationRule
    {
        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            int result = 0;
            // Same rule for integers: "3" passes, while "0", "-2", "1.5" and non-string values
            // fail.
            if (int.TryParse(value as string, out result))
            {
                return new ValidationResult((result > 0), "Необходимо значение больше 0");
            }
            else
            {
                return new ValidationResult(false, "Необходимо значение больше 0");
            }
        }
    }

    public class DateEmptyOrNullValidation : ValidationRule
    {
        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            // Null fails, and a DateTime passes unless it equals DateTime.MinValue, the default
            // for an unset date. Any other non-null type passes.
            var result = (value != null);
            if (value is DateTime)
            {
                result = !((DateTime)value).Equals(DateTime.MinValue);
            }
            return new ValidationResult(result, "Дата должна быть задана");
        }
    }
}
