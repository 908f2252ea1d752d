/*
 * Hosts a ListView whose GridView columns are built by reflection from an item type and a map of
 * property paths to header texts; each column header gets a HeaderSettings object as its
 * DataContext, and the control subscribes to that object's change notifications. Header clicks
 * cycle a column's SortDirection, and the HeaderSettingsPropertyChanged handler turns that into a
 * CustomSort on the default collection view. The filter button fills the header's FilterElements
 * from current item values and opens a shared context menu; a change of "IsAnySelected" then
 * rebuilds one combined Filter through FilterColumnHelperManager. SetSourceItemType has to run
 * first, because it creates the headers and records the item type that the sort and filter helpers
 * receive. Column widths round-trip as semicolon-separated text, and selection changes are
 * reported through SelectedChanged together with the mouse state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;


namespace BelleLor
{
    /// <summary>
    /// Interaction logic for ListViewExt.xaml
    /// </summary>
    public partial class ListViewExt : UserControl, IDisposable
    {
        /// <summary>
        /// Subscribers receive the same accumulated selection list instance on every call, whether
        /// the right mouse button is down, and the X and Y values of Mouse.GetPosition(null).
        /// </summary>
        public delegate void OnSelectedChanged(List<Object> element, bool isRightButton, double mouseX, double mouseY);
        public event OnSelectedChanged SelectedChanged;

        /// <summary>
        /// Set by SetSourceItemType and passed to the sort and filter helpers; it is null until
        /// that call.
        /// </summary>
        private Type m_SourceItemType;
        /// <summary>
        /// Reused for every filter rebuild: it is cleared and refilled with one helper per column
        /// each time any header's "IsAnySelected" changes.
        /// </summary>
        private FilterColumnHelperManager m_FilterColumnHelperManager = new FilterColumnHelperManager();

        /// <summary>
        /// Registered under the name "GroupStyle" with its key kept internal, so outside code can
        /// only read it. The metadata default is one collection shared by every instance, which is
        /// why the constructor stores a new collection per control.
        /// </summary>
        internal static readonly DependencyPropertyKey GroupStylesPropertyKey = DependencyProperty.RegisterReadOnly("GroupStyle",
            typeof(ObservableCollection<GroupStyle>), typeof(ListViewExt), new FrameworkPropertyMetadata(new ObservableCollection<GroupStyle>()));

        public static readonly DependencyProperty GroupStylesProperty = GroupStylesPropertyKey.DependencyProperty;

        /// <summary>
        /// No metadata is given, so the default is Visibility.Visible; the constructor switches it
        /// to Collapsed.
        /// </summary>
        public static readonly DependencyProperty IsSearchPanelVisibleProperty = DependencyProperty.Register("IsSearchPanelVisible",
            typeof(Visibility), typeof(ListViewExt));

        /// <summary>
        /// The default is false, so setting it to true in the constructor is a real change and runs
        /// IsVirtualizePropertyChanged once per control.
        /// </summary>
        public static readonly DependencyProperty IsVirtualizeProperty = DependencyProperty.Register(
            "IsVirtualize", typeof(bool), typeof(ListViewExt), new PropertyMetadata(new PropertyChangedCallback(IsVirtualizePropertyChanged)));

        private ScrollBar m_Sb;
        /// <summary>
        /// Reads back null when ItemsSource is not an IList, and the sort code passes this value to
        /// CollectionViewSource.GetDefaultView.
        /// </summary>
        public IList ElementCollection
        {
            get { return listViewExt.ItemsSource as IList; }
            set { listViewExt.ItemsSource = value; }
        }

        /// <summary>
        /// Accumulates the selected items across SelectionChanged events and is passed by reference
        /// to SelectedChanged subscribers; it is emptied only when a selection change happens while
        /// ItemsSource is null.
        /// </summary>
        private List<Object> list = new List<Object>() ;

        #region ctor
        /// <summary>
        /// InitializeComponent must run before any dependency property is set, because the
        /// IsVirtualize callback and the event hookups below use the listViewExt element it
        /// creates.
        /// </summary>
        public ListViewExt()
        {
            m_SourceItemType = null;
            InitializeComponent();

            #region dependency props
            // Replaces the shared metadata default, so that group styles added to one control
            // don't appear in every other ListViewExt.
            SetValue(GroupStylesPropertyKey, new ObservableCollection<GroupStyle>());
            IsSearchPanelVisible = Visibility.Collapsed;
            IsVirtualize = true;
            #endregion

            Loaded += ListViewExtLoaded;

            IsAutoClearFilter = false;

            GroupStyles.CollectionChanged += GroupStyles_CollectionChanged;

            listViewExt.MouseDoubleClick += listViewExt_MouseDoubleClick;
            ((INotifyCollectionChanged)listViewExt.Items).CollectionChanged += (s, e) => UpdateSums();
            // Under the lock, entries whose target has been collected are pruned, and then this
            // control is added as a weak reference, so the list never keeps a control alive.
            lock (m_Instances)
            {
                m_Instances.RemoveAll(r => { ListViewExt l; return !r.TryGetTarget(out l); });
                m_Instances.Add(new WeakReference<ListViewExt>(this));
            }
        }

        /// <summary>
        /// Detaches this control's handlers, including the one on each column header's
        /// HeaderSettings, so that those settings objects stop referencing it; it then drops the
        /// item source.
        /// </summary>
        public void Dispose()
        {
            Loaded -= ListViewExtLoaded;
            GroupStyles.CollectionChanged -= GroupStyles_CollectionChanged;

            // The cast assumes the View is a GridView and throws InvalidCastException otherwise;
            // headers without a HeaderSettings DataContext are skipped.
            GridView gv = (GridView)listViewExt.View;
            foreach (GridViewColumn c in gv.Columns)
            {
                GridViewColumnHeader hr = c.Header as GridViewColumnHeader;

                if (hr == null || hr.DataContext == null)
                {
                }
                else
                {
                    HeaderSettings settings = hr.DataContext as HeaderSettings;
                    if (settings == null) continue;
                    settings.PropertyChanged -= HeaderSettingsPropertyChanged;
                }
            }
            ElementCollection = null;
        }

        /// <summary>
        /// Turns a change in GroupStyles into the callback's arguments, using only the first new
        /// item. For an Add of style X the ListView ends up with just X, so the most recent
        /// addition wins. Remove, Replace and Reset leave newValue null, which clears every group
        /// style on the ListView.
        /// </summary>
        private void GroupStyles_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            object newValue = null;
            object oldValue = null;
            if (e.Action == NotifyCollectionChangedAction.Add || e.Action == NotifyCollectionChangedAction.Remove)
            {
                if (e.NewItems != null && e.NewItems.Count > 0) newValue = e.NewItems[0];
            }
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                if (e.OldItems.Count > 0) oldValue = e.OldItems[0];
            }
            GroupStylesChangedCallBack(this, new DependencyPropertyChangedEventArgs(ListViewExt.GroupStylesProperty, oldValue, newValue));
        }

        /// <summary>
        /// Has the PropertyChangedCallback signature but is only called from the handler above; it
        /// ignores OldValue and rebuilds ListView.GroupStyle from NewValue alone.
        /// </summary>
        private static void GroupStylesChangedCallBack(DependencyObject property, DependencyPropertyChangedEventArgs args)
        {
            ListViewExt ext = (ListViewExt)property;
            ext.ListView.GroupStyle.Clear();
            if (args.NewValue != null)
            {
                ext.ListView.GroupStyle.Add((GroupStyle)args.NewValue);
            }
        }

        public ObservableCollection<GroupStyle> GroupStyles
        {
            get { return (ObservableCollection<GroupStyle>)GetValue(GroupStylesProperty); }
        }

        public Visibility IsSearchPanelVisible
        {
            get { return (Visibility)GetValue(IsSearchPanelVisibleProperty); }
            set { SetValue(IsSearchPanelVisibleProperty, value); }
        }

        public bool IsVirtualize
        {
            get { return (bool)GetValue(IsVirtualizeProperty); }
            set { SetValue(IsVirtualizeProperty, value); }
        }

        /// <summary>
        /// True selects recycling virtualization with item-based scrolling (CanContentScroll).
        /// False turns virtualization off and switches to pixel scrolling. Deferred scrolling is
        /// disabled in both cases, so the content moves while the thumb is dragged.
        /// </summary>
        private static void IsVirtualizePropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            ListViewExt ext = obj as ListViewExt;
            if ((bool)e.NewValue)
            {
                VirtualizingPanel.SetIsVirtualizing(ext.ListView, true);
                VirtualizingPanel.SetVirtualizationMode(ext.ListView, VirtualizationMode.Recycling);
                ScrollViewer.SetCanContentScroll(ext.ListView, true);
                ScrollViewer.SetIsDeferredScrollingEnabled(ext.ListView, false);
            }
            else
            {
                VirtualizingPanel.SetIsVirtualizing(ext.ListView, false);
                ScrollViewer.SetCanContentScroll(ext.ListView, false);
                ScrollViewer.SetIsDeferredScrollingEnabled(ext.ListView, false);
            }
        }
        #endregion

        private void ListViewExtLoaded(object sender, RoutedEventArgs e)
        {
            ResizeColumns();
        }


        #region popups

        /// <summary>
        /// Toggled through FindMode by Image_MouseUp and Ctrl+F, and cleared by
        /// allSelectedCheckBox_Click.
        /// </summary>
        bool _isFindMode = false;
        #endregion

        #region search panel events text changed
        private void textFind_TextChanged(object sender, TextChangedEventArgs e)
        {
            ListCollectionView view = (ListCollectionView)CollectionViewSource.GetDefaultView(listViewExt.ItemsSource);
        }
        #endregion



        #region public custom control methods and properties
        /// <summary>
        /// Returns without touching the existing columns when columnNames is null; otherwise it
        /// rebuilds every column. Properties that carry a DescriptionAttribute first add binding
        /// setters to the shared cellStyle. Then each columnNames key, in dictionary enumeration
        /// order, becomes a column. columnIndex counts only the columns actually created, and it
        /// indexes columnWidths, the breaking lists, columnSorters and columnConverters. With keys
        /// "A", "Missing", "B", column B gets index 1, not 2.
        /// </summary>
        public void SetSourceItemType(Type sourceItemType, Dictionary<string, string> columnNames, Dictionary<int, double> columnWidths,
            Dictionary<int, IValueConverter> columnConverters,
            List<int> isBreakingFilterColumnIndexes = null, List<int> isBreakingResizeColumnIndexes = null, Dictionary<int, IListViewExtComparer> columnSorters = null)
        {
            if (columnNames == null) return;
            ((GridView)listViewExt.View).Columns.Clear();
            m_SourceItemType = sourceItemType;
            // Only public properties are returned, and a null sourceItemType throws here, after
            // the existing columns have already been cleared.
            PropertyInfo[] ponfos = sourceItemType.GetProperties();
            int columnIndex = 0;
            List<int> isBreakingColumnIndexes = new List<int>();
            IList<GridViewColumn> columnCollection = null;

            if (columnNames != null) columnCollection = new List<GridViewColumn>(columnNames.Count);
            // The cellStyle resource is shared and extended here (replaced by a derived copy once
            // sealed), so setters added here persist across later calls. Only the Background setter
            // is guarded against duplicates;
            // repeated calls add further Foreground, FontWeight and ToolTip setters.
            Style cellStyle = (Style)listViewExt.Resources["cellStyle"];
            if (cellStyle.IsSealed)
            {
                cellStyle = new Style(cellStyle.TargetType, cellStyle);
                listViewExt.Resources["cellStyle"] = cellStyle;
            }

            for (int k = 0; k < ponfos.Length; k++)
            {
                // Only the first DescriptionAttribute declared directly on the property is read;
                // its Description text decides which cell style setter, if any, gets bound to that
                // property.
                DescriptionAttribute[] descriptions = (DescriptionAttribute[])ponfos[k].GetCustomAttributes(typeof(DescriptionAttribute), false);

                if (descriptions.Length > 0)
                {

                    #region service
                    if (descriptions[0].Description == "Service")
                    {
                    }
                    #endregion
                    else if (descriptions[0].Description == "BackgroundBrush")
                    {
                        // When several properties are marked "BackgroundBrush", only the first one
                        // found gets bound.
                        bool isBackgroundSetterExist = false;
                        foreach (SetterBase sb in cellStyle.Setters)
                        {
                            if (sb is Setter && (sb as Setter).Property == Control.BackgroundProperty)
                            {
                                isBackgroundSetterExist = true;
                                break;
                            }
                        }
                        if (!isBackgroundSetterExist)
                        {
                            // The path is relative to the row item, because each cell's
                            // DataContext is the item of its row.
                            Binding bbr = new Binding(ponfos[k].Name);
                            Setter setterBR = new Setter(Control.BackgroundProperty, bbr);
                            cellStyle.Setters.Add(setterBR);
                        }
                    }
                    else if (descriptions[0].Description == "ForegroundBrush")
                    {
                        Binding bfr = new Binding(ponfos[k].Name);
                        Setter setterFR = new Setter(Control.ForegroundProperty, bfr);
                        cellStyle.Setters.Add(setterFR);
                    }
                    else if (descriptions[0].Description == "FontWeight")
                    {
                        Binding bfw = new Binding(ponfos[k].Name);
                        Setter setterFW = new Setter(Control.FontWeightProperty, bfw);
                        cellStyle.Setters.Add(setterFW);
                    }
                    else if (descriptions[0].Description == "ToolTip")
                    {
                        Binding bfw = new Binding(ponfos[k].Name);
                        Setter setterFW = new Setter(Control.ToolTipProperty, bfw);
                        cellStyle.Setters.Add(setterFW);
                    }
                    else
                    {
                    }
                }
                else
                {
                }
            }


            List<string> duplicateProprtyName = new List<string>();
            foreach (var key in columnNames.Keys)
            {
                String path = key;
                String pathView = key;

                // A plain key must be a public property of the type. A dotted key such as
                // "Customer.Name" is checked segment by segment through the declared property
                // types. Keys that fail either check produce no column and don't advance
                // columnIndex.
                if (!key.Contains("."))
                {
                    if (sourceItemType.GetProperty(key) == null)
                    {
                        System.Diagnostics.Debug.WriteLine("WARNING! Source type don't contain property name: " + key);
                        continue;
                    }
                }
                else
                {
                    if (!PropertyValueExists(key, sourceItemType))
                    {
                        System.Diagnostics.Debug.WriteLine("WARNING! Source type don't contain property name(key contains): " + key);
                        continue;
                    }
                    else
                    {
                        if (duplicateProprtyName.Contains(key))
                        {
                            System.Diagnostics.Debug.WriteLine("WARNING! Duplicate property(name alredy exist): " + key);
                            continue;
                        }
                    }

                }


                // This single Binding is stored in HeaderSettings and also used by the cell
                // template. A converter assigned below therefore applies both to the cell text and
                // to the filter and sort helpers that read HeaderDisplayMemberBinding.Converter.
                Binding b = new Binding(path);

                GridViewColumn column = new GridViewColumn();
                GridViewColumnHeader columnHeader = new GridViewColumnHeader();
                columnHeader.MinWidth = 8.0;

                columnHeader.Content = columnNames[path];

                column.Header = columnHeader;

                HeaderSettings headerSettings = new HeaderSettings();
                headerSettings.HeaderPropertyName = path;
                headerSettings.HeaderDisplayMemberBinding = b;
                headerSettings.HeaderName = ((GridViewColumnHeader)column.Header).Content.ToString();

                // The width is only set when the caller supplies one, and it is raised to at least
                // 30, so 12 becomes 30; columns without an entry keep the GridViewColumn default
                // width.
                if (columnWidths != null && columnWidths.ContainsKey(columnIndex))
                {
                    if (columnWidths[columnIndex] >= 30)
                        column.Width = columnWidths[columnIndex];
                    else column.Width = 30;
                }



                // A column in this list ignores splitter drags in ColumnSplitter_DragDelta.
                if (isBreakingResizeColumnIndexes != null && isBreakingResizeColumnIndexes.Contains(columnIndex))
                    headerSettings.IsColumnaResizeEnabled = false;
                else
                    headerSettings.IsColumnaResizeEnabled = true;

                if (isBreakingFilterColumnIndexes != null && isBreakingFilterColumnIndexes.Contains(columnIndex))
                    headerSettings.IsFilterEnabled = false;
                else
                    headerSettings.IsFilterEnabled = true;

                // A column with a supplied comparer sorts through it; all other columns fall back
                // to SortColumnHelper in HeaderSettingsPropertyChanged.
                if (columnSorters != null && columnSorters.ContainsKey(columnIndex))
                    headerSettings.Comparer = columnSorters[columnIndex];
                else
                    headerSettings.Comparer = null;


                (column.Header as GridViewColumnHeader).DataContext = headerSettings;
                // Dispose removes this subscription again; it is the only way sort and filter
                // changes on the header reach the view.
                headerSettings.PropertyChanged += HeaderSettingsPropertyChanged;

                // The converter has to be assigned before the Binding is handed to the template
                // factory below, because WPF doesn't allow a binding to change once it is in use.
                if (columnConverters != null && columnConverters.ContainsKey(columnIndex)) b.Converter = columnConverters[columnIndex];

                #region template

                // Each cell is a TextBlock bound through the column's Binding and trimmed with an
                // ellipsis when the text is wider than the column.
                DataTemplate columnTemplate = new DataTemplate();

                FrameworkElementFactory factoryText = new FrameworkElementFactory(typeof(System.Windows.Controls.TextBlock));
                factoryText.SetBinding(TextBlock.TextProperty, b);
                factoryText.SetValue(TextBlock.TextTrimmingProperty, TextTrimming.CharacterEllipsis);

                columnTemplate.VisualTree = factoryText;

                column.CellTemplate = columnTemplate;

                #endregion

                ((GridView)listViewExt.View).Columns.Add(column);
                columnIndex++;

            }

            // Runs only after every column has been added, so both calls see the complete column
            // set.
            RestoreColumnSettings();
            ResizeColumns();
        }

        /// <summary>
        /// Joins each column's ActualWidth with ";" in the current culture, for example "120;80.5";
        /// GetColumnWidths(string) parses that text back.
        /// </summary>
        public string GetColumnWidths()
        {
            GridView viewHolder = ListView.View as GridView;
            if (viewHolder == null) return string.Empty;

            return String.Join(";", viewHolder.Columns.Select(w => w.ActualWidth.ToString()).ToArray());
        }

        /// <summary>
        /// Returns null for null or empty text, or when any segment fails Double.Parse, which uses
        /// the current culture. "120;80.5" gives {0:120, 1:80.5}, while "120;" fails on its empty
        /// segment and gives null. The result has the index-keyed form that SetSourceItemType
        /// accepts as columnWidths.
        /// </summary>
        public Dictionary<int, double> GetColumnWidths(string setting)
        {
            if (string.IsNullOrEmpty(setting)) return null;

            double[] widths = null;
            try
            {
                widths = setting.Split(';').Select(s => Double.Parse(s)).ToArray();
            }
            catch
            {
                return null;
            }

            Dictionary<int, double> retArray = null;
            if (widths != null)
            {
                retArray = new Dictionary<int, double>();
                for (int i = 0; i < widths.Length; i++)
                {
                    retArray.Add(i, widths[i]);
                }
            }

            return retArray;
        }

        /// <summary>
        /// Reports the first column, from left to right, that has a non-null SortDirection; when no
        /// column is sorted, the outputs stay -1 and null.
        /// </summary>
        public void GetColumnSorting(out int columnIndex, out ListSortDirection? direction)
        {
            columnIndex = -1;
            direction = null;
            GridView gridView = (GridView)listViewExt.View;
            if (gridView.Columns.Count <= columnIndex) return;

            for (int i = 0; i < gridView.Columns.Count; i++)
            {
                GridViewColumn column = gridView.Columns[i];

                GridViewColumnHeader hr = column.Header as GridViewColumnHeader;

                if (hr == null || hr.DataContext == null)
                {
                }
                else
                {
                    HeaderSettings settings = hr.DataContext as HeaderSettings;

                    if (settings == null) continue;

                    if (settings.SortDirection != null)
                    {
                        columnIndex = i;
                        direction = settings.SortDirection;
                        break;
                    }
                }
            }
        }

        public void SetColumnSorting(int columnIndex, ListSortDirection? direction)
        {
            GridView gridView = (GridView)listViewExt.View;
            // An index outside the columns is ignored. Setting the property
            // raises the change notification that applies the sort, so the equality check avoids
            // resorting when the direction is unchanged.
            if (columnIndex < 0 || gridView.Columns.Count <= columnIndex) return;

            // Columns whose header isn't a GridViewColumnHeader with a HeaderSettings DataContext
            // are left alone.
            GridViewColumnHeader hr = gridView.Columns[columnIndex].Header as GridViewColumnHeader;

            if (hr == null || hr.DataContext == null) return;


            HeaderSettings settings = hr.DataContext as HeaderSettings;
            if (settings == null) return;
            if (settings.SortDirection != direction)
                settings.SortDirection = direction;
        }

        #endregion

        #region ClearList

        /// <summary>
        /// Only the item source is dropped; columns, header settings and the cell style stay as
        /// they are.
        /// </summary>
        public void ClearList()
        {
            listViewExt.ItemsSource = null;
        }


        #endregion

        #region utils

        private delegate void AddElement(Object item);

        private delegate void ClearElements();


        #region property parse

        /// <summary>
        /// Walks a dotted path on the runtime types of the values. For "Customer.Name" it reads
        /// item.Customer and then that object's Name. An unknown segment throws ArgumentException,
        /// and a null value partway along throws NullReferenceException on GetType.
        /// </summary>
        private static object PropertyParseValue(string path, object obj)
        {
            string[] properties = path.Split(new char[] { '.' });

            int i = 0;
            object value = obj; // the property should be defined in first object parameter

            while (i != properties.Length)
            {
                PropertyInfo info = value.GetType().GetProperty(properties[i]);
                if (info == null) throw new ArgumentException("Property name: " + properties[i] + " not valid in object " + value.ToString());
                value = info.GetValue(value, null);
                i++;
            }

            return value;
        }

        /// <summary>
        /// Checks a dotted path against the declared property types, so a property that exists only
        /// on a runtime subtype of a segment is reported missing.
        /// </summary>
        private static bool PropertyValueExists(string path, Type objType)
        {
            string[] properties = path.Split(new char[] { '.' });

            int i = 0;
            Type subType = objType;

            while (i != properties.Length)
            {
                PropertyInfo info = subType.GetProperty(properties[i]);
                if (info == null) return false;
                subType = info.PropertyType;
                i++;
            }

            return true;
        }
        #endregion



        #endregion

        public ListView ListView
        {
            get
            {
                return listViewExt;
            }
        }

        /// <summary>
        /// An index at or beyond the column count is ignored. The header's DataContext is cast
        /// directly, so a non-HeaderSettings context throws.
        /// </summary>
        public void ClearFilterList(int ColumnIndex)
        {
            if (((GridView)listViewExt.View).Columns.Count <= ColumnIndex) return;

            GridViewColumn column = ((GridView)listViewExt.View).Columns[ColumnIndex];
            if (column.Header is GridViewColumnHeader)
            {
                GridViewColumnHeader columnHeader = (GridViewColumnHeader)column.Header;
                HeaderSettings headerSettings = (HeaderSettings)columnHeader.DataContext;

                if (headerSettings != null) headerSettings.FilterElements.Clear();
            }
        }

        /// <summary>
        /// True when any header's FilterElements list is non-empty; Button_Click fills that list
        /// whenever the filter popup opens, whether or not any entry is selected.
        /// </summary>
        public bool IsFiltered
        {
            get
            {
                foreach (GridViewColumn column in ((GridView)listViewExt.View).Columns)
                {
                    if (column.Header is GridViewColumnHeader)
                    {
                        GridViewColumnHeader columnHeader = (GridViewColumnHeader)column.Header;
                        HeaderSettings headerSettings = (HeaderSettings)columnHeader.DataContext;

                        if (headerSettings != null && headerSettings.FilterElements.Count > 0) return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// When true, closing the filter popup sets IsSelectAll to false on every column.
        /// </summary>
        public bool IsAutoClearFilter { get; set; }


        /// <summary>
        /// Handles two notifications from the HeaderSettings objects. "IsAnySelected" rebuilds one
        /// helper per column and assigns FilterAllColumn as the view's Filter; assigning a Filter
        /// makes the view re-evaluate every item. "SortDirection" assigns a CustomSort or clears
        /// it. The casts to ListCollectionView rely on the item source being an IList, whose
        /// default view has that type.
        /// </summary>
        private void HeaderSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsAnySelected")
            {
                listViewExt.SetValue(ScrollViewer.CanContentScrollProperty, false);
                ListCollectionView lcv = (ListCollectionView)CollectionViewSource.GetDefaultView(listViewExt.ItemsSource);

                if (lcv.CanFilter)
                {
                    m_FilterColumnHelperManager.Clear();

                    IValueConverter icolumnConver = null;
                    foreach (GridViewColumn column in ((GridView)listViewExt.View).Columns)
                    {
                        // Every column is assumed to have a GridViewColumnHeader with a
                        // HeaderSettings context; the item type and each column's binding path and
                        // converter go into its helper.
                        HeaderSettings headerSettings = (HeaderSettings)((GridViewColumnHeader)column.Header).DataContext;
                        icolumnConver = headerSettings.HeaderDisplayMemberBinding.Converter;
                        m_FilterColumnHelperManager.CreateHelper(headerSettings, m_SourceItemType, headerSettings.HeaderDisplayMemberBinding.Path.Path, icolumnConver);
                    }
                    lcv.Filter = m_FilterColumnHelperManager.FilterAllColumn;
                }
                listViewExt.SetValue(ScrollViewer.CanContentScrollProperty, true);
            }
            else if (e.PropertyName == "SortDirection")
            {
                HeaderSettings headerSettings = sender as HeaderSettings;
                if (headerSettings == null) return;

                if (headerSettings.SortDirection != null)
                {
                    if (headerSettings.Comparer == null)
                    {
                        ((ListCollectionView)CollectionViewSource.GetDefaultView(ElementCollection)).CustomSort = new SortColumnHelper(headerSettings.SortDirection.Value, headerSettings, m_SourceItemType);
                    }
                    else
                    {
                        // The direction is copied onto the comparer before it is assigned, because
                        // assigning CustomSort re-sorts immediately.
                        headerSettings.Comparer.Direction = headerSettings.SortDirection;
                        ((ListCollectionView)CollectionViewSource.GetDefaultView(ElementCollection)).CustomSort = headerSettings.Comparer;
                    }
                }
                else
                {
                    ((ListCollectionView)CollectionViewSource.GetDefaultView(ElementCollection)).CustomSort = null;
                }
            }
        }

        /// <summary>
        /// Sets the new width to the current actual width plus the drag change, with 30 as the
        /// lower limit: 100 dragged by -85 gives 15, which becomes 30. Columns with resizing
        /// disabled ignore the drag.
        /// </summary>
        private void ColumnSplitter_DragDelta(object sender, DragDeltaEventArgs e)
        {

            Thumb hitThumb = (Thumb)e.OriginalSource;
            GridViewColumnHeader parentGridViewColumnHeader = (GridViewColumnHeader)hitThumb.TemplatedParent;
            GridViewColumn parentGridViewColumn = parentGridViewColumnHeader.Column;
            if (parentGridViewColumn == null) return;

            HeaderSettings headerSettings = (HeaderSettings)parentGridViewColumnHeader.DataContext;
            if (!headerSettings.IsColumnaResizeEnabled) return;

            double newWidth = parentGridViewColumn.ActualWidth + e.HorizontalChange;
            parentGridViewColumn.Width = newWidth >= 30 ? newWidth : 30;

            ResizeColumns();
        }

        /// <summary>
        /// Opens the filter popup for the clicked header. It reads the column's value from every
        /// item in ItemsSource, not only from the items currently shown. It drops stale plain
        /// entries, adds the new display texts, makes sure both special entries exist, sorts the
        /// list, and shows the shared popup at the mouse.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (listViewExt.ItemsSource == null) return;

            ContextMenu dialog = (ContextMenu)listViewExt.Resources["filterDialog"];


            GridViewColumnHeader parentGridViewColumnHeader = (GridViewColumnHeader)((Button)e.OriginalSource).TemplatedParent;

            if (parentGridViewColumnHeader.Column == null) return;

            HeaderSettings headerSettings = (HeaderSettings)parentGridViewColumnHeader.DataContext;

            List<object> elemnts = null;

            Binding displayBinding = headerSettings.HeaderDisplayMemberBinding;
            if (displayBinding != null && !displayBinding.Path.Path.Contains("."))
            {
                // Undotted paths are read with a reflection lookup on each item's runtime type;
                // dotted paths go through PropertyParseValue.
                IEnumerable<object> onlyProperty = (listViewExt.ItemsSource as IEnumerable<object>).Select(p =>
                    p.GetType().GetProperty(displayBinding.Path.Path).GetValue(p, null));


                elemnts = onlyProperty.ToList();
            }
            else if (displayBinding.Path.Path.Contains("."))
            {
                IEnumerable<object> onlyProperty = (listViewExt.ItemsSource as IEnumerable<object>).Select(p =>
                    PropertyParseValue(displayBinding.Path.Path, p));

                elemnts = onlyProperty.ToList();
            }

            if (elemnts == null) return;

            //cleanup for old elements
            List<HeaderSettings.SelectedFilterElement> removeList = new List<HeaderSettings.SelectedFilterElement>();
            // Only FET_NOT (plain value) entries whose value has vanished from the data are
            // deselected and removed; the special entries always stay. The comparison uses Equals
            // on the raw values, not on the display text.
            foreach (HeaderSettings.SelectedFilterElement sfe in headerSettings.FilterElements)
            {
                if (sfe.FilterElementType != HeaderSettings.SelectedFilterElement.FILTERELEMENTTYPE.FET_NOT) continue;
                if (elemnts.Contains(sfe.Element)) continue;
                sfe.IsSelected = false;
                removeList.Add(sfe);
            }

            //remove old elements
            foreach (HeaderSettings.SelectedFilterElement sfe in removeList) headerSettings.FilterElements.Remove(sfe);

            // Null values, and values whose display text is empty, produce no entry.
            foreach (Object element in elemnts)
            {
                if (element == null) continue;
                #region

                String elementDispayValue;

                if (displayBinding.Converter != null)
                {
                    // The column's converter is called directly with object as target type.
                    // Entries are de-duplicated by display text, so two distinct values that
                    // render the same share one entry.
                    elementDispayValue = displayBinding.Converter.Convert(element, typeof(Object), displayBinding.ConverterParameter, displayBinding.ConverterCulture).ToString();
                }
                else
                    elementDispayValue = element.ToString();

                #endregion

                if (string.IsNullOrEmpty(elementDispayValue)) continue;

                if (!headerSettings.IsAlreadyContentFilterElement(elementDispayValue))
                {

                    headerSettings.FilterElements.Add(new HeaderSettings.SelectedFilterElement(headerSettings)
                    {
                        IsSelected = false,
                        Element = element,
                        ElementName = elementDispayValue
                    });

                }

            }

            // The two special entries are only added once the list has other entries. Each one is
            // inserted at index 0, but the FilterElementsSorting view sort set below decides the
            // order the popup shows.
            if (headerSettings.FilterElements.Count > 0)
            {
                bool isEmptyExist = false;
                bool isNotEmptyExist = false;
                foreach (HeaderSettings.SelectedFilterElement sfe in headerSettings.FilterElements)
                {
                    if (sfe.FilterElementType == HeaderSettings.SelectedFilterElement.FILTERELEMENTTYPE.FET_EMPTY)
                    {
                        isEmptyExist = true;
                    }
                    else if (sfe.FilterElementType == HeaderSettings.SelectedFilterElement.FILTERELEMENTTYPE.FET_NOT_EMPTY)
                    {
                        isNotEmptyExist = true;
                    }
                }
                if (!isEmptyExist)
                {
                    headerSettings.FilterElements.Insert(0, new HeaderSettings.SelectedFilterElement(headerSettings)
                    {
                        IsSelected = false,
                        Element = "(Пустые)",
                        ElementName = "(Пустые)",
                        FilterElementType = HeaderSettings.SelectedFilterElement.FILTERELEMENTTYPE.FET_EMPTY
                    });
                }
                if (!isNotEmptyExist)
                {
                    headerSettings.FilterElements.Insert(0, new HeaderSettings.SelectedFilterElement(headerSettings)
                    {
                        IsSelected = false,
                        Element = "(Непустые)",
                        ElementName = "(Непустые)",
                        FilterElementType = HeaderSettings.SelectedFilterElement.FILTERELEMENTTYPE.FET_NOT_EMPTY
                    });
                }
            }


            ((ListCollectionView)CollectionViewSource.GetDefaultView((headerSettings.FilterElements))).CustomSort = new FilterElementsSorting();

            // The one context menu resource serves every column, so it is rebound to this header's
            // settings on each open, and its drag offsets are reset to zero.
            dialog.DataContext = headerSettings;

            dialog.VerticalOffset = 0;
            dialog.HorizontalOffset = 0;
            dialog.Placement = PlacementMode.Mouse;
            dialog.PlacementTarget = (UIElement)sender;
            dialog.IsOpen = true;
        }

        /// <summary>
        /// A header with any selected filter entry doesn't react to clicks. Otherwise every other
        /// column's SortDirection is cleared while the clicked one keeps its own, and the clicked
        /// column then cycles: none, Ascending, Descending, none. Each assignment raises the
        /// notification that applies the sort.
        /// </summary>
        private void Header_Click(object sender, RoutedEventArgs e)
        {
            GridViewColumnHeader clickedHeader = e.OriginalSource as GridViewColumnHeader;
            if (clickedHeader == null || clickedHeader.Column == null) return;

            HeaderSettings headerSettings = (HeaderSettings)clickedHeader.DataContext;
            if (headerSettings.IsAnySelected) return;

            // The header's visual parent is assumed to be the GridViewHeaderRowPresenter, which
            // exposes all of the row's columns.
            foreach (GridViewColumn gvc in ((GridViewHeaderRowPresenter)clickedHeader.Parent).Columns)
            {
                RemoveSorting(((GridViewColumnHeader)gvc.Header).DataContext as HeaderSettings, gvc.Header != clickedHeader);
            }

            if (headerSettings.SortDirection == null)
            {
                headerSettings.SortDirection = ListSortDirection.Ascending;
            }
            else
            {
                switch (headerSettings.SortDirection.Value)
                {
                    case ListSortDirection.Ascending: headerSettings.SortDirection = ListSortDirection.Descending; break;
                    case ListSortDirection.Descending: headerSettings.SortDirection = null; break;
                }
            }
        }

        /// <summary>
        /// Clears the view's CustomSort even when removeCurrent is false, so the old order is
        /// dropped before the clicked column's new direction is applied.
        /// </summary>
        private void RemoveSorting(HeaderSettings headerSetting, bool removeCurrent)
        {
            if (removeCurrent) headerSetting.SortDirection = null;
            ((ListCollectionView)CollectionViewSource.GetDefaultView(ElementCollection)).CustomSort = null;
        }

        /// <summary>
        /// The handler removes itself, so it runs once per subscription, and then closes and
        /// discards the scroll bar's tooltip.
        /// </summary>
        void _sb_MouseLeave(object sender, MouseEventArgs e)
        {
            ScrollBar sb = (ScrollBar)e.OriginalSource;
            if (sb == null) return;
            sb.MouseLeave -= _sb_MouseLeave;

            FreeScrollBarToolTip((ScrollBar)e.OriginalSource);
        }

        /// <summary>
        /// Closes an open tooltip before dropping it, so it doesn't stay on screen after its owner
        /// lets go of it.
        /// </summary>
        private static void FreeScrollBarToolTip(ScrollBar sb)
        {
            if (sb.ToolTip != null)
            {
                ((ToolTip)sb.ToolTip).IsOpen = false;
            }
            sb.ToolTip = null;
        }



        /// <summary>
        /// The control sits inside the filter popup template, so its TemplatedParent is the
        /// ContextMenu and its DataContext is the HeaderSettings of the open column. A CheckBox
        /// sets IsSelectAll to its checked state, any other source sets false, and find mode is
        /// then switched off.
        /// </summary>
        private void allSelectedCheckBox_Click(object sender, RoutedEventArgs e)
        {
            ContextMenu fendContent = ((ContextMenu)((Control)e.OriginalSource).TemplatedParent);

            HeaderSettings info = (HeaderSettings)fendContent.DataContext;

            if (e.OriginalSource is CheckBox)
                info.IsSelectAll = ((CheckBox)e.OriginalSource).IsChecked.Value;
            else
                info.IsSelectAll = false;

            FindMode(false);
        }

        private void listViewExt_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            ResizeColumns();
        }

        /// <summary>
        /// Marking the routed event handled stops it from bubbling further. Additions and removals
        /// are only recorded while SelectedChanged has a subscriber. Selecting A, then
        /// Ctrl-clicking B gives [A, B], and then deselecting A gives [B].
        /// </summary>
        private void listViewExt_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            e.Handled = true;
            if (listViewExt.ItemsSource == null) { list.Clear(); return; }
                if (SelectedChanged != null)
                {
                    for (int i=0; i < e.AddedItems.Count;i++)
                        list.Add(e.AddedItems[i]);
                    for (int i= 0; i < e.RemovedItems.Count; i++)
                    {
                        list.Remove(e.RemovedItems[i]);
                    }
                    SelectedChanged(list, Mouse.RightButton == MouseButtonState.Pressed, Mouse.GetPosition(null).X, Mouse.GetPosition(null).Y);
                }           
        }

        private void listViewExt_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Clearing SelectedItem raises SelectionChanged, which updates the accumulated list
            // and notifies subscribers.
            listViewExt.SelectedItem = null;
        }

        private void filterDialog_Closed(object sender, RoutedEventArgs e)
        {
            // With IsAutoClearFilter off, closing the popup keeps every column's selection.
            if (!IsAutoClearFilter) return;
            foreach (GridViewColumn column in ((GridView)listViewExt.View).Columns)
            {
                GridViewColumnHeader columnHeader = (GridViewColumnHeader)column.Header;
                HeaderSettings headerSettings = (HeaderSettings)columnHeader.DataContext;
                headerSettings.IsSelectAll = false;
            }
        }

        /// <summary>
        /// Moves the popup by the drag deltas of a Thumb in its template; the offsets return to
        /// zero the next time Button_Click opens it.
        /// </summary>
        private void HeaderThumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            Thumb thumb = sender as Thumb;
            if (thumb == null) return;
            ContextMenu popup = thumb.TemplatedParent as ContextMenu;
            if (popup == null) return;

            popup.VerticalOffset += e.VerticalChange;
            popup.HorizontalOffset += e.HorizontalChange;
        }

        /// <summary>
        /// Hit-tests at (5,5) to find the column header, then again 3 pixels below the header's
        /// height, and walks up from the hit visual to a ListViewItem. It returns null when the
        /// list is empty or no item lies at that point.
        /// </summary>
        public ListViewItem GetTopVisibleListViewItem()
        {
            if (ListView.Items.Count == 0) return null;

            HitTestResult hitTest = VisualTreeHelper.HitTest(ListView, new Point(5, 5));

            GridViewColumnHeader header =
                (GridViewColumnHeader)GetListViewItemFromEvent<GridViewColumnHeader>(null, hitTest.VisualHit);
            hitTest = VisualTreeHelper.HitTest(ListView, new Point(5, header.ActualHeight + 3));

            return (ListViewItem)GetListViewItemFromEvent<ListViewItem>(null, hitTest.VisualHit);
        }

        public ListViewItem GetBottomVisibleListViewItem()
        {
            if (ListView.Items.Count == 0) return null;

            ListViewItem topListViewItem = GetTopVisibleListViewItem();

            if (topListViewItem == null) return null;

            // The test point lies one row above the bottom edge, taking the top item's height as
            // the row height.
            HitTestResult hitTest = VisualTreeHelper.HitTest(ListView, new Point(5, ListView.RenderSize.Height - 3 - topListViewItem.ActualHeight));
            if (hitTest == null)
            {
                return null;

            }
            ListViewItem item = (ListViewItem)GetListViewItemFromEvent<ListViewItem>(null, hitTest.VisualHit);

            return item;
        }

        /// <summary>
        /// Walks up the visual tree from the hit element and returns the first ancestor of type T,
        /// stopping at the ListView itself, so elements outside the list are never matched. It
        /// returns null when nothing matches or the source isn't a DependencyObject.
        /// </summary>
        private object GetListViewItemFromEvent<T>(object sender, object originalSource)
        {
            // Get the visual object that was clicked on
            DependencyObject item = originalSource as DependencyObject;

            if (item != null)
            {
                // Find the ListViewItem object that owns this visual

                for (DependencyObject current = item; current != null; current = VisualTreeHelper.GetParent(current))
                {
                    if (current is T)
                        // Stop the loop because we found it
                    {
                        return current;
                    }

                    if (current == ListView)
                    {
                        break;
                    }
                }
            }

            return null;
        }


        // -------------------- Find
        private void Image_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Each mouse-up on the image flips find mode.
            FindMode(!_isFindMode);
        }

        /// <summary>
        /// Включает/выключает режим поиска
        /// </summary>
        private void FindMode(bool state)
        {
            // Entering find mode sets IsSelectAll to false on every column that has a selected
            // filter entry, skipping columns without a header or settings. Leaving find mode only
            // resets the flag.
            if (state)
            {
                for (int i = 0; i < ((GridView)listViewExt.View).Columns.Count; i++)
                {
                    if (((GridView)listViewExt.View).Columns[i].Header == null) continue;

                    HeaderSettings headerSetting = (((GridView)listViewExt.View).Columns[i].Header
                        as GridViewColumnHeader)
                        .DataContext as HeaderSettings;
                    if (headerSetting == null) continue;

                    if (headerSetting.IsAnySelected)
                        headerSetting.IsSelectAll = false;
                }
                _isFindMode = true;
            }
            else
            {
                _isFindMode = false;
            }
        }


        private void listViewExt_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Only the left Ctrl key is checked. Because this is the preview event, the toggle
            // runs before the list's own key handling.
            if (Keyboard.IsKeyDown(Key.LeftCtrl) && e.Key == Key.F)
            {
                FindMode(!_isFindMode);
            }
        }

    }
}
