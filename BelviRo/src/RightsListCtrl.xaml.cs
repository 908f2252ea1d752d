/*
 * Shows a selectable list of rights read from the database, grouped by group name, and hands the
 * chosen ones back to the caller. ShowDialog builds the control, optionally sets IDs to leave out,
 * and hosts it in a WELVOLORWindow. When the control loads, Refresh queries the rights, drops
 * excluded IDs, filters by the search box and replaces the list contents. Typing in the search box
 * schedules another Refresh. Apply copies the current selection into SelectedRights, and
 * ShowDialog returns that list only when the window's dialog result is true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using BelleLor;

namespace BelviRo
{
    /// <summary>
    /// Interaction logic for RightsListCtrl.xaml
    /// Контрол для выбора прав
    /// </summary>
    public partial class RightsListCtrl : UserControl, IPSKWindow
    {
        /// <summary>
        /// Row type for the list; the column keys and the group description refer to its properties
        /// by the names "Name" and "GroupName", so renaming a property breaks those bindings.
        /// </summary>
        public class RightItem
        {
            public long Id { get; set; }
            
            /// <summary>
            /// Имя права
            /// </summary>
            public string Name { get; set; }

            /// <summary>
            /// Имя группы
            /// </summary>
            public string GroupName { get; set; }
        };

        /// <summary>
        /// Filled only by Apply and starts empty, so SelectedRights is never null.
        /// </summary>
        private List<RightItem> m_SelectedRights = new List<RightItem>();
        /// <summary>
        /// Null means nothing is excluded; it is set only through ShowDialog's object initializer,
        /// before the control is loaded.
        /// </summary>
        private List<long> _excludeRightIds; // Id прав, которые брать в список не нужно (нужно для выбора новых прав недлой группы)

        public RightsListCtrl()
        {
            InitializeComponent();

            // Extended mode lets the user pick several rights with Ctrl or Shift, and Apply copies
            // every selected row.
            listRights.ListView.SelectionMode = SelectionMode.Extended;
            // Stays empty until the Loaded handler runs Refresh.
            listRights.ElementCollection = new System.Collections.ObjectModel.ObservableCollection<object>();

            var columns = new List<WELVOLORColumn>();

            columns.Add(new WELVOLORColumn("Name", BelviRo.Properties.Resources.Name, 350));
            columns.Add(new WELVOLORColumn("GroupName", BelviRo.Properties.Resources.GroupName, 200));

            // The first argument of each column must match a RightItem property name.
            listRights.SetSourceItemType(typeof(RightItem), columns);
        }

        /// <summary>
        /// Обновить список
        /// </summary>
        private void Refresh()
        {
            L.Debug();
            L.Debug("Enter method:");
            try
            {
                var objects = new System.Collections.ObjectModel.ObservableCollection<object>();

                using (TelraDor.VeltatecDataContext mdc = new TelraDor.VeltatecDataContext(WELVOLORSettings.DataBaseSettings.Default.ConnectionString))
                {
                    // Rows within each group keep this group-then-name order, since the view's
                    // grouping follows source order.
                    var query  = from x in mdc.T_R_RIGHTs.OrderBy(x => x.GroupName).ThenBy(x => x.Name)
                                 select x;

                    // The exclusion is part of the query and runs before the projection into
                    // RightItem.
                    if (_excludeRightIds != null)
                        query = query.Where(x => !_excludeRightIds.Contains(x.ID));

                    var selectQuery = from x in query
                                     select new RightItem
                                     {
                                      Id = x.ID,
                                      Name = x.Name,
                                      GroupName = x.GroupName,
                                     };
                   
                    // Enumerating runs the query, so it has to happen inside the using block while
                    // the data context is open.
                    foreach (var item in selectQuery)
                    {
                        objects.Add(item);
                    } // foreach
                }

                // Фильтруем список, если нужно
                var searchString = textSearch.Text.ToLower();
                // An empty or whitespace-only search keeps the full list.
                if (!string.IsNullOrWhiteSpace(searchString))
                {
                    // A null separator array splits on whitespace and drops empty parts, so "read
                    // user" gives "read" and "user".
                    var splitSearchStrings = searchString.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);

                    var items = new List<RightItem>();
                    foreach (var ss in splitSearchStrings)
                    {
                        // Words are OR-ed and matched against Name only, not GroupName. With "read
                        // user", a right named "read user data" is added once per word, and the
                        // result is ordered by word first, then by source order.
                        items.AddRange(objects.Cast<RightItem>().Where(x => x.Name.ToLower().Contains(ss)));
                    }

                    objects = new System.Collections.ObjectModel.ObservableCollection<object>();
                    // Distinct compares by reference, which works because both additions are the
                    // same instance; it removes rows that matched more than one word.
                    foreach (var item in items.Distinct()) objects.Add(item);
                }

                // Grouping is set on the default view of the new collection, because each refresh
                // replaces the collection and a view set up earlier would not carry over.
                var collectionView = (ListCollectionView)CollectionViewSource.GetDefaultView(objects);
                collectionView.GroupDescriptions.Clear();
                collectionView.GroupDescriptions.Add(
                    new PropertyGroupDescription("GroupName"));

                listRights.ElementCollection = objects;
            }
            catch (System.Exception x)
            {
                L.Exception(x);
                // Rethrown after logging, so a failure during loading reaches the caller of the
                // Loaded event.
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Refresh();
        }

        /// <summary>
        /// Выбранные права
        /// </summary>
        public List<RightItem> SelectedRights
        {
            // Holds what Apply last copied, not the live list selection.
            get { return m_SelectedRights; }
        }

        public void Apply()
        {
            L.Debug();
            L.Debug("Enter method:");
            try
            {
                // A fresh list is built, so a list handed out earlier is not changed.
                m_SelectedRights = new List<RightItem>();
                foreach (RightItem item in listRights.ListView.SelectedItems)
                {
                    m_SelectedRights.Add(item);
                }
            }
            catch (System.Exception x)
            {
                L.Exception(x);
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }

        /// <summary>
        /// Можем ли мы применить изменения
        /// </summary>
        public bool IsReadySave
        {
            // True once at least one row is selected.
            get { return listRights.ListView.SelectedItems.Count > 0; } // Можно применить если что то выбрано
        }

        public long ContentObject
        {
            get
            {
                throw new NotImplementedException(); 
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Отобразить диалог
        /// </summary>
        /// <returns></returns>
        public static List<RightItem> ShowDialog(List<long> excludeRightIds = null)
        {
            // The exclusion list must be set before the window is shown, because Refresh reads it
            // when the control loads.
            var ctrl = new RightsListCtrl() { _excludeRightIds = excludeRightIds };
            var win = new WELVOLORWindow() { ContentGrid = { Child = ctrl } };
            win.Width = 800;
            win.Height = 600;
            win.Title = BelviRo.Properties.Resources.Rights;
            // Hides the window's apply button.
            win.buttonApply.Visibility = System.Windows.Visibility.Collapsed;

            if (win.ShowDialog() == true)
                return ctrl.SelectedRights;

            // Returns an empty list rather than null when the dialog result is not true.
            return new List<RightItem>();
        }

        private void listRights_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            L.Debug();
            L.Debug("Enter method:");
            try
            {
           
                var win = Window.GetWindow(this) as WELVOLORWindow;
                if (win == null) return;
                // A double click with nothing selected does nothing; the same happens when the
                // control is not hosted in a WELVOLORWindow.
                if (!(listRights.ListView.SelectedItems.Count > 0)) return;

                win.ApplyWindow();
            }
            catch (Exception x)
            {
                L.Exception(x);
                // Shown to the user instead of rethrown, since this runs as an event handler.
                WELVOLORMessageBox.ShowException(x);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }

        private void textSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            L.Debug();
            L.Debug("Enter method:");
            try
            {
                ///Обновляем фильтр, и все как надо.
                Deferred.Execute(() => this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // Deferred.Execute gets a 500 ms timeout, and Refresh is posted through the
                    // dispatcher so it runs on the UI thread, where it reads textSearch.Text.
                    Refresh();
                })), executionTimeoutMilliseconds: 500);
            }
            catch (Exception x)
            {
                L.Exception(x);
                WELVOLORMessageBox.ShowException(x);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }
    }
}
