/*
 * Lists the non-removed rows of one dictionary table T and lets the user add, edit, soft-delete
 * and refresh them, or pick one row when the control is hosted as a dialog. Each action opens its
 * own VeltatecDataContext, changes or reads the table, then calls LoadList to rebuild the shared
 * element collection and reselect a row by id. Edit rights come from a per-table lookup:
 * RefreshRights hides the add, edit and remove buttons, and HasEditRight gates each editing
 * handler. The control subscribes to AccessControl.CacheUpdated only while visible, so button
 * visibility follows rights changes during that time.
 */
using TelraDor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BelleLor;
using System.Data.Linq;
using WELVOLOR.Core;
using System.Collections.ObjectModel;

namespace BelviRo.Dictionaries
{
    /// <summary>
    /// T supplies the ID, NAME, Description and IsRemoved members that every query and save below
    /// relies on.
    /// </summary>
    public class EnumeratorListCtrl<T> : UserControl, IPSKWindow, IEnumeratorListCtrl
        where T : class, IEnumeratorTable
    {
        /// <summary>
        /// Holds the EnumeratorElement rows shown to the user; its SelectedItem is the source of
        /// the ids used by edit, refresh, remove and dialog selection.
        /// </summary>
        ListViewExt m_ListViewExt = null;
        EditPanel m_EditPanel = null;
        /// <summary>
        /// Reused as the title of the editor dialogs opened by add and edit.
        /// </summary>
        string m_WindowTitle = null;

        string INFO_MESSAGE = "Введите новое наименование";

        /// <summary>
        /// Maps each table type to the right that controls adding, editing and removing its rows.
        /// Two table types share the case-stages right. For a type not in the map, HasEditRight
        /// returns true and RefreshRights leaves the button visibility as it is.
        /// </summary>
        private Dictionary<Type, AccessControl.Right> _TypeToEditRight = new Dictionary<Type, AccessControl.Right>()
        {
            { typeof(T_JURISDICTION), AccessControl.Right.AddRemoveEditDictionaryJurisdiction }
            ,{ typeof(T_DISPUT), AccessControl.Right.AddRemoveEditDictionaryDisputTypes }
            ,{ typeof(T_ACT_ISSUE), AccessControl.Right.AddRemoveEditDictionaryCaseIssues  }
            ,{ typeof(T_ACT_STATUS), AccessControl.Right.AddRemoveEditDictionaryCaseStages  }
            ,{ typeof(T_BANCRUPTCY_CASE_STATE), AccessControl.Right.AddRemoveEditDictionaryCaseStages }
            ,{ typeof(T_INVESTIGATION_STAGE), AccessControl.Right.AddRemoveEditDictionaryInspectionStages  }
            ,{ typeof(T_CLAIMS_STAGE), AccessControl.Right.AddRemoveEditDictionaryClaimsStages }
            ,{  typeof(T_STATE_AGENCy), AccessControl.Right.AddRemoveEditDictionaryAgencies }
            ,{ typeof(T_MINISTRY_STATUS), AccessControl.Right.AddRemoveEditDictionaryStatuses }
            ,{ typeof(T_COURT_SESSION_RESULT), AccessControl.Right.AddRemoveEditDictionaryChronologyType }
            ,{ typeof(T_FIRST_INSTANCE_RESULT), AccessControl.Right.AddRemoveEditDictionaryFirstInstanceAndCassationResults }
            ,{ typeof(T_APPEAL_RESULT), AccessControl.Right.AddRemoveEditDictionaryAppealResults }
            ,{ typeof(T_WATCH_STAGE), AccessControl.Right.AddRemoveEditDictionaryWatchResults }
            ,{ typeof(T_EXECUTORY_PRECESS_RESULT), AccessControl.Right.AddRemoveEditDictionaryExecutoryResults }
            ,{ typeof(T_PAYMENT_CATEGORY), AccessControl.Right.AddRemoveEditPaymentCategories }
        };

        /// <summary>
        /// Builds a three-row grid: row 0 gets no child here, the edit panel sits in the auto-sized
        /// row 1 and the list fills the star-sized row 2. No data is loaded here; loading happens
        /// when the control becomes visible or through ShowDialog.
        /// </summary>
        public EnumeratorListCtrl(string windowTitle)
        {
            m_WindowTitle = windowTitle;
            Grid grid = new Grid();
            grid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(1, GridUnitType.Auto) });
            grid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(1, GridUnitType.Auto) });
            grid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(1, GridUnitType.Star) });

            m_EditPanel = new EditPanel();
            m_EditPanel.ButtonRefresh.Visibility = Visibility.Visible;
            m_EditPanel.AddClick += new RoutedEventHandler(EditPanel_AddClick);
            m_EditPanel.EditClick += new RoutedEventHandler(EditPanel_EditClick);
            m_EditPanel.RemoveClick += new RoutedEventHandler(EditPanel_RemoveClick);
            m_EditPanel.RefreshClick += EditPanel_RefreshClick;
            Grid.SetRow(m_EditPanel, 1);
            grid.Children.Add(m_EditPanel);

            m_ListViewExt = new ListViewExt();
            // Extended selection lets Remove act on several rows at once, while edit and refresh
            // only use SelectedItem.
            m_ListViewExt.ListView.SelectionMode = SelectionMode.Extended;
            m_ListViewExt.MouseDoubleClick += new System.Windows.Input.MouseButtonEventHandler(list_MouseDoubleClick);
            Grid.SetRow(m_ListViewExt, 2);
            grid.Children.Add(m_ListViewExt);

            // The collection must exist before LoadList runs, because LoadList clears and refills
            // this same instance rather than replacing it.
            m_ListViewExt.ElementCollection = new ObservableCollection<object>();

            m_ListViewExt.SetSourceItemType(typeof(EnumeratorElement),
              new WELVOLORColumn<EnumeratorElement>(x => x.Name, "Наименование", 0)
            , new WELVOLORColumn<EnumeratorElement>(x => x.Description, "Примечание", 300)
            );

            Content = grid;

            // Binds the panel's button-enabled property to the number of selected rows, so it
            // follows the selection without handler code.
            m_EditPanel.SetBinding(EditPanel.IsButtonEnabledProperty, new System.Windows.Data.Binding("ListView.SelectedItems.Count") { Source = m_ListViewExt });
            // Rights and data loading are tied to visibility changes, not to construction.
            IsVisibleChanged += EnumeratorListCtrl_IsVisibleChanged;
        }

        /// <summary>
        /// Looks up the right for T and applies it to the add, remove and edit buttons. The updates
        /// are queued on the control's dispatcher, so they run later on the UI thread whichever
        /// thread made the call, and exceptions inside the queued action are not caught by this try
        /// block.
        /// </summary>
        private void RefreshRights()
        {
            L.Debug("");
            L.Debug("Enter method:");

            try
            {
                if (!_TypeToEditRight.ContainsKey(typeof(T)))
                    return;

                AccessControl.Right editRight = _TypeToEditRight[typeof(T)];

                this.Dispatcher.BeginInvoke(new Action(() => 
                {
                    AccessControl.ApplyRightOnVisibility(editRight, m_EditPanel.ButtonAdd);
                    AccessControl.ApplyRightOnVisibility(editRight, m_EditPanel.ButtonRemove);
                    AccessControl.ApplyRightOnVisibility(editRight, m_EditPanel.ButtonEdit);
                }));

            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        /// <summary>
        /// Runs on every visibility flip. On becoming visible it subscribes to rights changes and
        /// reloads the list, keeping the selected id: if row 7 was selected when hidden,
        /// LoadList(7) selects it again provided it is still not removed. On hiding it
        /// unsubscribes, pairing each subscription made on show.
        /// </summary>
        private void EnumeratorListCtrl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                RefreshRights();

                if (this.IsVisible)
                {
                    AccessControl.CacheUpdated += AccessControl_CacheUpdated;
                    LoadList(m_ListViewExt.ListView.SelectedItem is EnumeratorElement ? (m_ListViewExt.ListView.SelectedItem as EnumeratorElement).Id : 0);
                }
                else
                {
                    AccessControl.CacheUpdated -= AccessControl_CacheUpdated;
                }
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        private void AccessControl_CacheUpdated()
        {
            RefreshRights();
        }

        /// <summary>
        /// Returns the name of another non-removed row whose name matches after both sides go
        /// through RemoveSpecialChars with the same arguments and lowercasing, or null when there
        /// is none. ToList pulls the rows into memory first so that the extension method runs in
        /// .NET instead of being translated to SQL. Excluding the id lets a record keep its own
        /// name: with a row "Appeal" of id 5, editing id 5 to "APPEAL" returns null, while checking
        /// the same name for id 0 returns "Appeal". The method is handed to the editor dialog as a
        /// callback.
        /// </summary>
        string Compare(string name, long id)
        {
            try
            {
                using (VeltatecDataContext dc = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
                {
                    name = name.RemoveSpecialChars(true, true, null, false);

                    List<string> result = dc.GetTable<T>().Where(x => !x.IsRemoved).ToList().Where(x => x.NAME.RemoveSpecialChars(true, true, null, false).ToLower().Equals(name.ToLower()) && !x.ID.Equals(id)).Select(x => x.NAME).ToList();
                    return result.FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                throw ex;
            }
        }

        /// <summary>
        /// Returns true when T has no mapped right, so unmapped tables are always editable;
        /// otherwise asks AccessControl for the mapped right.
        /// </summary>
        private bool HasEditRight()
        {
            L.Debug("");
            L.Debug("Enter method:");

            try
            {
                if (!_TypeToEditRight.ContainsKey(typeof(T)))
                    return true;

                return AccessControl.HasRight(_TypeToEditRight[typeof(T)], false);
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        /// <summary>
        /// Opens the editor with an empty view model and Compare as its duplicate-name callback.
        /// After the user confirms, Save inserts a row (when no row has the model's Id) and
        /// LoadList selects the returned id.
        /// </summary>
        void EditPanel_AddClick(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!HasEditRight())
                    return;

                EnumeratorEditor.EnumeratorViewModel obj = new EnumeratorEditor.EnumeratorViewModel();
                bool res = EnumeratorEditor.ShowDialog(obj, m_WindowTitle, Compare);
                if (res)
                {
                    long id = Save(obj);
                    LoadList(id);
                }
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        /// <summary>
        /// Re-reads the selected row from the database instead of editing the list copy. If it was
        /// deleted or soft-removed since the list was loaded, the list is reloaded and the dialog
        /// is not shown.
        /// </summary>
        void EditPanel_EditClick(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!HasEditRight())
                    return;

                EnumeratorElement obj = m_ListViewExt.ListView.SelectedItem as EnumeratorElement;

                if (obj == null)
                    return;

                EnumeratorEditor.EnumeratorViewModel model = null;

                using (VeltatecDataContext dc = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
                {
                    // Filtering by the selected id yields at most one matching row, so
                    // FirstOrDefault gives that row or null.
                    model = dc.GetTable<T>().Where(x => !x.IsRemoved && x.ID == obj.Id).ToList().OrderBy(x => x.NAME).Select(x => new EnumeratorEditor.EnumeratorViewModel()
                    {
                        Id = x.ID,
                        Name = x.NAME,
                        Description = x.Description
                    }).FirstOrDefault();
                }

                if (model == null)
                {
                    LoadList(obj.Id);
                    return;
                }

                bool res = EnumeratorEditor.ShowDialog(model, m_WindowTitle, Compare);
                if (res)
                {
                    long id = Save(model);
                    LoadList(id);
                }

            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        /// <summary>
        /// Writes a confirmed view model to T and returns the row's ID for LoadList to select. A
        /// null model or a blank name throws ArgumentNullException, which the calling handlers show
        /// to the user.
        /// </summary>
        private long Save(EnumeratorEditor.EnumeratorViewModel model)
        {
            try
            {
                if (model == null)
                {
                    L.Error("model is null");
                    throw new ArgumentNullException("model");
                }

                if (string.IsNullOrWhiteSpace(model.Name))
                {
                    L.Error("model.Name is null");
                    throw new ArgumentNullException("model.Name");
                }

                using (VeltatecDataContext dc = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
                {
                    // The lookup does not filter on IsRemoved, so saving with the id of a
                    // soft-removed row updates that row and makes it visible again.
                    T obj = dc.GetTable<T>().Where(x => x.ID.Equals(model.Id)).FirstOrDefault();
                    if (obj == null)
                    {
                        // A new row is created through Activator, so T needs a public
                        // parameterless constructor at run time for inserts to work.
                        obj = Activator.CreateInstance<T>();
                        dc.GetTable<T>().InsertOnSubmit(obj);
                    }

                    obj.IsRemoved = false;
                    obj.NAME = model.Name;
                    obj.Description = model.Description;
                    // For an inserted row, obj.ID read after SubmitChanges holds the database
                    // value when the mapping marks ID as database-generated.
                    dc.SubmitChanges();

                    return obj.ID;
                }
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                throw ex;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        /// <summary>
        /// Soft-deletes rows by setting IsRemoved instead of deleting them, so LoadList and Compare
        /// stop seeing them while Save can still find them by id. All changes go in one
        /// SubmitChanges; an empty id list matches no rows and submits nothing.
        /// </summary>
        void Remove(IEnumerable<long> ids)
        {
            L.Debug("");
            L.Debug("Enter method");

            try
            {
                using (VeltatecDataContext dc = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
                {
                    // The Contains call over the id list becomes a SQL membership test, so all
                    // rows are fetched in one query.
                    IEnumerable<T> objs = dc.GetTable<T>().Where(x => ids.Contains(x.ID));

                    if (objs == null)
                    {
                        return;
                    }

                    foreach (T obj in objs)
                    {
                        obj.IsRemoved = true;
                    }
                    dc.SubmitChanges();
                }
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                throw ex;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        /// <summary>
        /// Requires the edit right and at least one selected row. The confirmation offers Yes, No
        /// and Cancel, and only Yes removes; every selected row is removed, not just the focused
        /// one.
        /// </summary>
        void EditPanel_RemoveClick(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!HasEditRight())
                    return;

                EnumeratorElement obj = m_ListViewExt.ListView.SelectedItem as EnumeratorElement;

                if (obj == null)
                    return;

                if (WELVOLORMessageBox.Show(this, "Вы уверены, что хотите удалить выбранные записи?", MessageBoxButton.YesNoCancel, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    Remove(m_ListViewExt.ListView.SelectedItems.Cast<EnumeratorElement>().Select(x => x.Id).ToList());
                    // Reloads with 0 because the previously selected rows are no longer listed.
                    LoadList(0);
                }
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        /// <summary>
        /// Reloads from the database and keeps the current selection by id, or passes 0 when
        /// nothing is selected.
        /// </summary>
        private void EditPanel_RefreshClick(object sender, RoutedEventArgs e)
        {
            try
            {
                LoadList(m_ListViewExt.ListView.SelectedItem == null ? 0 : (m_ListViewExt.ListView.SelectedItem as EnumeratorElement).Id);
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        /// <summary>
        /// In dialog mode a double-click confirms the hosting window when a row is selected;
        /// otherwise it acts like the edit button on the selected row.
        /// </summary>
        void list_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                if (IsDialogMode)
                {
                    if (IsReadySave)
                    {
                        WELVOLORWindow.ApplyWindow(this);
                    }
                }
                else
                {
                    EditPanel_EditClick(m_EditPanel, e);
                }
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        /// <summary>
        /// Rebuilds the shared collection from the database and selects the row whose id equals
        /// selectedId. Removed rows are filtered in SQL, but the sort by NAME runs in memory after
        /// ToList, so it uses .NET string ordering rather than the database collation.
        /// </summary>
        void LoadList(long selectedId)
        {
            try
            {
                m_ListViewExt.ElementCollection.Clear();

                using (VeltatecDataContext dc = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
                {
                    var items = dc.GetTable<T>().Where(x => !x.IsRemoved).ToList().OrderBy(x => x.NAME).Select(x => new EnumeratorElement()
                    {
                        Id = x.ID,
                        Name = x.NAME,
                        IsRemoved = x.IsRemoved,
                        Description = x.Description
                    });

                    // The projection is lazy and is evaluated here, inside the using block, while
                    // the data context is still open.
                    foreach (EnumeratorElement obj in items)
                    {
                        m_ListViewExt.ElementCollection.Add(obj);

                        if (selectedId == obj.Id)
                            m_ListViewExt.ListView.SelectedItem = obj;
                    }
                }
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                throw ex;
            }
        }

        public void Apply()
        {
        }

        #region IPSKWindow

        /// <summary>
        /// Lets the hosting window and the double-click handler check that a row is selected before
        /// confirming.
        /// </summary>
        public bool IsReadySave
        {
            get
            {
                return m_ListViewExt.ListView.SelectedItem != null;
            }
        }

        /// <summary>
        /// Gives the selected row's id, or 0 when nothing is selected.
        /// </summary>
        public long ContentObject
        {
            get
            {
                return m_ListViewExt.ListView.SelectedItem is EnumeratorElement ? (m_ListViewExt.ListView.SelectedItem as EnumeratorElement).Id : 0;
            }
            set
            {
                // Selects the loaded element with the given id, or clears the selection when none
                // matches, so it only works after LoadList has filled the collection.
                m_ListViewExt.ListView.SelectedItem = m_ListViewExt.ElementCollection.Cast<EnumeratorElement>().Where(x => x.Id == value).FirstOrDefault();
            }
        }

        /// <summary>
        /// Выбранный элемент
        /// </summary>
        public EnumeratorElement SelectedElement
        {
            get { return m_ListViewExt.ListView.SelectedItem as EnumeratorElement; }
        }

        /// <summary>
        /// Shows the list in a modal window and returns the id the user confirmed, or 0 when the
        /// window is closed without confirming or an error occurs. For example, called with 12, if
        /// the user picks row 15 and confirms, the result is 15; if the user cancels, it is 0. When
        /// the window appears, the visibility handler reloads the list again, keeping the current
        /// selection by id.
        /// </summary>
        public static long ShowDialog<T>(string windowTitle, long selected = 0)
            where T : class, IEnumeratorTable 
        {
            try
            {
                EnumeratorListCtrl<T> ctrl = new EnumeratorListCtrl<T>(windowTitle);
                ctrl.LoadList(selected);
                ctrl.ContentObject = selected;

                // Dialog mode switches double-click from opening the editor to confirming the
                // window.
                ctrl.IsDialogMode = true;

                WELVOLORWindow w = new WELVOLORWindow();
                w.Width = 800;
                w.MinWidth = 300;
                w.MinHeight = 300;
                w.Height = 600;

                w.ContentGrid.Child = ctrl;

                w.Title = windowTitle;

                // The Apply button is hidden, leaving confirmation to the window's other controls
                // and the double-click.
                w.buttonApply.Visibility = Visibility.Collapsed;

                // Reset so that any outcome other than a confirmed dialog returns 0 instead of the
                // preselected id.
                selected = 0;
                if (w.ShowDialog().Value)
                {
                    selected = ctrl.ContentObject;
                }

                return selected;
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
                return 0;
            }
        }

        /// <summary>
        /// Set by ShowDialog; read by the double-click handler to choose between confirming a
        /// selection and editing.
        /// </summary>
        public bool IsDialogMode { get; set; }

        #endregion
    }
}
