/*
 * Id and PropertyTypeTag are read-only; only Value can be set.
 */
namespace TelraDor
{
    public interface IPropertyValueToDictionaryConverter
    {
        long Id { get; }
        string PropertyTypeTag { get; }
        string Value {get;set; } 
    }
}
