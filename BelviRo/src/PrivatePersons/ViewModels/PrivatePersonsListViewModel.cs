/*
 * Shows private persons 50 at a time, with one row active. Loads are chained onto a single
 * background task, so they run one after another. A reload clears the rows and fetches the first
 * page filtered by SearchText. Later pages are appended. Changes to the search text reach the
 * reload through a deferred, dispatcher-posted call. Edit and remove rights follow the active row,
 * and IsReadonly is re-announced whenever activation finishes. A spreadsheet import runs on the
 * thread pool and reloads the list when it ends.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using static BelviRo.AccessControl;
using Caliburn.Micro;
using BelviRo.PrivatePersons.Services;
using static BelviRo.TemplatedReports.Models.ObjectSelectorFilterParameter;
using BelviRo.ViewModels;
using TelraDor;
using WELVOLOR.Core;
using BelleLor;

#endregion
 
namespace BelviRo.PrivatePersons.ViewModels
{
    public class PrivatePersonsListViewModel : Conductor<PrivatePersonListItemViewModel>.Collection.OneActive, IMainWindowTab, IHaveDisplayName, ISupportRights, IEditableListViewModel
    {
        public PrivatePersonsListViewModel(IWindowManager windowManager, IViewManager viewManager)
        {
            _ViewManager = viewManager;
            _WindowManager = windowManager;
            // The repository is given this list as well as the view manager.
            _PrivatePersonsRepository = new PrivatePersonsRepository(_ViewManager, this);
            _PrivatePersonsXlsxImportService = new PrivatePersonsXlsxImportService();
            EditPanel = new EditPanelViewModel(this);
            // The main window shows the list as a tab headed by this name.
            DisplayName = "Физические лица";
        }
        #region Rights for list
        /// <summary>
        /// Rows are persisted through this method, for example by a row right after it selects an
        /// organization.
        /// </summary>
        public void Save(PrivatePersonListItemViewModel item)
        {
            _PrivatePersonsRepository.CreateOrUpdate(item);
        }
        public IEnumerable<Right> AddAnyRight
        {
            get { return new List<Right> { Right.AddRemoveEditAnyPrivatePerson, Right.AddRemoveEditMyOrgPrivatePerson }; }
        }

        /// <summary>
        /// Both rights follow the active row; with no active row only the global right is returned.
        /// </summary>
        public IEnumerable<Right> EditAnyRight
        {
            get { return GetRightsForEdit(ActiveItem); }
        }

        public IEnumerable<Right> RemoveAnyRight
        {
            get { return GetRightsForEdit(ActiveItem); }
        }

        /// <summary>
        /// Merges the row's own edit rights with the global right and then repeats the row's
        /// organization check. If a row returns {Any, MyOrg}, the union keeps {Any, MyOrg} and the
        /// match appends MyOrg again, giving {Any, MyOrg, MyOrg}. An any-of check treats both
        /// results alike.
        /// </summary>
        public IEnumerable<Right> GetRightsForEdit(PrivatePersonListItemViewModel item)
        {
            var rights = new List<Right> { Right.AddRemoveEditAnyPrivatePerson };
            
            if (item == null) return rights;

            rights = item.GetRightsForEdit().Union(rights).Distinct().ToList();
            
            if (item.Organization != null)
            {
                if (item.Organization.Id == LoginCtrl.m_LoggedInUser.T_MINISTRY_EMPLOYEE?.MINISTRY_DEPARTMENT
                    || LoginCtrl.m_LoggedInUser.T_MINISTRY_EMPLOYEE?.T_MINISTRY_DEPARTMENT?.ParentDepartment == item.Organization.Id
                    || LoginCtrl.m_LoggedInUser.T_MINISTRY_EMPLOYEE?.T_MINISTRY_DEPARTMENT?.T_MINISTRY_DEPARTMENT1?.ParentDepartment == item.Organization.Id
                    || LoginCtrl.m_LoggedInUser.T_MINISTRY_EMPLOYEE?.T_MINISTRY_DEPARTMENT?.T_MINISTRY_DEPARTMENT1?.T_MINISTRY_DEPARTMENT1?.ParentDepartment == item.Organization.Id)
                {
                    rights.Add(Right.AddRemoveEditMyOrgPrivatePerson);
                }
            }
            return rights;
        }

        public IEnumerable<Right> ViewAnyRight
        {
            get { return new List<Right> { Right.AddRemoveEditAnyPrivatePerson, Right.AddRemoveEditMyOrgPrivatePerson, Right.ViewAnyPrivatePerson, Right.ViewMyOrgPrivatePerson }; }
        }
        #endregion
        public void AddNewItem()
        {
            // A new row defaults to the user's own department as its organization, or null when
            // the user has no employee record or department. The row is not saved or activated
            // here.
            Items.Add(new PrivatePersonListItemViewModel(_ViewManager, this) { Organization = LoginCtrl.m_LoggedInUser.T_MINISTRY_EMPLOYEE?.MINISTRY_DEPARTMENT != null ? new ObjectDefinition { Id = LoginCtrl.m_LoggedInUser.T_MINISTRY_EMPLOYEE.MINISTRY_DEPARTMENT.Value, DisplayName = LoginCtrl.m_LoggedInUser.T_MINISTRY_EMPLOYEE.T_MINISTRY_DEPARTMENT.NAME } : null });
        }

        /// <summary>
        /// The edit dialog receives the active row's Id. A true result reloads the whole list from
        /// the first page.
        /// </summary>
        public void EditCurrentItem()
        {
            var id = ActiveItem.Id;
            if (Dictionary_ActPers.ShowDialog(ref id))
            {
                RefreshItems();
            }
        }

        public void RefreshItems()
        {
            RefreshItems(true);
        }

        /// <summary>
        /// The mask is shown at once on the calling thread. The skip value is captured before
        /// queuing, so a later LoadNextPage does not change which page this load fetches. For
        /// example, after one LoadNextPage the load uses skip 50 and appends rows 50 to 99.
        /// </summary>
        public void RefreshItems(bool reload)
        {
            MaskVisibility = Visibility.Visible;
            if (reload) _Skip = 0;
            var skip = _Skip;
            QueueLoad(() =>
            {
                try
                {
                    // Deactivates the active row before Items change, so no replaced row stays
                    // active.
                    DeactivateItem(ActiveItem, false);
                    if (reload)
                    {
                        Items.Clear();
                    }
                    var list = _PrivatePersonsRepository.GetList(SearchText, skip, Take);
					// An empty page appends nothing and leaves the current rows in place.
					if (list.Count() > 0)
					{
						Items.AddRange(list);
                    }
                }
                catch (Exception ex)
                {
                    L.Exception(ex, "Exception in RefreshItems() thread of {0}", "", new object[] { this });
                    // The load runs off the UI thread, so the error box is posted to the
                    // dispatcher.
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        BelleLor.WELVOLORMessageBox.ShowException(ex);
                    }));
                }
                finally
                {
                    // Runs after both success and failure, so the mask never stays up after a
                    // load.
                    MaskVisibility = Visibility.Collapsed;
                }
            });
        }

        private int _Skip = 0;

        private readonly object _LoadLock = new object();
        /// <summary>
        /// Starts as a finished no-op task so the first load has something to chain onto.
        /// </summary>
        private Task _LoadTask = Task.Factory.StartNew(() => { });

        private void QueueLoad(Action load)
        {
            lock (_LoadLock)
            {
                // The lock makes reading and replacing _LoadTask one step. Each load therefore
                // waits for the one queued before it. ContinueWith with default options also runs
                // after a failed predecessor.
                _LoadTask = _LoadTask.ContinueWith((t) => load(), TaskScheduler.Default);
            }
        }

        public int PageNumber
        {
            // Zero-based: _Skip 100 with Take 50 gives page 2.
            get { return _Skip / Take; }
        }

        public int Take
        {
            get { return 50; }
        }

        /// <summary>
        /// Advances the offset, then appends the next page without clearing the list.
        /// </summary>
        public void LoadNextPage()
        {
            _Skip += Take;
            RefreshItems(false);
        }
        
        public void RemoveCurrentItems()
        {
            if (ActiveItem == null) return;

            // Only Yes continues; No, Cancel or closing the box leaves the row untouched.
            if (BelleLor.WELVOLORMessageBox.Show("Вы действительно хотите удалить выбранное физическое лицо?",
                "Удалёние физического лица",
                MessageBoxButton.YesNoCancel, MessageBoxImage.Question) != MessageBoxResult.Yes) return;

            // The row is removed from the repository first, then from the visible list.
            _PrivatePersonsRepository.Remove(ActiveItem);
            Items.Remove(ActiveItem);
        }

        private EditPanelViewModel _EditPanel;
        public EditPanelViewModel EditPanel
        {
            get { return _EditPanel; } 
            set 
            { 
                _EditPanel = value; 
                NotifyOfPropertyChange(() => EditPanel); 
            }
        }

        private Visibility _MaskVisibility = Visibility.Collapsed;
        public Visibility MaskVisibility
        {
            get { return _MaskVisibility; } 
            set 
            {
                _MaskVisibility = value; 
                NotifyOfPropertyChange(() => MaskVisibility);
            }
        }

        public bool IsReadonly
        {
            // True when the user holds none of the edit rights for the active row.
            get { return !AccessControl.HasAnyRight(EditAnyRight.ToArray()); }
        }

        public void ReportToExcel()
        {
            _WindowManager.ShowDialog(new DialogWindowViewModel(new PrivatePersonsReportViewModel()));
        }

        IWindowManager _WindowManager = null;
        IViewManager _ViewManager = null;

        IPrivatePersonsXlsxImportService _PrivatePersonsXlsxImportService = null;
        IPrivatePersonsRepository _PrivatePersonsRepository = null;

        protected override PrivatePersonListItemViewModel DetermineNextItemToActivate(IList<PrivatePersonListItemViewModel> list, int lastIndex)
        {
            // Returning null means no other row becomes active after the active row is closed.
            return null;
        }

        protected override void OnActivate()
        {            
            base.OnActivate();
            // Every activation of the tab reloads from the first page.
            RefreshItems();
        }

        protected override void OnActivationProcessed(PrivatePersonListItemViewModel item, bool success)
        {
            base.OnActivationProcessed(item, success);
            // The active row may have changed, so the edit rights and IsReadonly are re-read.
            NotifyOfPropertyChange(() => IsReadonly);
        }

        public void ImportFromExcel()
        {
            var dlg = new System.Windows.Forms.OpenFileDialog();
            dlg.Filter = "Файлы Excel (*.xlsx)|*.xlsx|Все файлы (*.*)|*.*";
            dlg.Title = "Выберите файл xlsx...";
            dlg.Multiselect = false;

            // The file dialog runs on the UI thread; only the import itself moves to the pool.
            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;

            MaskVisibility = Visibility.Visible;
            ThreadPool.QueueUserWorkItem((o) =>
            {
                try
                {
                    _PrivatePersonsXlsxImportService.ImportPersons(dlg.FileName);
                }
                catch (Exception ex)
                {
                    L.Exception(ex, "");
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        BelleLor.WELVOLORMessageBox.ShowException(ex);
                    }));
                }
                finally
                {
                    // Runs after both success and failure. The mask is hidden, then RefreshItems
                    // queues a reload that shows the mask again until the reload ends.
                    MaskVisibility = Visibility.Collapsed;
                    RefreshItems();
                }
            });
        }
        public bool CanImportFromExcel
        {
            get { return true; }
        }

        
        private string _SearchText;
        public string SearchText
        {
            get { return _SearchText; }
            set
            {
                _SearchText = value; NotifyOfPropertyChange(() => SearchText);

                // Each change passes Deferred.Execute a delay of 700. After the delay the search
                // is posted to the dispatcher.
                Deferred.Execute(() => { Application.Current.Dispatcher.BeginInvoke(new Action(() => SearchInText())); }, 700);
            }
        }

        /// <summary>
        /// Posts once more to the dispatcher and reloads from the first page. Errors are shown
        /// directly because this already runs on the UI thread.
        /// </summary>
        private void SearchInText()
        {
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    RefreshItems();
                }
                catch (Exception ex)
                {
                    L.Exception(ex, "");
					BelleLor.WELVOLORMessageBox.ShowException(ex);
				}
            }));
        }
    }
}
