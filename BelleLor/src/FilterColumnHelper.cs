using System;
using System.Reflection;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;

namespace BelleLor
{
    /// <summary>
    /// Вспомогательный класс для упрощения и ускорения операций фильтрации. Создавать экземпляры данного класса в WPF контроллере только при изменении в Header,
    /// в методе FilterColumn заполнять только пустые поля-элементы класса (элементы доступные извне класса). Для обнуления полей использовать только Clear()
    /// </summary>
    public class FilterColumnHelperManager
    {
        /// <summary>
        /// Создает хелпер фильтрации
        /// </summary>
        /// <param name="hs">Объекта описывающий столбец ListViewEx объекта</param>
        /// <param name="targetType">Тип обьекта помещаемого в ListViewEx</param>
        /// <param name="propName">Имя свойства относящегося к столбцу</param>
        /// <param name="convBack">Конвертирующий метод(если такой есть)</param>
        /// <returns>Созданный объект</returns>
        public FilterColumnHelper CreateHelper(HeaderSettings hs, Type targetType, string propName, IValueConverter convBack)
        {
            // A new instance is created on every call, so the Contains check uses reference
            // equality and always adds.
            FilterColumnHelper frh = new FilterColumnHelper(hs, targetType, propName, convBack);
            if (!_list.Contains(frh)) _list.Add(frh);
            return frh;
        }
        /// <summary>
        /// Выполняет фильтрацию всех столбцов
        /// </summary>
        /// <param name="target">Объект подлежащий фильтрации</param>
        /// <returns>true  - если объект исключен из фильтрации, false - если элемент не исключен из фильтрации</returns>
        public bool FilterAllColumn(object target)
        {
            // Columns combine with AND: one active column that rejects the item rejects it.
            // Columns with no active filter are skipped.
            foreach (var helper in _list)
            {
                if (helper.headerSettings.IsAnySelected)
                {
                    if (!helper.FilterColumn(target)) return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Выполняет полную очистку всех элементов
        /// </summary>
        public void Clear()
        {
            _list.Clear();
        }

        private List<FilterColumnHelper> _list = new List<FilterColumnHelper>();
    }

    /// <summary>
    /// Вспомогательный класс для упрощения и ускорения операций фильтрации
    /// </summary>
    public class FilterColumnHelper
    {
        private IValueConverter converterBack;
        /// <summary>
        /// Создает объект
        /// </summary>
        /// <param name="hs">Объекта описывающий столбец ListViewEx объекта</param>
        /// <param name="targetType">Тип обьекта помещаемого в ListViewEx</param>
        /// <param name="propName">Имя свойства относящегося к столбцу</param>
        /// <param name="convBack">Конвертирующий метод(если такой есть)</param>
        public FilterColumnHelper(HeaderSettings hs, Type targetType, string propName, IValueConverter convBack)
        {
            converterBack = convBack;
            headerSettings = hs;
            fullPropertyName = propName;

            propertyInfo = GetPropertyInfoByFullName(targetType, propName);
        }

        /// <summary>
        /// Получает первый PropertyInfo объекта в цепочке свойств вложенных друг в друга
        /// </summary>
        /// <param name="targetType"></param>
        /// <param name="fullPropName"></param>
        /// <returns></returns>
        internal static PropertyInfo GetPropertyInfoByFullName(Type targetType, string fullPropName)
        {
            PropertyInfo returnValue = null;
            Type type = targetType;
            string[] properties = fullPropName.Split(new string[] { "." }, StringSplitOptions.None); ;


            if (properties.Length > 0)
            {
                // Only the first segment is resolved, with any indexer stripped. Deeper segments
                // are resolved later, per item, in PropertyParseValue.
                if (properties[0].IndexOf("[") != -1 && properties[0].IndexOf("]") != -1)
                {
                    properties[0] = properties[0].Remove(properties[0].IndexOf("["));
                }
                return type.GetProperty(properties[0]);
            }
            return returnValue;
        }

        internal static object GetValueByComplexProperty(PropertyInfo firsPropertyInfo, string fullPropName, object target)
        {
            string[] properties = fullPropName.Split(new string[] { "." }, StringSplitOptions.None);

            // A dotted path is resolved from the target itself, and the first PropertyInfo is not
            // used.
            if (properties.Length > 1)
            {
                return HeaderSettings.PropertyParseValue(fullPropName, target);
            }
            else if (properties.Length == 1)
            {
                return firsPropertyInfo.GetValue(target, null);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Выполняет фильтрацию
        /// </summary>
        /// <param name="target">Объект подлежащий фильтрации</param>
        /// <returns>true  - если объект исключен из фильтрации, false - если элемент не исключен из фильтрации</returns>
        public bool FilterColumn(object target)
        {
            // An unresolved column excludes every item while its filter is active.
            if (propertyInfo == null) return false;
            object value = GetValueByComplexProperty(propertyInfo, fullPropertyName, target);


            // A null value also matches here, because null passes an is DateTime? test. Empty
            // values of other columns follow this date branch too.
            if (value is DateTime?)
            {
                var filteredDates = headerSettings.FilterElements.Where(sfe => sfe.IsSelected);

                foreach (var fdElement in filteredDates)
                {
                    // The first ticked empty or non-empty element decides the result. Ticked
                    // ordinary dates are ignored in this branch.
                    if (fdElement.FilterElementType == HeaderSettings.SelectedFilterElement.FILTERELEMENTTYPE.FET_EMPTY)
                    {
                        return (value == null);
                    }
                    else if (fdElement.FilterElementType == HeaderSettings.SelectedFilterElement.FILTERELEMENTTYPE.FET_NOT_EMPTY)
                    {
                        return (value != null);
                    }
                }

                if (headerSettings.IsAllDatePeriod) return true;

                DateTime? firstElement = (headerSettings.FirstDateElement.HasValue ? ((DateTime)headerSettings.FirstDateElement).Date : headerSettings.FirstDateElement);
                // The end bound is widened to the last millisecond of that day. A range from the
                // 5th to the 5th covers 00:00:00.000 to 23:59:59.999.
                DateTime? lastElement = (headerSettings.LastDateElement.HasValue ? ((DateTime)headerSettings.LastDateElement).Date.AddDays(1).AddMilliseconds(-1) : headerSettings.LastDateElement);


                if (firstElement != null && lastElement != null && firstElement > lastElement)
                {
                    // An inverted range is corrected in the settings for later calls only. This
                    // call still uses the bounds computed above, so nothing matches.
                    headerSettings.FirstDateElement = headerSettings.LastDateElement;
                }


                if (firstElement != null && lastElement != null && value != null
                    && ((DateTime)value) >= ((DateTime)firstElement)
                    && ((DateTime)value) <= ((DateTime)lastElement))
                {
                    return true;
                }
            }
            else
            {
                var filteredElements = headerSettings.FilterElements.Where(sfe => sfe.IsSelected);
                foreach (var element in filteredElements)
                {
                    string valueElementStr = null;
                    string filterElementStr = null;
                    if (converterBack != null)
                    {
                        object obj = null;
                        try
                        {
                            // A converter failure leaves the selected value as null, so it can
                            // only match a null converted item value.
                            if (element.FilterElementType == HeaderSettings.SelectedFilterElement.FILTERELEMENTTYPE.FET_NOT) obj = converterBack.Convert(element.Element, null, null, null);
                        }
                        catch { obj = null; }

                        // Despite their names, valueElementStr holds the filter element's text and
                        // filterElementStr holds the item's text.
                        valueElementStr = (obj == null ? null : obj.ToString());
                        if (value != null)
                        {
                            // The converter runs for every selected element, even though the item
                            // value does not change between them.
                            obj = converterBack.Convert(value, null, null, null);
                            filterElementStr = (obj == null ? null : obj.ToString());
                        }
                    }
                    else
                    {
                        valueElementStr = (element.Element == null ? null : element.Element.ToString());
                        if (value != null) filterElementStr = value.ToString();
                    }

                    if (element.FilterElementType == HeaderSettings.SelectedFilterElement.FILTERELEMENTTYPE.FET_NOT)
                    {
                        // An ordinary value does not end the loop when it fails to match, so any
                        // one of the ticked values can match.
                        if (valueElementStr == filterElementStr) return true;
                    }
                    else if (element.FilterElementType == HeaderSettings.SelectedFilterElement.FILTERELEMENTTYPE.FET_EMPTY)
                    {
                        // The first ticked empty or non-empty element returns at once, and ticked
                        // values listed after it are never checked.
                        return string.IsNullOrEmpty(filterElementStr);
                    }
                    else if (element.FilterElementType == HeaderSettings.SelectedFilterElement.FILTERELEMENTTYPE.FET_NOT_EMPTY)
                    {
                        return !string.IsNullOrEmpty(filterElementStr);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Выполняет фильтрацию для глобального поиска
        /// </summary>
        /// <param name="target">Объект подлежащий фильтрации</param>
        /// <param name="searchText">Текст для глобального поиска</param>
        /// <returns>true  - если объект исключен из фильтрации, false - если элемент не исключен из фильтрации</returns>
        public bool FilterColumnGlobalSearch(object target, string searchText)
        {
            if (propertyInfo == null) return false;
            object value = GetValueByComplexProperty(propertyInfo, fullPropertyName, target);

            string valueElementStr = null;
            if (converterBack != null && value != null)
            {
                // A converter returning null throws here.
                valueElementStr = converterBack.Convert(value, null, null, null).ToString();
            }
            else if (value != null)
            {
                valueElementStr = value.ToString();
            }
            else
            {
                return false;
            }

            // Case-sensitive and culture-insensitive. An empty searchText matches every non-null
            // value.
            return valueElementStr.Contains(searchText);
        }

        #region Private members
        public HeaderSettings headerSettings;
        private PropertyInfo propertyInfo;
        private string fullPropertyName;
        #endregion
    }
}
