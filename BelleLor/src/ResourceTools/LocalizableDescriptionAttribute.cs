using System;
using System.ComponentModel;
using System.Reflection;

namespace BelleLor.ResourceTools
{
    /// <summary>
    /// A description read from a resource class: Description returns the static string property
    /// resourceName of resourcesType (a generated Resources class), so it follows the UI culture.
    /// Without a resource class, or when it has no such property, the name itself is the text.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class LocalizableDescriptionAttribute : DescriptionAttribute
    {
        private readonly Type m_ResourcesType;

        public LocalizableDescriptionAttribute(string resourceName, Type resourcesType = null)
            : base(resourceName)
        {
            m_ResourcesType = resourcesType;
        }

        public override string Description
        {
            get
            {
                if (m_ResourcesType == null || string.IsNullOrEmpty(DescriptionValue))
                    return DescriptionValue;

                PropertyInfo property = m_ResourcesType.GetProperty(DescriptionValue,
                    BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                if (property == null || property.PropertyType != typeof(string))
                    return DescriptionValue;

                return (string)property.GetValue(null, null);
            }
        }
    }
}
