/*
 * Holds an Id, a PropertyTypeTag and a Value as plain settable properties for
 * IPropertyValueToDictionaryConverter.
 */
namespace TelraDor
{
    public class DefaultPropertyValueToDictionaryConverter: IPropertyValueToDictionaryConverter
    {
        public long Id { get; set; }

        public string PropertyTypeTag { get; set; }

        public string Value { get; set; }
    }
}
