/*
 * Fails a row that is null, is not a PropertyValueElement, or is required with a null or empty
 * PropertyValue; a value of only spaces passes, and so does any row whose IsRequired is null or
 * false.
 */
using System.Windows.Controls;

namespace BelviRo.Dictionaries
{
    public class PropertyValueNullValidation : ValidationRule
    {
        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            if (value == null) return new ValidationResult(false, "Значение должно быть определено");
            var item = value as PropertyValueElement;
            if (item == null || (item.IsRequired == true && (item.PropertyValue == null || item.PropertyValue == "")))
            {
                return new ValidationResult(false, "Значение должно быть определено");
            }
            else return new ValidationResult(true, null);
        }
    }
}
