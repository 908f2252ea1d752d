/*
 * Describes one custom field by code, display name, property type and the object types it applies
 * to, with optional enumerator values and a flag for reusing an existing property by name. The
 * single-type constructor wraps its type in a one-element list and delegates to the list
 * constructor, so both paths end with the same PropertyObjectTypes shape.
 */
using System.Collections.Generic;

namespace TelraDor
{
    public class RequiredCustomField
    {
        public RequiredCustomField(string code, string displayName, PropertyType propertyType, PropertyObjectType propertyObjectType) : this(code, displayName, propertyType, new List<PropertyObjectType>() { propertyObjectType }) { }

        /// <summary>
        /// The sequence is stored as given, without a copy, so later changes to a passed list show
        /// through PropertyObjectTypes.
        /// </summary>
        public RequiredCustomField(string code, string displayName, PropertyType propertyType, IEnumerable<PropertyObjectType> propertyObjectTypes)
        {
            this.Code = code;
            this.DisplayName = displayName;
            this.PropertyType = propertyType;
            this.PropertyObjectTypes = propertyObjectTypes;
        }

        public string Code { get; private set; }
        public string DisplayName { get; private set; }
        public PropertyType PropertyType { get; private set; }
        public IEnumerable<PropertyObjectType> PropertyObjectTypes { get; private set; }

        /// <summary>
        /// Stays null unless a caller sets it; no constructor fills it.
        /// </summary>
        public IEnumerable<RequiredCustomFieldEnumeratorValue> EnumeratorValues { get; set; }
        public bool UseExistingPropertyByName { get; set; }

        public class RequiredCustomFieldEnumeratorValue
        {
            public string Name { get; set; }
        }
    }
}
