using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;

namespace BelleLor
{
    /// <summary>
    /// ListViewExt's columns from WELVOLORColumn descriptions, their sizing, totals and saved
    /// settings, the double-click on a row and the scroll position hint.
    /// </summary>
    public partial class ListViewExt
    {
        /// <summary>
        /// Raised on a double-click on a row with the list, the mouse event and the row's item.
        /// </summary>
        public event Action<object, MouseButtonEventArgs, object> ElementDoubleClick;

        /// <summary>
        /// Columns described without a width; they share the width the others leave.
        /// </summary>
        private readonly HashSet<GridViewColumn> m_StretchColumns = new HashSet<GridViewColumn>();

        /// <summary>
        /// Headers of the columns whose total is shown (WELVOLORColumn.IsSum).
        /// </summary>
        private readonly Dictionary<GridViewColumnHeader, WELVOLORColumn> m_SumColumns = new Dictionary<GridViewColumnHeader, WELVOLORColumn>();

        /// <summary>
        /// Every list created, for SaveSettings.
        /// </summary>
        private static readonly List<WeakReference<ListViewExt>> m_Instances = new List<WeakReference<ListViewExt>>();

        public void SetSourceItemType(Type sourceItemType, params WELVOLORColumn[] columns)
        {
            SetSourceItemType(sourceItemType, columns.ToList());
        }

        /// <summary>
        /// Builds the columns from their descriptions, in order; a description whose property the
        /// type lacks is left out, as in the dictionary form. A width of 0 makes the column share
        /// the free width, IsVisible false hides it, and StringFormat, Culture and ToolTipProperty
        /// shape its cells.
        /// </summary>
        public void SetSourceItemType(Type sourceItemType, List<WELVOLORColumn> columns)
        {
            if (columns == null) return;
            List<WELVOLORColumn> valid = columns.Where(c => PropertyValueExists(c.PropertyName, sourceItemType)).ToList();

            var columnNames = new Dictionary<string, string>();
            var columnWidths = new Dictionary<int, double>();
            var columnConverters = new Dictionary<int, IValueConverter>();
            var breakFilter = new List<int>();
            var breakResize = new List<int>();
            var columnSorters = new Dictionary<int, IListViewExtComparer>();
            for (int i = 0; i < valid.Count; i++)
            {
                WELVOLORColumn c = valid[i];
                columnNames.Add(c.PropertyName, c.ColumnName);
                if (c.Width > 0) columnWidths.Add(i, c.Width);
                if (c.Converter != null) columnConverters.Add(i, c.Converter);
                if (c.IsBreakFilter) breakFilter.Add(i);
                if (c.IsBreakResize) breakResize.Add(i);
                if (c.Comparer != null) columnSorters.Add(i, c.Comparer);
            }

            m_StretchColumns.Clear();
            m_SumColumns.Clear();
            SetSourceItemType(sourceItemType, columnNames, columnWidths, columnConverters, breakFilter, breakResize, columnSorters);

            GridView gridView = (GridView)listViewExt.View;
            for (int i = 0; i < valid.Count && i < gridView.Columns.Count; i++)
            {
                WELVOLORColumn c = valid[i];
                GridViewColumn column = gridView.Columns[i];
                GridViewColumnHeader header = (GridViewColumnHeader)column.Header;

                if (c.StringFormat != null || c.Culture != null || c.ToolTipProperty != null)
                    SetCellTemplate(column, (HeaderSettings)header.DataContext, c);

                if (!c.IsVisible)
                {
                    column.Width = 0;
                    ((HeaderSettings)header.DataContext).IsColumnaResizeEnabled = false;
                }
                else if (c.Width <= 0)
                {
                    m_StretchColumns.Add(column);
                }

                if (c.IsSum)
                    m_SumColumns.Add(header, c);
            }

            UpdateSums();
            ResizeColumns();
        }

        /// <summary>
        /// Replaces the column's binding by one with the description's format and culture (the
        /// filter and sort use it too) and adds the tooltip.
        /// </summary>
        private static void SetCellTemplate(GridViewColumn column, HeaderSettings headerSettings, WELVOLORColumn c)
        {
            Binding b = new Binding(c.PropertyName)
            {
                Converter = c.Converter,
                StringFormat = c.StringFormat,
                ConverterCulture = c.Culture
            };
            headerSettings.HeaderDisplayMemberBinding = b;

            FrameworkElementFactory factoryText = new FrameworkElementFactory(typeof(TextBlock));
            factoryText.SetBinding(TextBlock.TextProperty, b);
            factoryText.SetValue(TextBlock.TextTrimmingProperty, TextTrimming.CharacterEllipsis);
            if (c.ToolTipProperty != null)
                factoryText.SetBinding(FrameworkElement.ToolTipProperty, new Binding(c.ToolTipProperty));

            column.CellTemplate = new DataTemplate() { VisualTree = factoryText };
        }

        /// <summary>
        /// Gives the columns described without a width an equal share of what the other columns
        /// leave of the list's width (at least 30 pixels each).
        /// </summary>
        public void ResizeColumns()
        {
            GridView gridView = listViewExt.View as GridView;
            if (gridView == null || listViewExt.ActualWidth <= 0) return;

            List<GridViewColumn> stretch = gridView.Columns.Where(c => m_StretchColumns.Contains(c)).ToList();
            if (stretch.Count == 0) return;

            double used = gridView.Columns.Where(c => !m_StretchColumns.Contains(c)).Sum(c => double.IsNaN(c.Width) ? c.ActualWidth : c.Width);
            double free = listViewExt.ActualWidth - used - SystemParameters.VerticalScrollBarWidth - 10;
            double width = Math.Max(30, free / stretch.Count);
            foreach (GridViewColumn column in stretch)
                column.Width = width;
        }

        /// <summary>
        /// Shows the total of each IsSum column over the rows shown (after filtering) as its
        /// header's tooltip, in the column's format and culture.
        /// </summary>
        private void UpdateSums()
        {
            foreach (KeyValuePair<GridViewColumnHeader, WELVOLORColumn> sumColumn in m_SumColumns)
            {
                decimal sum = 0;
                foreach (object item in listViewExt.Items)
                {
                    object value = item;
                    foreach (string name in sumColumn.Value.PropertyName.Split('.'))
                    {
                        var property = value == null ? null : value.GetType().GetProperty(name);
                        value = property == null ? null : property.GetValue(value, null);
                    }
                    if (value is decimal || value is double || value is float || value is long || value is int
                        || value is short || value is byte || value is ulong || value is uint || value is ushort || value is sbyte)
                        sum += Convert.ToDecimal(value, CultureInfo.InvariantCulture);
                }
                sumColumn.Key.ToolTip = "Итого: " + sum.ToString(sumColumn.Value.StringFormat ?? "N2", sumColumn.Value.Culture ?? CultureInfo.CurrentCulture);
            }
        }

        private void listViewExt_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ListViewItem item = GetListViewItemFromEvent<ListViewItem>(sender, e.OriginalSource) as ListViewItem;
            if (item == null || ElementDoubleClick == null) return;
            ElementDoubleClick(this, e, item.Content);
        }

        /// <summary>
        /// While a vertical scroll bar of the list (or of a filter's value list) is dragged, a
        /// tooltip beside it shows the position, e.g. "120 из 4000"; it goes when the drag ends
        /// or the mouse leaves the bar.
        /// </summary>
        private void listView_Scroll(object sender, ScrollEventArgs e)
        {
            ScrollBar sb = e.OriginalSource as ScrollBar;
            ItemsControl itemsControl = sender as ItemsControl;
            if (sb == null || itemsControl == null || sb.Orientation != Orientation.Vertical) return;

            if (e.ScrollEventType == ScrollEventType.EndScroll)
            {
                FreeScrollBarToolTip(sb);
                return;
            }

            if (sb.ToolTip == null)
            {
                sb.ToolTip = new ToolTip() { Placement = PlacementMode.Left, PlacementTarget = sb };
                sb.MouseLeave += _sb_MouseLeave;
                m_Sb = sb;
            }

            int count = itemsControl.Items.Count;
            // With item scrolling the value is the index of the top row; otherwise it is pixels,
            // and the row is estimated from the share of the extent scrolled.
            int top = ScrollViewer.GetCanContentScroll(itemsControl)
                ? (int)e.NewValue
                : (int)(count * e.NewValue / Math.Max(1, sb.Maximum + sb.ViewportSize));

            ToolTip toolTip = (ToolTip)sb.ToolTip;
            toolTip.Content = string.Format("{0} из {1}", Math.Min(count, top + 1), count);
            toolTip.IsOpen = true;
        }

        /// <summary>
        /// Saves the column widths, visibility and sort order of every list in use, per type of
        /// the listed items, in the user settings; SetSourceItemType restores them.
        /// </summary>
        public static void SaveSettings()
        {
            List<ListViewExt> lists = new List<ListViewExt>();
            lock (m_Instances)
            {
                foreach (WeakReference<ListViewExt> reference in m_Instances)
                {
                    ListViewExt list;
                    if (reference.TryGetTarget(out list)) lists.Add(list);
                }
            }

            foreach (ListViewExt list in lists)
            {
                list.Dispatcher.Invoke(() => list.SaveColumnSettings());
            }
        }

        private string ColumnSettingsName
        {
            get { return m_SourceItemType == null ? null : "ListViewExt." + m_SourceItemType.FullName; }
        }

        private void SaveColumnSettings()
        {
            if (ColumnSettingsName == null) return;

            List<ColumnSetting> settings = new List<ColumnSetting>();
            foreach (GridViewColumn column in ((GridView)listViewExt.View).Columns)
            {
                HeaderSettings headerSettings = (column.Header as GridViewColumnHeader)?.DataContext as HeaderSettings;
                if (headerSettings == null) continue;
                settings.Add(new ColumnSetting()
                {
                    ColumnId = headerSettings.HeaderPropertyName,
                    ColumnWidth = column.ActualWidth,
                    ColumnVisible = column.ActualWidth > 0,
                    ColumnSortDirection = headerSettings.SortDirection
                });
            }
            WELVOLORSettings.SetSettingsPropertyValue(ColumnSettingsName, settings.ToArray());
        }

        private void RestoreColumnSettings()
        {
            if (ColumnSettingsName == null) return;
            ColumnSetting[] settings = WELVOLORSettings.GetSettingsPropertyValue(ColumnSettingsName) as ColumnSetting[];
            if (settings == null) return;

            foreach (GridViewColumn column in ((GridView)listViewExt.View).Columns)
            {
                HeaderSettings headerSettings = (column.Header as GridViewColumnHeader)?.DataContext as HeaderSettings;
                if (headerSettings == null) continue;
                ColumnSetting setting = settings.FirstOrDefault(x => x.ColumnId == headerSettings.HeaderPropertyName);
                if (setting == null) continue;

                column.Width = setting.ColumnVisible ? Math.Max(30, setting.ColumnWidth) : 0;
                // Sorting works on the items' view, so it needs the items in place.
                if (ElementCollection != null && headerSettings.SortDirection != setting.ColumnSortDirection)
                    headerSettings.SortDirection = setting.ColumnSortDirection;
            }
        }
    }
}
