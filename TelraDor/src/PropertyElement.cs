/*
 * Describes a property by its name, type, default value and tag; the nested Value class holds one
 * object's value for a property and exposes it through IPropertyValueToDictionaryConverter.
 */
namespace TelraDor
{
    public class PropertyElement
    {
        public long Id { get; internal set; }

        public string Name { get; internal set; }

        public PropertyType PropertyType { get; internal set; }

        public string DefaultValue { get; internal set; }

        public string PropertyTypeTag { get; internal set; }

        public override string ToString()
        {
            return Name;
        }

        public class Value : IPropertyValueToDictionaryConverter
        {
            public long Id { get; internal set; }

            public long PropertyId { get; internal set; }

            public long ObjectId { get; internal set; }

            public PropertyElement Property { get; internal set; }

            public string PropertyValue { get; internal set; }

            public override string ToString()
            {
                return PropertyValue;
            }

            public string PropertyTypeTag
            {
                // Reads and writes through to the owning Property, so Property must be set first
                // or a NullReferenceException is thrown; a write changes the tag seen by every
                // value that shares that PropertyElement.
                get { return Property.PropertyTypeTag; }
                set { Property.PropertyTypeTag = value; }
            }

            /// <summary>
            /// Explicit implementation maps the interface's Value onto PropertyValue, since a
            /// member cannot share the name of its enclosing class Value.
            /// </summary>
            string IPropertyValueToDictionaryConverter.Value
            {
                get { return PropertyValue; }
                set { PropertyValue = value; }
            }
        }
    }
}
