/*
 * Turns a WPF ComboBox into a multi-select list of check items. The nested collection watches each
 * element's IsChecked and raises CheckChanged. The combo box turns that into a SelectionChanged
 * carrying the checked elements, and sets Text to the collection's summary string. Selection made
 * by the base ComboBox itself is swallowed, so SelectionChanged fires only for check changes and
 * collection edits. All of this needs ItemsSource to be a CheckElementCollection assigned through
 * CheckedElements.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace BelleLor
{
    /// <summary>
    /// Комбобокс со множественным выбором (с флагами)
    /// </summary>
    public class CheckedComboBox : ComboBox
    {
        /// <summary>
        /// Marker routed event that tags internally built SelectionChangedEventArgs.
        /// OnSelectionChanged reacts only to args carrying it and re-raises them as the standard
        /// Selector.SelectionChangedEvent.
        /// </summary>
        public static readonly RoutedEvent CheckChangedEvent = EventManager.RegisterRoutedEvent("CheckChanged", RoutingStrategy.Bubble, typeof(SelectionChangedEventHandler), typeof(CheckedComboBox));
        // --- Г Л А В Н Ы Й    К О Д
        public CheckedComboBox()
        {
            DefaultName = "Все";
        }

        /// <summary>
        /// Text shown when no element is checked; the constructor sets it to "Все".
        /// </summary>
        public string DefaultName { get; set; }

        /// <summary>
        /// Коллекция выбранных элементов. При присвоении этому свойству, ItemsSource меняется на новую коллекцию
        /// </summary>
        public CheckElementCollection CheckedElements
        {
            // When ItemsSource is null, an empty collection is created through the setter so its
            // handlers get attached. Returns null if ItemsSource holds some other collection type.
            get
            {
                if (ItemsSource == null)
                    CheckedElements = new CheckElementCollection();
                return ItemsSource as CheckElementCollection;
            }
            // Handlers leave the previous collection before joining the new one, so the old
            // collection stops driving this control. The final call refreshes Text and raises
            // SelectionChanged at once for the new check state.
            set
            {
                if (ItemsSource != null)
                {
                    (ItemsSource as CheckElementCollection).CheckChanged -= ItemsSource_CheckChanged;
                    (ItemsSource as CheckElementCollection).CollectionChanged -= value_CollectionChanged;
                }
                value.CheckChanged += ItemsSource_CheckChanged;
                value.CollectionChanged += value_CollectionChanged;
                ItemsSource = value;
                ItemsSource_CheckChanged();
            }
        }

        /// <summary>
        /// Adding, removing or replacing elements can change the checked set, so a collection
        /// change raises the same SelectionChanged as a check change.
        /// </summary>
        void value_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (CheckedElements != null)
                OnSelectionChanged(new SelectionChangedEventArgs(CheckChangedEvent, new List<CheckElement>(), CheckedElements.Where(x => x.IsChecked).ToList()));
        }

        /// <summary>
        /// Only args tagged with CheckChangedEvent pass; the ComboBox's own selection args use
        /// another routed event and are dropped without calling base. Example: with A and C checked
        /// among A, B, C the text becomes "A; C". With none checked the summary is empty and
        /// DefaultName shows. With all checked, or no elements at all, it reads "Все".
        /// </summary>
        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            if (e.RoutedEvent == CheckChangedEvent)
            {
                // RemovedItems stays empty and AddedItems holds every currently checked element,
                // not just the one that changed.
                base.OnSelectionChanged(new SelectionChangedEventArgs(Selector.SelectionChangedEvent, e.RemovedItems, e.AddedItems));
                Text = CheckedElements.ToString();
                if (string.IsNullOrEmpty(Text))
                {
                    Text = DefaultName;
                }
            }
        }


        void ItemsSource_CheckChanged()
        {
            //Логика работает только при исопльзовании колекции CheckedComboBox. Для всех остальных ItemsSource OnSelectionChange не вызывается.
            if (CheckedElements != null)
                OnSelectionChanged(new SelectionChangedEventArgs(CheckChangedEvent, new List<CheckElement>(), CheckedElements.Where(x => x.IsChecked).ToList()));
        }

        /// <summary>
        /// Коллекция выбранных элементов комбобокса CheckedComboBox
        /// </summary>
        public class CheckElementCollection : ObservableCollection<CheckElement>
        {
            public CheckElementCollection() : base() { }
            public CheckElementCollection(IEnumerable<CheckElement> elements)
            {
                // A null sequence is rejected up front; each element goes through Add, so
                // InsertItem subscribes to it.
                if (elements == null) throw new ArgumentNullException("elements");
                foreach (var elem in elements)
                    Add(elem);
            }

            protected override void RemoveItem(int index)
            {
                var item = Items.Count > index ? Items[index] : null;
                if (item != null)
                    item.PropertyChanged -= item_PropertyChanged;
                base.RemoveItem(index);
            }

            protected override void InsertItem(int index, CheckElement item)
            {
                // Unsubscribing first keeps at most one handler from this collection on an
                // element, even if the same element is inserted again.
                item.PropertyChanged -= item_PropertyChanged;
                item.PropertyChanged += item_PropertyChanged;
                base.InsertItem(index, item);
            }

            protected override void SetItem(int index, CheckElement item)
            {
                item.PropertyChanged -= item_PropertyChanged;
                item.PropertyChanged += item_PropertyChanged;
                base.SetItem(index, item);
            }



            /// <summary>
            /// Only IsChecked changes are forwarded; other property changes are ignored.
            /// </summary>
            void item_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                if (e.PropertyName == "IsChecked" && CheckChanged != null)
                    CheckChanged();
            }


            protected override void ClearItems()
            {
                // Handlers are detached here because base.ClearItems does not go through
                // RemoveItem.
                foreach (CheckElement item in Items)
                {
                    item.PropertyChanged -= item_PropertyChanged;
                }
                base.ClearItems();
            }
            /// <summary>
            /// Событие сработает при любом изменении IsChecked в любом элементе коллекции
            /// </summary>
            public event Action CheckChanged;

            public override string ToString()

            {
                // Returns "Все" when every element is checked. Otherwise joins the checked
                // elements with "; " and cuts the trailing separator, giving an empty string when
                // none are checked.
                if (this.Items.All(x => x.IsChecked))
                    return "Все";
                else
                {
                    var sb = new StringBuilder();
                    foreach (CheckElement item in this.Items)
                        if (item.IsChecked) { sb.Append(item); sb.Append("; "); }
                    if (sb.Length != 0)
                        sb.Remove(sb.Length - 2, 2);
                    return sb.ToString();
                }
            }
        }

        /// <summary>
        /// Элемент комбобокса CheckedComboBox
        /// </summary>
        public class CheckElement : INotifyPropertyChanged
        {
            bool _Checked;
            /// <summary>
            /// Если true - элемент выбран (надстановлен флаг)
            /// </summary>
            public bool IsChecked
            {
                get { return _Checked; }
                set
                {
                    if (value != _Checked)
                    {
                        _Checked = value;
                        if (PropertyChanged != null)
                            PropertyChanged(this, new PropertyChangedEventArgs("IsChecked"));
                    }
                }
            }
            /// <summary>
            /// Имя отображаемого элемета. Можно указать его заранее или оно будет сгенерировано элементом управления в методе ToString()
            /// </summary>
            public string Name { get; set; }
            /// <summary>
            /// Ваше значение наполнения
            /// </summary>
            public object Content { get; set; }
            /// <summary>
            /// Display text falls back from Name to Content's string, then to an empty string when
            /// both are missing.
            /// </summary>
            public override string ToString()
            {
                if (!string.IsNullOrEmpty(Name))
                    return Name;
                return Content != null ? Content.ToString() : "";
            }

            public event PropertyChangedEventHandler PropertyChanged;
        }
    }
}
