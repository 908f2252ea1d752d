/*
 * Lists all divisions in a conductor with one active item and edits them through modal dialogs.
 * The constructor stores the repository and window manager, builds the edit panel around itself
 * and starts a load. RefreshItems runs after every add, delete and edit: it shows the mask,
 * reloads on a thread-pool thread, restores the previous selection by Id and hides the mask again.
 * OnApply does nothing, so when this list is shown as a dialog it acts as a picker whose
 * ActiveItem the caller reads after the dialog closes.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows;
using Caliburn.Micro;
using BelviRo.Criminal.Services;
using BelviRo.ViewModels;
using BelviRo.Validation;
using BelleLor;
using System.Linq.Expressions;

namespace BelviRo.Criminal.ViewModels
{
    public class DivisionListViewModel : ValidatingConductor<DivisionListItemViewModel>.Collection.OneActive, IEditableListViewModel, IDialogWindowContent, IHaveWindowSettings
    {
        private CriminalRepository _CriminalRepository = null;
        private IWindowManager _WindowManager = null;

        #region *** MaskVisibility ***

        /// <summary>
        /// Set to Visible at the start of RefreshItems and to Collapsed in its finally block, so it
        /// returns to Collapsed whether the load succeeds or throws.
        /// </summary>
        private Visibility _MaskVisibility;
        public Visibility MaskVisibility
        {
            get { return _MaskVisibility; }
            set
            {
                _MaskVisibility = value;
                NotifyOfPropertyChange(() => MaskVisibility);
            }
        }

        #endregion
        #region *** RefreshItems ***

        public void RefreshItems()
        {
            MaskVisibility = Visibility.Visible;
            // The work runs off the calling thread, so RefreshItems returns before the items are
            // loaded, and code that runs right after it still sees the old list.
            ThreadPool.QueueUserWorkItem(obj =>
            {
                try
                {
                    // 0 means there is nothing to reselect; the selection is read before
                    // DeactivateItem and Items.Clear run, because they would otherwise lose it.
                    Int64 selectedItemId = 0;
                    if (ActiveItem != null)
                    {
                        selectedItemId = ActiveItem.Id.Value;
                    }
                    DeactivateItem(ActiveItem, false);
                    Items.Clear();

                    var divisions = _CriminalRepository.GetAllDivisions();

                    Items.AddRange(divisions);
                    if (selectedItemId != 0)
                    {
                        // Example: if the row with Id 7 was selected before the reload, the new
                        // row whose Id equals 7 becomes active; if that row is gone,
                        // FirstOrDefault gives null and no row is active.
                        ActiveItem = divisions.FirstOrDefault(x => x.Id == selectedItemId);

                    }
                }
                catch (Exception ex)
                {
                    // The failure is logged, and the message box is queued on the UI dispatcher
                    // because this catch block runs on a pool thread.
                    L.Exception(ex, "Exception in RefreshItems() thread of {0}", "", this);

                    Application.Current.Dispatcher.BeginInvoke((Action)(() => WELVOLORMessageBox.ShowException(ex)));
                }
                finally
                {
                    MaskVisibility = Visibility.Collapsed;
                }
            });
        }

        #endregion
        #region *** AddNewItem ***

        /// <summary>
        /// Opens a blank editor whose own OnApply does the saving, so this method only reloads
        /// afterwards, whatever the outcome of the dialog.
        /// </summary>
        public void AddNewItem()
        {
            L.Debug("");
            L.Debug("Enter method:");
            try
            {
                var viewModel = new DivisionEditorViewModel(_CriminalRepository);

                var dialogViewModel = new DialogWindowViewModel(viewModel);

                var dialogResult = _WindowManager.ShowDialog(dialogViewModel);

                RefreshItems();
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception", "");
                // Rethrows after logging, so the caller still sees the failure.
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        #endregion
        #region *** RemoveCurrentItems ***

        public void RemoveCurrentItems()
        {
            if (ActiveItem == null) return;

            // Only Yes continues; No, Cancel or closing the box leave the list untouched.
            var messageBoxResult = WELVOLORMessageBox.Show("Вы уверены, что хотите удалить выбранное подразделение?",
                                                        "Удаление подразделения",
                                                        System.Windows.MessageBoxButton.YesNoCancel,
                                                        System.Windows.MessageBoxImage.Question);

            if (messageBoxResult != MessageBoxResult.Yes) return;

            // The list row itself is passed to the repository, and the list is reloaded
            // afterwards.
            _CriminalRepository.Delete(ActiveItem);

            RefreshItems();
        }

        #endregion
        #region *** EditCurrentItem ***

        public void EditCurrentItem()
        {
            if (ActiveItem == null) return;

            // The editor is obtained from the repository by the active row's Id, not built from
            // the row, so the dialog shows what the repository returns for that key.
            var viewModel = _CriminalRepository.GetDivision(ActiveItem.Id.Value);

            var dialogViewModel = new DialogWindowViewModel(viewModel);

            var dialogResult = _WindowManager.ShowDialog(dialogViewModel);

            RefreshItems();
        }

        #endregion


        public DivisionListViewModel(CriminalRepository criminalRepository, IWindowManager windowManager)
        {
            if (criminalRepository == null) throw new ArgumentNullException(nameof(criminalRepository));
            _CriminalRepository = criminalRepository;

            if (windowManager == null) throw new ArgumentNullException(nameof(windowManager));
            _WindowManager = windowManager;

            // Assigned to the field rather than the property, so no change notification is raised
            // during construction.
            _MaskVisibility = Visibility.Collapsed;

            EditPanel = new EditPanelViewModel(this);

            DisplayName = "Подразделения правоохранительных органов";

            // Loading starts as soon as the object is built, on a pool thread.
            RefreshItems();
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

        /// <summary>
        /// There is nothing to save on apply: each add, delete and edit has already gone through
        /// the repository.
        /// </summary>
        public void OnApply() {}

        public WindowSettings WindowSettings
        {
            get
            {
                return new WindowSettings()
                {
                    Height = 500,
                    Width = 600
                };
            }
        }
    }
}
