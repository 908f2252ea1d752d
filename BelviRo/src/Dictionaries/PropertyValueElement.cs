/*
 * Holds one editable property row: its identifier, name, raw value, display text, type, group,
 * enum choices, required flag and a tag. Most members read and write through the GetProperty and
 * SetProperty helpers of ModelBase, while PropertyTypeTag and IsValid are plain stored values
 * outside them. The IPropertyValueToDictionaryConverter side reads through Id and Value, and Value
 * writes only the display text, leaving PropertyValue unchanged.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using TelraDor;

namespace BelviRo.Dictionaries
{
    /// <summary>
    /// Элемент для редактирования свойства. Работает с DataGrid
    /// </summary>
    public class PropertyValueElement : ModelBase<PropertyValueElement>, IPropertyValueToDictionaryConverter
    {
        /// <summary>
        /// Идентификатор свойства
        /// </summary>
        public long PropertyId
        {
            get { return GetProperty(x => x.PropertyId); }
            set { SetProperty(x => x.PropertyId, value); }
        }

        /// <summary>
        /// Имя свойства
        /// </summary>
        public string PropertyName
        {
            get { return GetProperty(x => x.PropertyName); }
            set { SetProperty(x => x.PropertyName, value); }
        }

        /// <summary>
        /// Значение свойства
        /// </summary>
        public string PropertyValue
        {
            get { return GetProperty(x => x.PropertyValue); }
            set 
            { 
                SetProperty(x => x.PropertyValue, value);
                // Setting the raw value also calls Notify for PropertyValueDisplayName, since with
                // an empty tag that property returns the raw value.
                Notify(x => x.PropertyValueDisplayName);                
            }
        }

        public string PropertyValueDisplayName
        {
            get { 
            // With no PropertyTypeTag the raw value is shown as it is and any stored display name
            // is ignored; for example, tag null and value "5" give "5".
            if (string.IsNullOrWhiteSpace(this.PropertyTypeTag)) return PropertyValue;
            return GetProperty(x => x.PropertyValueDisplayName); }
            set { SetProperty(x => x.PropertyValueDisplayName, value); }
        }

        /// <summary>
        /// Тип свойства
        /// </summary>
        public PropertyType PropertyType
        {
            get { return GetProperty(x => x.PropertyType); }
            set { SetProperty(x => x.PropertyType, value); }
        }

        /// <summary>
        /// Группа свойств
        /// </summary>
        public string GroupName
        {
            get { return GetProperty(x => x.GroupName); }
            set { SetProperty(x => x.GroupName, value); }
        }

        /// <summary>
        /// Список значений для перечисляемого типа
        /// </summary>
        public List<string> EnumValues
        {
            get { return GetProperty(x => x.EnumValues); }
            set { SetProperty(x => x.EnumValues, value); }
        }

        public string PropertyTypeTag { get; set; }

        public long Id { get { return this.PropertyId; } }

        public string Value
        {
            get
            {
                return PropertyValue;
            }
            set
            {
                // Writes go to the display text only, so a converter that assigns Value leaves
                // PropertyValue, which the getter returns, as it was.
                PropertyValueDisplayName = value;
            }
        }

        /// <summary>
        /// Обязательное ли поле
        /// </summary>
        public bool? IsRequired 
        {
            get { return GetProperty(x => x.IsRequired); }
            set { SetProperty(x => x.IsRequired, value); }
        }

        public bool IsValid
        {
            get { return _IsValid; }
            set { _IsValid = value; }
        }

        /// <summary>
        /// Kept in a plain field and set by the checks in PropertyValuesCtrl; it stays false until
        /// those checks run.
        /// </summary>
        bool _IsValid = false;

    }
}
