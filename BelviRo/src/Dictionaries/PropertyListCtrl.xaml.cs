/*
 * Lists the property definitions not marked removed, sorted by name. The user can add, edit or
 * soft-delete them. The edit panel buttons and double-click go through Action, which either opens
 * the property dialog or flags the record removed. LoadList then reloads the list and reselects an
 * element by id. Showing the control subscribes to access-control cache updates and applies the
 * add/remove rights; hiding it unsubscribes. Click handlers log and show exceptions, while Action
 * and LoadList log and rethrow them.
 */
using BelleLor;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq.Expressions;
using TelraDor;

namespace BelviRo.Dictionaries
{
    /// <summary>
    /// Interaction logic for PropertyListCtrl.xaml
    /// </summary>
    public partial class PropertyListCtrl
    {
        public PropertyListCtrl()
        {
            InitializeComponent();
            // LoadList clears and refills this collection, so it must exist before the first load.
            list.ElementCollection = new ObservableCollection<object>();
            // The type column shows the computed PropertyTypeFullName rather than the stored type
            // name.
            list.SetSourceItemType(typeof (PropertyElement),
                new List<WELVOLORColumn>
                {
                    new WELVOLORColumn<PropertyElement>(x => x.Name, "Наименование"),
                    new WELVOLORColumn<PropertyElement>(x => x.PropertyTypeFullName, "Тип поля"),
                    new WELVOLORColumn<PropertyElement>(x => x.DefaultValue, "Значение по умолчанию"),
                    new WELVOLORColumn<PropertyElement>(x => x.Tag, "Переменная для шаблона"),
                    new WELVOLORColumn<PropertyElement>(x => x.GroupName, "Группа"),
                });
            // The refresh handler reloads the list while keeping the current selection.
            editPanel.ButtonRefresh.Visibility = Visibility.Visible;
        }

        private void Action(ListAction action)
        {
            try
            {
                // Stays null for Add, so the dialog below is opened with id 0.
                PropertyElement _element = null;

                switch (action)
                {
                    case ListAction.Add:
                        break;
                    case ListAction.Edit:
                        _element = list.ListView.SelectedItem as PropertyElement;
                        break;
                    case ListAction.Remove:
                        _element = list.ListView.SelectedItem as PropertyElement;
                        // With nothing selected, Remove does nothing.
                        if (_element == null)
                            return;
                        // Only Yes goes on; No and Cancel both leave the record untouched.
                        if (WELVOLORMessageBox.Show(this, 
                                $"Вы уверены, что хотите удалить: {_element.Name}", 
                                MessageBoxButton.YesNoCancel, 
                                MessageBoxImage.Question) != MessageBoxResult.Yes)
                            return;                  
                        using (var mynDb = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
                        {
                            var entity = mynDb.T_PROPERTies.Where(x => x.Id == _element.Id).FirstOrDefault();
                            // If the row is no longer in the database, this returns without
                            // reloading the list.
                            if (entity == null)
                                return;
                            // Soft delete: the row stays in the table but LoadList filters it out
                            // by IsRemoved.
                            entity.IsRemoved = true;
                            mynDb.SubmitChanges();
                        }
                        // The deleted element is gone, so 0 is passed and LoadList selects no row
                        // unless one has id 0.
                        LoadList(0);
                        return;
                }
                // Add and Edit share this call: 0 for a new property, otherwise the selected
                // element's id. The returned id is passed to LoadList to be reselected.
                var id = PropertyCtrl.ShowDialog(_element == null ? 0 : _element.Id);
                LoadList(id);
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                // Rethrown so the calling handler can show the message box.
                throw;
            }
        }

        private void editPanel_AddClick(object sender, RoutedEventArgs e)
        {
            try
            {
                Action(ListAction.Add);
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        private void editPanel_EditClick(object sender, RoutedEventArgs e)
        {
            try
            {
                Action(ListAction.Edit);
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        private void editPanel_RemoveClick(object sender, RoutedEventArgs e)
        {
            try
            {
                Action(ListAction.Remove);
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        private void editPanel_RefreshClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // Keeps the selected element's id across the reload; with nothing selected it
                // passes 0.
                LoadList((list.ListView.SelectedItem as PropertyElement)?.Id ?? 0);
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        private void list_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Action(ListAction.Edit);
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        #region Access rights control

        private void RefreshRights()
        {
            L.Debug();
            L.Debug("Enter method:");
            try
            {
                // Queued on the control's dispatcher so the buttons are changed on its UI thread
                // whatever thread calls this. Exceptions inside the queued delegate are not caught
                // by this try.
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    // Add and Remove both follow the ViewAndModifyCases right; edit and refresh
                    // are not affected here.
                    AccessControl.ApplyRightOnVisibility(AccessControl.Right.ViewAndModifyCases, editPanel.ButtonAdd);
                    AccessControl.ApplyRightOnVisibility(AccessControl.Right.ViewAndModifyCases, editPanel.ButtonRemove);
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
                L.Debug();
            }
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // Subscribing on show and unsubscribing on hide means rights are refreshed on
                // cache updates only while the control is visible.
                if (IsVisible)
                {
                    AccessControl.CacheUpdated += AccessControl_CacheUpdated;
                }
                else
                {
                    AccessControl.CacheUpdated -= AccessControl_CacheUpdated;
                }

                // Runs on both show and hide, so the list is reloaded each time visibility
                // changes.
                RefreshRights();
                LoadList(0);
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

        #endregion

        private void LoadList(long selectedId)
        {
            try
            {
                // Cleared before the query runs, so if the query throws, the list is left empty.
                list.ElementCollection.Clear();
                using (var mynDb = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
                {
                    // Type and group names come from the related property-type and property-group
                    // rows through the navigation properties.
                    var props = mynDb.T_PROPERTies
                        .Where(x => !x.IsRemoved)
                        .OrderBy(x => x.Name)
                        .Select(x => new PropertyElement
                        {
                            Id = x.Id,
                            Name = x.Name,
                            DefaultValue = x.DefaultValue,
                            PropertyTypeName = x.T_PROPERTY_TYPE.Name,
                            Tag = x.Tag,
                            GroupName = x.T_PROPERTY_GROUP.Name,
                            PropertyTypeTag = x.PropertyTypeTag,
                            IsRequired = x.IsRequired,
                        })
                        .ToList();
                    // Converts the whole list while the data context is still open, before any
                    // element reaches the view.
                    mynDb.ConvertValuesToDictionaryValues(props);
                    foreach (var p in props)
                    {
                        list.ElementCollection.Add(p);
                        // Elements are matched by id, so 0 selects nothing unless some row has id
                        // 0.
                        if (p.Id == selectedId)
                            list.ListView.SelectedItem = p;
                    }

                }
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                throw;
            }
        }
    }
}
