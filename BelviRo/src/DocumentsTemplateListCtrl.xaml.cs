/*
 * Shows the non-removed document templates in a list and lets the user add, edit, soft-delete and
 * reload them. Each time the control becomes visible it applies access rights to the Add and
 * Remove buttons, subscribes to access-cache updates and reloads the rows from the database; when
 * it is hidden it unsubscribes. Add, Edit and double-click open the template dialog and then
 * reload the list so that saved changes appear. Removal marks the selected records as removed and
 * then reloads the list, and the reload query skips those records.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using TelraDor;
using BelleLor;
using static BelleLor.WELVOLORSettings;

namespace BelviRo
{
    /// <summary>
    /// Логика взаимодействия для DocumentsTemplateListCtrl.xaml
    /// </summary>
    public partial class DocumentsTemplateListCtrl
    {
        /// <summary>
        /// Row model for the list. The constructor binds Name, CategoryName and FileName to
        /// columns; Id locates the database record for editing and removal, and CategoryId is
        /// filled but not shown.
        /// </summary>
        private class TemplateItem
        {
            public long Id { get; set; }
            public string Name { get; set; }
            public long CategoryId { get; set; }
            public string CategoryName { get; set; }
            public string FileName { get; set; }
        }
        
        public DocumentsTemplateListCtrl()
        {
            InitializeComponent();

            listView.ElementCollection = new ObservableCollection<object>();
            // Each column reads one TemplateItem property through the lambda, with the header text
            // and width given after it.
            listView.SetSourceItemType(typeof(TemplateItem), new System.Collections.Generic.List<WELVOLORColumn>()
            {
                new WELVOLORColumn<TemplateItem>(x => x.Name, "Название", 400, null, false, false, null, null, null, null, true),
                new WELVOLORColumn<TemplateItem>(x => x.CategoryName, "Категория", 300, null, false, false, null, null, null, null, true),
                new WELVOLORColumn<TemplateItem>(x => x.FileName, "Имя файла", 200, null, false, false, null, null, null, null, true),
            });
            // Extended selection lets the user pick several rows, which Remove handles as a batch;
            // Edit uses only SelectedItem.
            listView.ListView.SelectionMode = System.Windows.Controls.SelectionMode.Extended;

            editPanel.ButtonRefresh.Visibility = Visibility.Visible;
            editPanel.ButtonRefresh.Click += ButtonRefresh_Click;
            editPanel.ButtonAdd.Click += ButtonAdd_Click;
            editPanel.ButtonEdit.Click += ButtonEdit_Click;
            editPanel.ButtonRemove.Click += ButtonRemove_Click;
        }

        private void ButtonRemove_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            L.Debug("");
            L.Debug("Enter method:");

            try
            {
                // With an empty selection nothing is asked or changed.
                if (listView.ListView.SelectedItems.Count <= 0)
                    return;

                // Both No and Cancel abort, and only Yes goes on to the database.
                if (WELVOLORMessageBox.Show("Вы уверены, что хотите удалить выбранные шаблоны?", "Удаление шаблонов", MessageBoxButton.YesNoCancel, MessageBoxImage.Question) != MessageBoxResult.Yes)
                    return;

                using (VeltatecDataContext dc = new VeltatecDataContext(DataBaseSettings.Default.ConnectionString))
                {
                    // Ids are taken before the query, so the filter below compares against a plain
                    // list of longs.
                    var ids = listView.ListView.SelectedItems.Cast<TemplateItem>().Select(x => x.Id).ToList();
                    var listRemove = dc.T_DOCUMENT_TEMPLATEs.Where(x => ids.Contains(x.Id)).ToList();
                    foreach (var item in listRemove)
                    {
                        // Records are flagged rather than deleted, and Refresh filters on this
                        // flag, so the rows vanish from the list while staying in the table.
                        item.IsRemoved = true;
                    }
                    dc.SubmitChanges();
                }
                Refresh();
            }
            catch (System.Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        private void ButtonEdit_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            L.Debug("");
            L.Debug("Enter method:");

            try
            {
                // Failures from EditSelectedItem are rethrown there and shown to the user here.
                EditSelectedItem();
            }
            catch (System.Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        private void EditSelectedItem()
        {
            L.Debug("");
            L.Debug("Enter method:");

            try
            {
                // A user holding neither of these two rights gets no dialog and no message.
                if (!AccessControl.HasAnyRight(new[] { AccessControl.Right.ViewCases, AccessControl.Right.ViewAndModifyCases }))
                    return;

                // In extended selection mode this is a single selected row, so only one template
                // is opened even when several rows are selected.
                var item = listView.ListView.SelectedItem as TemplateItem;
                if (item == null)
                    return;

                // After the dialog returns the list is reloaded, whether or not anything was
                // saved.
                DocumentTemplateCtrl.ShowDialog(item.Id);
                Refresh();
            }
            catch (System.Exception ex)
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

        private void ButtonAdd_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            L.Debug("");
            L.Debug("Enter method:");

            try
            {
                // Passes -1 where Edit passes the selected template's id.
                DocumentTemplateCtrl.ShowDialog(-1);
                Refresh();
            }
            catch (System.Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        private void ButtonRefresh_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            L.Debug("");
            L.Debug("Enter method:");

            try
            {
                Refresh();
            }
            catch (System.Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }
          
        void Refresh()
        {
            L.Debug("");
            L.Debug("Enter method:");

            try
            {
                // The load is queued on the dispatcher, so this method returns before the data is
                // read; exceptions thrown inside the lambda are raised when the dispatcher runs
                // it, not inside this try block.
                Dispatcher.BeginInvoke(new System.Action(() =>
                {
                    using (VeltatecDataContext dc = new VeltatecDataContext(DataBaseSettings.Default.ConnectionString))
                    {
                        ObservableCollection<object> currencyCollection = new ObservableCollection<object>();
                        // A template with a null Category gets CategoryId 0. For example, a record
                        // with Category null yields a row with CategoryId 0 next to its name and
                        // file name.
                        var list = dc.T_DOCUMENT_TEMPLATEs.Where(x=>  ! x.IsRemoved)
                                .Select(x => new TemplateItem()
                                {
                                    Id = x.Id,
                                    Name = x.Name,
                                    CategoryId = x.Category ?? 0,
                                    CategoryName = x.T_DOCUMENT_TEMPLATE_CATEGORY.Name,
                                    FileName = x.FileName,
                                })
                                .ToList();
                        foreach (var item in list)
                            currencyCollection.Add(item);

                        // The whole collection is replaced instead of being cleared and refilled,
                        // so the list rebinds once to the new rows.
                        listView.ElementCollection = currencyCollection;
                    }
                }));
            }
            catch (System.Exception ex)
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

        void RefreshRights()
        {
            L.Debug("");
            L.Debug("Enter method:");

            try
            {
                // Queued on the dispatcher like Refresh, which lets it run from the CacheUpdated
                // handler as well as from the visibility handler.
                Dispatcher.BeginInvoke(new System.Action(() =>
                {
                    // Only Add and Remove depend on the ConfigureDocumentsTemplates right here;
                    // Edit is checked separately in EditSelectedItem.
                    AccessControl.ApplyRightOnEnable(AccessControl.Right.ConfigureDocumentsTemplates, editPanel.ButtonAdd);
                    AccessControl.ApplyRightOnEnable(AccessControl.Right.ConfigureDocumentsTemplates, editPanel.ButtonRemove);
                }));
            }
            catch (System.Exception ex)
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

        private void UserControl_IsVisibleChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            if (IsVisible)
            {
                // Rights are applied before the data loads, so the buttons reflect the current
                // user as soon as the control is shown.
                this.RefreshRights();

                // Paired with the removal in the hidden branch, so the handler is attached only
                // while the control is visible and is not added twice across alternating show and
                // hide.
                AccessControl.CacheUpdated += AccessControl_CacheUpdated;

                this.Refresh();
            }
            else
            {
                AccessControl.CacheUpdated -= AccessControl_CacheUpdated;
            }
        }

        /// <summary>
        /// Reapplies the button rights whenever the access cache changes while the control is
        /// visible.
        /// </summary>
        private void AccessControl_CacheUpdated()
        {
            RefreshRights();
        }

        private void listView_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            L.Debug("");
            L.Debug("Enter method:");

            try
            {
                // A double-click follows the same path as the Edit button, including the rights
                // check.
                EditSelectedItem();
            }
            catch (System.Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }
    }
}
