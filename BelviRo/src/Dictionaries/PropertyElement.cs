/*
 * Row model for one property definition in the property list. Most values are stored through the
 * base class's expression-based GetProperty/SetProperty. It adds a read-only type label built from
 * PropertyTypeName and a description found for the type named in PropertyTypeTag. Value reads and
 * writes the same stored value as DefaultValue.
 */
using System;
using System.Linq.Expressions;
using TelraDor;

namespace BelviRo.Dictionaries
{
    public class PropertyElement : ModelBase<PropertyElement>, IPropertyValueToDictionaryConverter
    {
        public long Id
        {
            get { return GetProperty(x => x.Id); }
            set { SetProperty(x => x.Id, value); }
        }

        public string Name
        {
            get { return GetProperty(x => x.Name); }
            set { SetProperty(x => x.Name, value); }
        }

        public string  DefaultValue
        {
            get { return GetProperty(x => x.DefaultValue); }
            set { SetProperty(x => x.DefaultValue, value); }
        }

        public string PropertyTypeName
        {
            get { return GetProperty(x => x.PropertyTypeName); }
            set { SetProperty(x => x.PropertyTypeName, value); }
        }

        /// <summary>
        /// Type.GetType returns null when the tag names no loadable type. In that case, or when no
        /// description is found, only PropertyTypeName is returned. Example: name "List" with
        /// description "Courts" gives "List (Courts)".
        /// </summary>
        public string  PropertyTypeFullName
        {
            get
            {
                Type type = null;
                if (!string.IsNullOrWhiteSpace(PropertyTypeTag))
                {
                    type = Type.GetType(PropertyTypeTag);
                }
                if (type != null)
                {
                    string tupeDescription = null;
                    // TryGetValue leaves the out value null on a miss, so ResultTabs is searched
                    // only when DictionaryTabs has no entry for the type.
                    EnumeratorTab.DictionaryTabs.TryGetValue(type, out tupeDescription);
                    if (tupeDescription == null)
                        EnumeratorTab.ResultTabs.TryGetValue(type, out tupeDescription);
                    // A description that is found but empty is treated the same as a missing one.
                    if (!string.IsNullOrEmpty(tupeDescription))
                        return $"{PropertyTypeName} ({tupeDescription})";
                    else
                        return PropertyTypeName;
                }
                else
                {
                    return PropertyTypeName;
                }
            }
        }

        public string Tag
        {
            get { return GetProperty(x => x.Tag); }
            set { SetProperty(x => x.Tag, value); }
        }

        public string PropertyTypeTag
        {
            get { return GetProperty(x => x.PropertyTypeTag); }
            set { SetProperty(x => x.PropertyTypeTag, value); }
        }

        /// <summary>
        /// A plain auto-property, so unlike the other members its changes do not go through
        /// SetProperty.
        /// </summary>
        public object GroupName { get; set; }

        /// <summary>
        /// Value has no storage of its own; setting it changes DefaultValue.
        /// </summary>
        public string Value
        {
            get { return DefaultValue; }
            set { DefaultValue = value; }
        }

        public bool? IsRequired
        {
            get { return GetProperty(x => x.IsRequired); }
            set { SetProperty(x => x.IsRequired, value); }
        }
       
    }
}
