/*
 * Keeps a case's contracts as a list of editor screens and drives them from an edit panel with
 * add, edit and remove but no refresh. Each contract is edited in a modal dialog that wraps its
 * editor, and edit and remove act on the active item, the selected row.
 */
using Caliburn.Micro;
using BelviRo.Criminal.Services;
using BelviRo.ViewModels;
using System.Windows;

namespace BelviRo.Criminal.ViewModels
{
    /// <summary>
    /// Contracts of a case on its main tab: kept in Items and stored with the case.
    /// </summary>
    public class ContractsViewModel : Conductor<ContractsEditorViewModel>.Collection.OneActive, IEditableListViewModel
    {
        private IWindowManager _WindowManager = null;
        private CriminalRepository _CriminalRepository = null;
        private EditPanelViewModel _EditPanel;

        public ContractsViewModel(IWindowManager windowManager, CriminalRepository criminalRepository)
        {
            _WindowManager = windowManager;
            _CriminalRepository = criminalRepository;

            DisplayName = "Договоры";
            EditPanel = new EditPanelViewModel(this) { RefreshButtonVisibility = Visibility.Collapsed };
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

        /// <summary>
        /// The list has nothing to reload, so refresh does nothing and its button is hidden.
        /// </summary>
        public void RefreshItems()
        {
        }

        public void AddNewItem()
        {
            var model = new ContractsEditorViewModel(_CriminalRepository);

            // The new editor joins Items only when the dialog returns true; cancelling or closing
            // discards it.
            if (_WindowManager.ShowDialog(new DialogWindowViewModel(model)) == true)
            {
                Items.Add(model);
            }
        }

        public void RemoveCurrentItems()
        {
            // With no selected row, nothing is removed.
            if (ActiveItem == null) return;

            Items.Remove(ActiveItem);
        }

        /// <summary>
        /// Edits the row in place, as the other lists of the case do.
        /// </summary>
        public void EditCurrentItem()
        {
            if (ActiveItem == null) return;

            _WindowManager.ShowDialog(new DialogWindowViewModel(ActiveItem));
        }
    }
}
