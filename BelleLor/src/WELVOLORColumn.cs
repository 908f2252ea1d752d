using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq.Expressions;
using System.Windows.Data;

namespace BelleLor
{
    /// <summary>
    /// Column description built from a property name string; the generic subclass derives the name
    /// from a lambda instead.
    /// </summary>
    public class WELVOLORColumn
    {
        public WELVOLORColumn(string propertyName, string columnName, double width = 0, IValueConverter converter = null,
                         bool isBreakFilter = false, bool isBreakResize = false, IListViewExtComparer comparer = null, string stringFormat = null
                        , CultureInfo culture = null, string toolTipProperty = null, bool isVisible = true, bool isSum = false)
        {
            PropertyName = propertyName;
            ColumnName = columnName;
            Width = width;
            Converter = converter;
            IsBreakFilter = isBreakFilter;
            IsBreakResize = isBreakResize;
            Comparer = comparer;
            StringFormat = stringFormat;
            Culture = culture;
            ToolTipProperty = toolTipProperty;
            IsVisible = isVisible;
            IsSum = isSum;
        }

        /// <summary>
        /// Имя свойства связанное с этим столбцом
        /// </summary>
        public string PropertyName { get; protected set; }
        /// <summary>
        /// Название столбца
        /// </summary>
        public string ColumnName { get; protected set; }
        /// <summary>
        /// Ширина столбца
        /// </summary>
        public double Width { get; protected set; }
        /// <summary>
        /// Конвертер элементов столбца
        /// </summary>
        public IValueConverter Converter { get; protected set; }
        /// <summary>
        /// Не фильтровать столбец
        /// </summary>
        public bool IsBreakFilter { get; protected set; }
        /// <summary>
        /// Не изменять столбец
        /// </summary>
        public bool IsBreakResize { get; protected set; }
        /// <summary>
        /// Comparer
        /// </summary>
        public IListViewExtComparer Comparer { get; protected set; }
        /// <summary>
        /// Формат для строкового отображения объекта в колонке
        /// </summary>
        public string StringFormat { get; private set; }
        /// <summary>
        /// Информация о кодировке елемента
        /// </summary>
        public CultureInfo Culture { get; protected set; }
        /// <summary>
        /// Имя свойства, используемое в качестве значения для ToolTip в этой колонке
        /// </summary>
        public string ToolTipProperty { get; protected set; }
        /// <summary>
        /// Видимо ли данное поле
        /// </summary>
        public bool IsVisible { get; protected set; }
        /// <summary>
        /// Показывать итог по столбцу
        /// </summary>
        public bool IsSum { get; protected set; }
        /// <summary>
        /// Искать по значениям столбца (поиск по полям списка)
        /// </summary>
        public bool IsFieldNameSearchable { get; set; }
    }

    public class WELVOLORColumn<T> : WELVOLORColumn
    {
        /// <summary>
        /// The base receives an empty property name and a null tooltip name, and both are filled in
        /// from the lambdas below.
        /// </summary>
        public WELVOLORColumn(Expression<Func<T, object>> property, string columnName, double width = 0, IValueConverter converter = null,
                         bool isBreakFilter = false, bool isBreakResize = false, IListViewExtComparer comparer = null, string stringFormat = null 
                        , CultureInfo culture = null, Expression<Func<T, object>> toolTipProperty = null, bool isVisible = true, bool isSum = false)
             : base("", columnName, width, converter, isBreakFilter, isBreakResize, comparer, stringFormat, culture, null, isVisible, isSum)
        {
            if (property == null) throw new ArgumentNullException("property");

            // Works on the expression text: for x => x.Name the body prints as x.Name, and a boxed
            // value type prints as Convert(x.Id), which becomes x.Id. Elements from 1 onward are
            // the members after the parameter, so x.A.B yields A.B.
            string[] prop = property.Body.ToString().Replace("Convert", "").Replace("(", "").Replace(")", "").Split('.');
            // A body with no dot, such as the bare parameter, leaves only one element and yields
            // an empty name here.
            PropertyName = string.Join(".", prop, 1, prop.Length - 1);
            if (toolTipProperty != null)
            {
                // The tooltip lambda is parsed the same way and keeps its full member path
                // as well.
                prop = toolTipProperty.Body.ToString().Replace("Convert", "").Replace("(", "").Replace(")", "").Split('.');
                ToolTipProperty = string.Join(".", prop, 1, prop.Length - 1);
            }
        }

        /// <summary>
        /// A column sorted by the number in its values (so "9" comes before "10"); format and
        /// formatCulture are StringFormat and Culture.
        /// </summary>
        public WELVOLORColumn(Expression<Func<T, object>> property, string columnName, double width, bool numericSort, IValueConverter converter = null,
                         string format = null, CultureInfo formatCulture = null)
             : this(property, columnName, width, converter, stringFormat: format, culture: formatCulture)
        {
            if (numericSort)
                Comparer = new NumericColumnComparer(PropertyName);
        }
    }
}
