/*
 * Keeps a tab's list of history events as HistoryEditorViewModel children of a one-active
 * conductor. AddNewItem opens a new editor inside a modal DialogWindowViewModel through the window
 * manager, and keeps it only when the dialog succeeds. RemoveCurrentItems drops the active item,
 * and EditCurrentItem reopens the active item in the same kind of dialog.
 */
using BelviRo.Criminal.Services;
using BelviRo.Validation;
using BelviRo.ViewModels;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace BelviRo.Criminal.ViewModels
{
    public class HistoryTabViewModel : ValidatingConductor<HistoryEditorViewModel>.Collection.OneActive, IEditableListViewModel
    {
        private Caliburn.Micro.IWindowManager _WindowManager = null;
        private CriminalRepository _CriminalRepository = null;
        private EditPanelViewModel _EditPanel;

        public HistoryTabViewModel(CriminalRepository criminalRepository, Caliburn.Micro.IWindowManager windowManager) : base()
        {
            _WindowManager = windowManager;
            _CriminalRepository = criminalRepository;

            DisplayName = "История";
            // Passes this instance to the edit panel as its list and hides the refresh button.
            EditPanel = new EditPanelViewModel(this) { RefreshButtonVisibility = System.Windows.Visibility.Collapsed };
        }

        public EditPanelViewModel EditPanel
        {
            get { return _EditPanel; }
            set
            {
                _EditPanel = value;
                NotifyOfPropertyChange(() => EditPanel);
            }
        }

        public void RefreshItems()
        {
        }

        public void AddNewItem()
        {
            HistoryEditorViewModel model = new HistoryEditorViewModel();

            DialogWindowViewModel editorVM = new DialogWindowViewModel(model);
            var res = _WindowManager.ShowDialog(editorVM);

            // ShowDialog returns a nullable bool. False and null both discard the new editor.
            if (res == true)
            {
                Items.Add(model);
            }
        }

        public void RemoveCurrentItems()
        {
            // Does nothing when no item is active.
            if (ActiveItem == null) return;

            Items.Remove(ActiveItem);
        }

        public void EditCurrentItem()
        {
            if (ActiveItem == null) return;

            // Passes the active item itself as the dialog content. The dialog's return value is
            // not examined.
            DialogWindowViewModel editorVM = new DialogWindowViewModel(ActiveItem);
            _WindowManager.ShowDialog(editorVM);
        }
    }
}
