/*
 * Lists the criminal cases of one state (active, archived or removed) as a main-window tab and
 * runs the add, edit, remove, archive and return actions on them. The mode passed to the
 * constructor fixes the tab title, which buttons are visible, which cases are loaded and which
 * repository call a removal makes. Activating the tab calls RefreshItems. It reloads the rows from
 * CriminalRepository on a thread-pool thread behind a busy mask, then selects the previously
 * selected case again by its Id. Every action that changes data ends with RefreshItems. Through
 * ISupportRights, the list exposes which rights permit adding, editing, removing and viewing.
 */
using static BelviRo.AccessControl;
using Caliburn.Micro;
using BelleLor;
using TelraDor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using BelviRo.ViewModels;
using System.Windows;
using BelviRo.Criminal.Services;

namespace BelviRo.Criminal.ViewModels
{
    public class CriminalListViewModel : Conductor<CriminalListItemViewModel>.Collection.OneActive,
        IMainWindowTab, IEditableListViewModel, ISupportRights
    {
        /// <summary>
        /// Chooses which set of cases GetAllCases returns and how removal behaves. It is fixed for
        /// each instance, so each state gets its own list view model.
        /// </summary>
        public enum CriminalListMode
        {
            Active,
            Archived,
            Removed
        }
        private IWindowManager _WindowManager;
        private CriminalRepository _CriminalRepository;
        private long? _CaseId;
        private CriminalListMode _CriminalListMode;

        public CriminalListViewModel(IWindowManager windowManager,
            CriminalRepository criminalRepository, CriminalListMode criminalListMode, long? caseId = null)
        {
            _WindowManager = windowManager;
            _CriminalRepository = criminalRepository;
            // Archiving applies only to active cases, and returning applies to archived and
            // removed ones. So in every mode exactly one of these two buttons is visible.
            _ArchiveButtonVisibility = criminalListMode == CriminalListMode.Active ?
                    Visibility.Visible : Visibility.Collapsed;
            _ReturnToActiveButtonVisibility = (criminalListMode == CriminalListMode.Archived ||
                criminalListMode == CriminalListMode.Removed) ? Visibility.Visible : Visibility.Collapsed;

            _CaseId = caseId;
            // Passes this list to the edit panel. New cases can be added only in Active mode, so
            // the Add button is hidden in the other two modes.
            EditPanel = new EditPanelViewModel(this);
            EditPanel.AddButtonVisibility = criminalListMode == CriminalListMode.Active ?
                    Visibility.Visible : Visibility.Collapsed;

            _CriminalListMode = criminalListMode;

            // The main window shows each list as a tab headed by this name.
            DisplayName = criminalListMode == CriminalListMode.Active ? "Уголовные дела"
                : criminalListMode == CriminalListMode.Archived ? "Архив уголовных дел" : "Удалённые уголовные дела";
        }

        private EditPanelViewModel _EditPanel;
        public EditPanelViewModel EditPanel
        {
            get => _EditPanel;
            set
            {
                _EditPanel = value;
                NotifyOfPropertyChange(() => EditPanel);
            }
        }
        /// <summary>
        /// Visible while a reload is running. RefreshItems sets it back to Collapsed in a finally
        /// block, so the mask is cleared even when loading throws.
        /// </summary>
        private Visibility _MaskVisibility = Visibility.Collapsed;
        public Visibility MaskVisibility
        {
            get => _MaskVisibility;
            set
            {
                _MaskVisibility = value;
                NotifyOfPropertyChange(() => MaskVisibility);
            }
        }

        private Visibility _ArchiveButtonVisibility;
        public Visibility ArchiveButtonVisibility
        {
            get => _ArchiveButtonVisibility;
            set
            {
                _ArchiveButtonVisibility = value;
                NotifyOfPropertyChange(() => ArchiveButtonVisibility);
            }
        }

        private Visibility _ReturnToActiveButtonVisibility;
        public Visibility ReturnToActiveButtonVisibility
        {
            get => _ReturnToActiveButtonVisibility;
            set
            {
                _ReturnToActiveButtonVisibility = value;
                NotifyOfPropertyChange(() => ReturnToActiveButtonVisibility);
            }
        }

        /// <summary>
        /// Returning null means that when the active row is deactivated or closed, no other row is
        /// picked automatically. RefreshItems chooses the selection itself after reloading.
        /// </summary>
        protected override CriminalListItemViewModel DetermineNextItemToActivate(IList<CriminalListItemViewModel> list, int lastIndex)
        {
            return null;
        }

        /// <summary>
        /// Reloads every time the tab is activated, so switching back to the tab picks up the
        /// current state of the repository.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();

            RefreshItems();
        }

        /// <summary>
        /// Returns as soon as the work item is queued; the mask going back to Collapsed, not the
        /// return, marks the end of the reload. An exception inside the work item is logged and
        /// shown to the user, and never reaches the caller, because the caller's try block only
        /// covers the queuing.
        /// </summary>
        public void RefreshItems()
        {
            L.Debug("");
            L.Debug("Enter method:");

            try
            {
                MaskVisibility = Visibility.Visible;
                ThreadPool.QueueUserWorkItem(o =>
                {
                    try
                    {
                        // 0 stands for no selection. For example, if case 42 was selected, the row
                        // with Id 42 becomes active again after the reload. If case 42 is no
                        // longer in this mode's list, FirstOrDefault yields null and no row is
                        // selected.
                        long selectedItemId = 0;

                        if (ActiveItem != null)
                        {
                            selectedItemId = ActiveItem.Id;
                        }

                        // Deactivates the old active row before the collection is cleared, so the
                        // conductor does not keep an active item that is no longer among its rows.
                        DeactivateItem(ActiveItem, false);
                        Items.Clear();
                        // Loads a fresh set of rows for the current mode. The old row objects are
                        // replaced rather than updated, which is why the selection is restored by
                        // Id and not by reference.
                        var cases = _CriminalRepository.GetAllCases(_CriminalListMode);
                        Items.AddRange(cases);

                        if (selectedItemId != 0)
                        {
                            ActiveItem = cases.FirstOrDefault(x => x.Id == selectedItemId);
                        }
                    }
                    catch (Exception ex)
                    {
                        L.Exception(ex, "Exception in RefreshItems() thread of {0}", "", this);
                        // The message box is posted to the dispatcher because this code runs on a
                        // pool thread and not on the UI thread.
                        Application.Current.Dispatcher.BeginInvoke(new System.Action(() =>
                        {
                            WELVOLORMessageBox.ShowException(ex);
                        }));
                    }
                    finally
                    {
                        MaskVisibility = Visibility.Collapsed;
                    }
                });
            }
            catch (Exception x)
            {
                L.Exception(x, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        /// <summary>
        /// Opens a new, empty editor in a modal dialog. ShowDialog blocks until the dialog closes,
        /// and the list is then reloaded whatever the dialog's result, so cancelling an add still
        /// costs one reload.
        /// </summary>
        public void AddNewItem()
        {
            L.Debug("");
            L.Debug("Enter method:");

            try
            {
                CriminalEditorViewModel editor = new CriminalEditorViewModel(_CriminalRepository, _WindowManager);

                var dialog = new DialogWindowViewModel(editor);

                _WindowManager.ShowDialog(dialog);

                RefreshItems();
            }
            catch (Exception x)
            {
                L.Exception(x, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        public void RemoveCurrentItems()
        {
            L.Debug("");
            L.Debug("Enter method:");

            try
            {
                // UserVisibleException carries a message meant for the user. Like every exception
                // in this method, it is logged and rethrown to the caller.
                if (ActiveItem == null)
                    throw new UserVisibleException("Необходимо выбрать дело");

                // Only Yes continues; answering No or Cancel, or closing the box, leaves the case
                // untouched.
                if (WELVOLORMessageBox.Show("Вы действительно хотите удалить выбранное дело?", "Удалёние дела",
                    MessageBoxButton.YesNoCancel, MessageBoxImage.Question) != MessageBoxResult.Yes)
                {
                    return;
                }

                // A case in the Active or Archived list is passed to Delete. Removing a case from
                // the Removed list calls Purge instead. Any other mode value does nothing, but the
                // list is still refreshed.
                switch (_CriminalListMode)
                {
                    case CriminalListMode.Active:
                    case CriminalListMode.Archived:
                        _CriminalRepository.Delete(ActiveItem);
                        break;
                    case CriminalListMode.Removed:
                        _CriminalRepository.Purge(ActiveItem);
                        break;
                    default:
                        break;
                }

                RefreshItems();
            }
            catch (Exception x)
            {
                L.Exception(x, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        public void EditCurrentItem()
        {
            L.Debug("");
            L.Debug("Enter method:");

            try
            {
                if (ActiveItem == null)
                    throw new UserVisibleException("Необходимо выбрать уголовное дело");

                // Gets the editor from the repository by Id instead of building it from the row,
                // so the dialog starts from the repository's data for that case rather than from
                // the row's copy.
                CriminalEditorViewModel editor = _CriminalRepository.GetCase(ActiveItem.Id);

                var dialog = new DialogWindowViewModel(editor);

                _WindowManager.ShowDialog(dialog);

                RefreshItems();
            }
            catch (Exception x)
            {
                L.Exception(x, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        /// <summary>
        /// Each rights property builds a new list on every read. Adding, editing and removing share
        /// the same two rights, and viewing adds ViewCriminalCases to those two.
        /// </summary>
        public IEnumerable<Right> AddAnyRight => new List<Right>()
        {
            Right.AddRemoveEditCriminalCases,
            Right.AddRemoveEditOwnCriminalCases
        };

        public IEnumerable<Right> EditAnyRight => new List<Right>()
        {
            Right.AddRemoveEditCriminalCases,
            Right.AddRemoveEditOwnCriminalCases
        };

        public IEnumerable<Right> RemoveAnyRight => new List<Right>()
        {
            Right.AddRemoveEditCriminalCases,
            Right.AddRemoveEditOwnCriminalCases
        };

        public IEnumerable<Right> ViewAnyRight => new List<Right>()
        {
            Right.AddRemoveEditCriminalCases,
            Right.AddRemoveEditOwnCriminalCases,
            Right.ViewCriminalCases
        };

        #region MoveToArchive
        /// <summary>
        /// Unlike the other actions, this one has no logging wrapper. The guard still throws when
        /// nothing is selected, even though CanMoveToArchive already disables the action in that
        /// case.
        /// </summary>
        public void MoveToArchive()
        {
            if (ActiveItem == null)
                throw new UserVisibleException("Необходимо выбрать дело");

            _CriminalRepository.Archive(ActiveItem);
            RefreshItems();
        }
        /// <summary>
        /// Caliburn.Micro binds a Can-prefixed property as the guard of the action with the same
        /// name. OnActivationProcessed raises the change notification so the guard is read again.
        /// </summary>
        public bool CanMoveToArchive => ActiveItem != null;
        #endregion

        #region ReturnToActive
        public void ReturnToActive()
        {
            if (ActiveItem == null)
                throw new UserVisibleException("Необходимо выбрать дело");

            _CriminalRepository.ReturnToActive(ActiveItem);
            RefreshItems();
        }
        public bool CanReturnToActive => ActiveItem != null;
        #endregion

        /// <summary>
        /// Runs after every activation attempt, whether it succeeded or not, so the archive and
        /// return guards are re-read whenever the active row changes.
        /// </summary>
        protected override void OnActivationProcessed(CriminalListItemViewModel item, bool success)
        {
            NotifyOfPropertyChange(() => CanMoveToArchive);
            NotifyOfPropertyChange(() => CanReturnToActive);
        }
    }
}
