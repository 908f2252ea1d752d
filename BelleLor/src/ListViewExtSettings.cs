using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using System.Windows.Controls;
using Newtonsoft.Json;
using System.IO;
using System.Collections;
using System.ComponentModel;
using System.Reflection;

namespace BelleLor
{
    /// <summary>
    /// Настройка для ListViewExt
    /// </summary>
    public class ListViewExtSettings
    {
        /// <summary>
        /// Формат времени для значения даты
        /// </summary>
        public const string DateTimeFormatConst = "dd MMMM yyyy - HH:mm:ss";
        /// <summary>
        /// Конструктор
        /// </summary>
        public ListViewExtSettings()
        {
            DateTimeFormat = DateTimeFormatConst;
        }
        /// <summary>
        /// Формат времени для значения даты
        /// </summary>
        public string DateTimeFormat { get; set; }
    }

    #region HeaderSettings
    /// <summary>
    /// Класс, описывающий состояние столбца
    /// </summary>
    public class HeaderSettings : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Типы элементов, которые как правило используются в фильтре
        /// </summary>
        public class SelectedFilterElement : INotifyPropertyChanged
        {
            /// <summary>
            /// Слово описывающее пустое значение элемента
            /// </summary>
            public const string ElementEmpty = "(Пустые)";
            /// <summary>
            /// Слово описывающее НЕ пустое значение элемента
            /// </summary>
            public const string ElementNotEmpty = "(Непустые)";

            /// <summary>
            /// Тип фильтра
            /// </summary>
            public enum FILTERELEMENTTYPE
            {
                /// <summary>
                /// Элемент значения не пустой
                /// </summary>
                FET_NOT,
                /// <summary>
                /// Пустое значение
                /// </summary>
                FET_EMPTY,
                /// <summary>
                /// Значение не пустое
                /// </summary>
                FET_NOT_EMPTY
            }
            /// <summary>
            /// Конструктор
            /// </summary>
            /// <param name="hs">Родительский HeaderSettings</param>
            public SelectedFilterElement(HeaderSettings hs)
            {
                // The parent is kept so that selection changes can raise IsAnySelected on the
                // owning column.
                headerSettings = hs;
                FreezParentPropertyChanged = false;
                FilterElementType = FILTERELEMENTTYPE.FET_NOT;
            }
            /// <summary>
            /// While this is true, IsSelected does not notify the parent. Bulk selection uses it so
            /// that IsAnySelected is raised once rather than once per element.
            /// </summary>
            internal bool FreezParentPropertyChanged { get; set; }
            /// <summary>
            /// Выбрано для фильтрации
            /// </summary>
            public bool IsSelected 
            { 
                get
                {
                    return m_IsSelected;
                }
                set
                {
                    if(m_IsSelected != value)
                    {
                        m_IsSelected = value; OnPropertyChanged("IsSelected");
                        // The parent must be set here, because a null parent throws on the first
                        // change while the flag is off.
                        if (!FreezParentPropertyChanged) headerSettings.OnPropertyChanged("IsAnySelected");
                    }
                }
            }
            /// <summary>
            /// Значение элемента
            /// </summary>
            public object Element 
            {
                get
                {
                    return m_Element;
                }
                set
                {
                    // Reference comparison for objects, so a boxed value equal to the old one
                    // still counts as a change and raises the event.
                    if (m_Element != value)
                    { 
                        m_Element = value;
                        OnPropertyChanged("Element");
                    }
                }
            }
            /// <summary>
            /// Значение имени элемента
            /// </summary>
            public string ElementName 
            {
                get
                {
                    return m_ElementName;
                }
                set
                {
                    if (m_ElementName != value)
                    { 
                        m_ElementName = value;
                        OnPropertyChanged("ElementName");
                    }
                }
            }
            /// <summary>
            /// Тип элемента
            /// </summary>
            public FILTERELEMENTTYPE FilterElementType
            {
                get
                {
                    return m_FilterElementType;
                }
                set
                {
                    if (m_FilterElementType != value)
                    {
                        m_FilterElementType = value;
                        OnPropertyChanged("FilterElementType");
                    }
                }
            }

            /// <summary>
            /// Возвращает true есди элемент типа DateTime
            /// </summary>
            public bool IsDateTime
            {
                get
                {
                    // True only for a non-null boxed DateTime, so a null Element reports false.
                    return Element is DateTime;
                }
            }
            /// <summary>
            /// Метод для событий изменения свойств
            /// </summary>
            /// <param name="propertyName">Имя свойства</param>
            private void OnPropertyChanged(string propertyName)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }
            /// <summary>
            /// Текст для отображения в списке элементов HeaderFilter окна
            /// </summary>
            /// <returns></returns>
            public override string ToString()
            {
                // ElementName may be null, and the list then shows an empty entry.
                return ElementName;
            }
            /// <summary>
            /// Обработчик событий изменения элемента
            /// </summary>
            public event PropertyChangedEventHandler PropertyChanged;
            #region Private Members
            private bool m_IsSelected;
            private object m_Element;
            private string m_ElementName;
            private FILTERELEMENTTYPE m_FilterElementType;
            private HeaderSettings headerSettings = null;
            #endregion
        }
        /// <summary>
        /// Конструктор
        /// </summary>
        public HeaderSettings()
        {
            FilterElements = new System.Collections.ObjectModel.ObservableCollection<SelectedFilterElement>();
            // Written to the field so that the constructor raises no notifications and leaves the
            // date range untouched.
            m_IsAllDatePeriod = true;
            IsVisible = true;
        }

        #region Properties
        /// <summary>
        /// Имя отображаемого столбца
        /// </summary>
        public string HeaderName { get; set; }
        /// <summary>
        /// Имя свойства попадающего в столбец
        /// </summary>
        public string HeaderPropertyName { get; set; }
        /// <summary>
        /// Направление сортировки
        /// </summary>
        public ListSortDirection? SortDirection
        {
            get
            {
                return m_SortDirection;
            }
            set
            {
                if (m_SortDirection != value) 
                { 
                    m_SortDirection = value; 
                    OnPropertyChanged("SortDirection");
                }
            }
        }
        /// <summary>
        /// Столбец видим?
        /// </summary>
        public bool IsVisible
        {
            get
            {
                return m_IsVisible;
            }
            set
            {
                if (m_IsVisible != value) 
                { 
                    m_IsVisible = value;
                    OnPropertyChanged("IsVisible");
                }
            }
        }
        /// <summary>
        /// Ширина столбца
        /// </summary>
        public double Width
        {
            get
            {
                return m_Width;
            }
            set
            {
                if (m_Width != value)
                {
                    m_Width = value; 
                    OnPropertyChanged("Width");
                }
            }
        }
        /// <summary>
        /// Binding на свойство в ListViewItem для отображения
        /// </summary>
        public Binding HeaderDisplayMemberBinding { get; set; }
        /// <summary>
        /// Элементы столбца для фильтрации
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<SelectedFilterElement> FilterElements { get; private set; }
        #endregion
        /// <summary>
        /// Определяет есть ли заданный текст в списке объектов фильтра
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public bool IsAlreadyContentFilterElement(object element)
        {
            if (element == null) return false;
            // Matches by display text, so two different values with the same ToString count as
            // duplicates. A null ElementName throws here.
            var fitleredElements = FilterElements.Where(fe => fe.ElementName.ToString() == element.ToString());
            return fitleredElements.Count() > 0;
        }
        /// <summary>
        /// Выбрано\Не выбрано(Установить\Получить) для фильтрации все элементы данного HeaderSettings
        /// </summary>
        public bool IsSelectAll
        {
            get
            {
                return _isSelectAll;
            }
            // The value is pushed to every element even when it has not changed. This
            // resynchronizes elements that were toggled one by one.
            set
            {
                for (int i = 0; i < FilterElements.Count; i++)
                {
                    // Only the last element notifies the parent, so for 3 elements IsAnySelected
                    // is raised from element 3 alone and again below.
                    FilterElements[i].FreezParentPropertyChanged = (i == FilterElements.Count - 1) ? false : true;
                    FilterElements[i].IsSelected = value;
                    FilterElements[i].FreezParentPropertyChanged = false;
                }
                if (_isSelectAll != value)
                {
                    _isSelectAll = value;
                    OnPropertyChanged("IsSelectAll");
                }
                // Raised unconditionally, because the elements may have changed even when
                // _isSelectAll did not.
                OnPropertyChanged("IsAnySelected");
            }
        }
        /// <summary>
        /// Любые субэлементы HeaderSettings выбраны
        /// </summary>
        public bool IsAnySelected
        {
            get
            {
                var selectedFitleredElements = FilterElements.Where(fe => fe.IsSelected);

                // With no values ticked, a date column is filtering exactly when a specific period
                // is chosen instead of the whole period.
                if (IsDateTimeColumn && selectedFitleredElements.Count() == 0)
                {
                    return !IsAllDatePeriod;
                }
                return selectedFitleredElements.Count() > 0;
            }
        }

        /// <summary>
        /// Включен ли режим фильтрации для данного столбца
        /// </summary>
        public bool IsFilterEnabled
        {
            get;
            set;
        }
        /// <summary>
        /// Определяет нужно ли расширять этот столбец при изменениии ширины главного окна (если требуется, то при изменении окна будет расширятся только этот столбец)
        /// </summary>
        public bool IsColumnaResizeEnabled
        {
            get;
            set;
        }
        /// <summary>
        /// Является ли этот столбец столбцом типа DateTime
        /// </summary>
        public bool IsDateTimeColumn
        {
            get;
            set;
        }
        /// <summary>
        /// Определяет включен ли режим 'Весь период'
        /// </summary>
        public bool IsAllDatePeriod
        {
            get
            {
                return m_IsAllDatePeriod;
            }
            set
            {
                if (m_IsAllDatePeriod != value)
                {
                    m_IsAllDatePeriod = value;
                    OnPropertyChanged("IsAllDatePeriod");
                    OnPropertyChanged("IsAnySelected");
                    // Returning to the whole period resets the range to the column's known bounds.
                    // Leaving it keeps the current range.
                    if (m_IsAllDatePeriod)
                    {
                        FirstDateElement = MinDate;
                        LastDateElement = MaxDate;
                    }
                }
            }
        }
        /// <summary>
        /// Максимальная дата для данного столбца
        /// </summary>
        public DateTime? MaxDate { get; set; }
        /// <summary>
        /// Минимальная дата для данного столбца
        /// </summary>
        public DateTime? MinDate { get; set; }
        /// <summary>
        /// Начало периода фильтрации по дате
        /// </summary>
        public DateTime? FirstDateElement
        {
            get
            {
                return m_FirstDateElement;
            }
            set
            {
                if (m_FirstDateElement != value) 
                { 
                    m_FirstDateElement = value; OnPropertyChanged("FirstDateElement");
                    // The date range takes part in IsAnySelected for date columns, so every bound
                    // change has to refresh it.
                    OnPropertyChanged("IsAnySelected");
                }
            }
        }
        /// <summary>
        /// Конец периода фильтрации по дате
        /// </summary>
        public DateTime? LastDateElement
        {
            get
            {
                return m_LastDateElement;
            }
            set
            {
                if (m_LastDateElement != value) 
                { 
                    m_LastDateElement = value; OnPropertyChanged("LastDateElement");
                    OnPropertyChanged("IsAnySelected");
                }
            }
        }
        /// <summary>
        /// Рассылка событий при изменении свойств объекта HeaderSettings
        /// </summary>
        /// <param name="propertyName"></param>
        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// Обработчик сообщений об изменении свойств объекта HeaderSettings
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Компаратор заравнения. Если NULL, то обычное сравнение
        /// </summary>
        public IListViewExtComparer Comparer { get; set; }
        /// <summary>
        /// Извлекает значение объекта item по указанному в HeaderSettings.HeaderDisplayMemberBinding свойству
        /// </summary>
        /// <param name="item">Target объект</param>
        /// <returns>Значение заданного в HeaderSettings.HeaderDisplayMemberBinding свойства объекта item</returns>
        internal object GetElementValue(object item)
        {
            L.Debug("");
            L.Debug("Enter method: item={0}", item);
            try
            {
                if (item == null)
                {
                    throw new ArgumentNullException("item");
                }

                object elementValue = null;


                // A plain name is read straight by reflection. A dotted path goes through
                // PropertyParseValue below.
                if (HeaderDisplayMemberBinding != null && !HeaderDisplayMemberBinding.Path.Path.Contains("."))
                {
                    PropertyInfo pi = item.GetType().GetProperty(HeaderDisplayMemberBinding.Path.Path);
                    if (pi != null) elementValue = pi.GetValue(item, null);
                }
                // HeaderDisplayMemberBinding is dereferenced here without a null check. A null
                // binding ends in an exception that is logged and rethrown.
                if (HeaderDisplayMemberBinding.Path.Path.Contains(".")) elementValue = PropertyParseValue(HeaderDisplayMemberBinding.Path.Path, item);
                // A null value skips the converter, so converters never receive null.
                if (elementValue == null) return elementValue;

                object retVal = elementValue;
                if (HeaderDisplayMemberBinding.Converter != null)
                {
                    try
                    {
                        // The converter is called with target type object and the binding's own
                        // parameter and culture.
                        retVal = HeaderDisplayMemberBinding.Converter.Convert(elementValue, typeof(object), HeaderDisplayMemberBinding.ConverterParameter, HeaderDisplayMemberBinding.ConverterCulture);
                    }
                    catch
                    {
                        //Не важно что за ошибка, данных возвращаем исходное значение
                    }
                }

                return retVal;
            }
            catch(Exception ex)
            {
                L.Exception(ex, "GetElementValue exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        /// <summary>
        /// Walks a dotted path such as Items[2].Name or Map[key].Value. Returns null as soon as an
        /// intermediate value is null or a segment does not name a property on the resolved type.
        /// </summary>
        public static object PropertyParseValue(string path, object obj)
        {
            string[] pathArray = path.Split('.');

            int i = 0;
            object objValue = obj;
            int dictionaryElementIndex = -1;
            string dictKey = null;

            while (i != pathArray.Length)
            {
                if (objValue == null) return objValue; ;
                PropertyInfo info = null;
                if (pathArray[i].Contains("[") && pathArray[i].Contains("]"))
                {
                    // The text inside the brackets is kept both as a dictionary key and, if it
                    // parses, as a list index. For "Items[2]" the key is "2" and the index is 2.
                    string iStr = new string(pathArray[i].Skip(pathArray[i].IndexOf("[")).ToArray());
                    iStr = iStr.Replace("[", "").Replace("]", "");
                    dictKey = iStr;
                    // When the text does not parse, TryParse sets the index to 0 rather than
                    // leaving it at -1. A non-numeric key on a list therefore reads element 0.
                    int.TryParse(iStr, out dictionaryElementIndex);
                    pathArray[i] = pathArray[i].Remove(pathArray[i].IndexOf("["));
                }

                Type t = objValue.GetType();
                // For a single-argument generic value, such as a list, the property is looked up
                // on the element type. For a dictionary it is looked up on the value type.
                if (t.IsGenericType && t.GetGenericArguments().Count() == 1)
                {
                    t = t.GetGenericArguments().First();
                }
                else if (t.IsGenericType && typeof(IDictionary).IsAssignableFrom(t) &&
                    t.GetGenericArguments().Count() == 2)
                {
                    t = t.GetGenericArguments().Last();
                }

                info = t.GetProperty(pathArray[i]);

                if (info == null)
                {
                    L.Error("Property name: " + pathArray[i] + " not valid in object " + objValue.ToString());
                    return null;
                }
                objValue = info.GetValue(objValue, null);
                // A list or dictionary read by this segment is indexed here, so the index or key
                // applies to this segment's value rather than to the next one.
                if ((objValue is IList) && dictionaryElementIndex != -1)
                {
                    objValue = (objValue as IList)[dictionaryElementIndex];
                }
                else if (objValue is IDictionary && dictKey != null)
                {
                    // Linear scan comparing keys by ToString. If no key matches, objValue stays
                    // the dictionary itself.
                    foreach (var item in objValue as IDictionary)
                    {
                        if (((dynamic)item).Key.ToString() == dictKey)
                        {
                            objValue = ((dynamic)item).Value;
                            break;
                        }
                    }
                }
                // Reset so the index or key applies to this segment only.
                dictionaryElementIndex = -1;
                dictKey = null;
                i++;
            }
            return objValue;
        }
        /// <summary>
        /// Type-only counterpart of PropertyParseValue. It strips indexers and steps into element
        /// or value types in the same way, without reading any values.
        /// </summary>
        public static bool PropertyValueExists(string path, Type objType)
        {
            string[] pathArray = path.Split('.');

            int i = 0;
            Type objValue = objType;
            while (i != pathArray.Length)
            {
                if (pathArray[i].IndexOf("[") != -1 && pathArray[i].IndexOf("]") != -1) pathArray[i] = pathArray[i].Remove(pathArray[i].IndexOf("["));
                PropertyInfo prop = objValue.GetProperty(pathArray[i]);
                if (prop == null) return false;
                objValue = prop.PropertyType;

                if (objValue.IsGenericType && objValue.GetGenericArguments().Count() == 1)
                {
                    objValue = objValue.GetGenericArguments().First();
                }
                else if (objValue.IsGenericType && typeof(IDictionary).IsAssignableFrom(objValue) &&
                    objValue.GetGenericArguments().Count() == 2)
                {
                    objValue = objValue.GetGenericArguments().Last();
                }

                i++;
            }
            return true;
        }

        #region Private Members
        private ListSortDirection? m_SortDirection;
        private bool m_IsVisible;
        private double m_Width;
        private bool _isSelectAll;
        private bool m_IsAllDatePeriod;
        private DateTime? m_FirstDateElement = null;
        private DateTime? m_LastDateElement = null;
        #endregion
    }
    #endregion //HeaderSettings
}
