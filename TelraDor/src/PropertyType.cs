using System;

namespace TelraDor
{
    /// <summary>
    /// Kind of value a custom property holds; NA is the default value 0, so an unset field reads as
    /// NA.
    /// </summary>
    public enum PropertyType
    {
        NA,

        Text,
        TextArea,
        Integer,
        Decimal,
        Currency,

        Date,
        DateTime,

        Boolean,

        Enumerator,

        /// <summary>
        /// Адресаты судебного акта:
        /// - истец/заявитель
        /// - ответчик
        /// - заинтересованное лицо
        /// - треть лицо
        /// </summary>
        Persons,

        /// <summary>
        /// Reference types below point to directory entries rather than holding a literal value.
        /// </summary>
        Court,

        Department,

        Organization,

        Employee,

        /// <summary>
        /// Словарь
        /// </summary>
        DictionaryValues,
        
        /// <summary>
        /// Техническое свойство, для получения значений последнего заседания, к примеру результата заседания
        /// </summary>
        Results
    }
}
