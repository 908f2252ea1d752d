/*
 * Backs a tab with two free-text fields, Comment and More, plus a documents list. The constructor
 * stores the repository and window manager, sets the tab title, and builds one
 * DocumentsListViewModel of type Common. Every property setter stores its value and then raises
 * change notification by property expression, so views bound to the tab refresh.
 */
using BelviRo.Criminal.Services;
using BelviRo.Validation;
using BelviRo.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace BelviRo.Criminal.ViewModels
{
    /// <summary>
    /// Derives from ValidatingScreen for the screen and validation base. Implements
    /// IEditableListViewModel so the tab offers the same list-editing surface as the other editable
    /// tabs.
    /// </summary>
    public class DocumentsTabViewModel: ValidatingScreen, IEditableListViewModel
    {
        /// <summary>
        /// Both references come from the constructor. This class's own members do not read them
        /// again after construction.
        /// </summary>
        private Caliburn.Micro.IWindowManager _WindowManager = null;
        private CriminalRepository _CriminalRepository = null;

        private string _Comment;
        private string _More;
        private DocumentsListViewModel _Documents;

        public DocumentsTabViewModel(CriminalRepository criminalRepository, Caliburn.Micro.IWindowManager windowManager) : base()
        {
            _WindowManager = windowManager;
            _CriminalRepository = criminalRepository;

            DisplayName = "Итоговые документы";

            // The window manager is handed to the documents list. The list is built here, so
            // Documents is not null once construction finishes, unless a caller later assigns
            // null.
            Documents = new DocumentsListViewModel(DocumentsListViewModel.DocumentType.Common, windowManager);
        }

        public string Comment { get { return _Comment; }
            set
            {
                _Comment = value;
                NotifyOfPropertyChange(() => Comment);
            } }
        public string More
        {
            get { return _More; }
            set
            {
                _More = value;
                NotifyOfPropertyChange(() => More);
            }
        }
        public void RefreshItems()
        {
        }

        public void AddNewItem()
        {
        }

        public void RemoveCurrentItems()
        {
        }

        public void EditCurrentItem()
        {
        }

        /// <summary>
        /// Has a public setter, so a caller can swap in a whole new list. The setter notifies so
        /// the bound view switches to the new list.
        /// </summary>
        public DocumentsListViewModel Documents { get { return _Documents; }
            set
            {
                _Documents = value;
                NotifyOfPropertyChange(() => Documents);
            } }

        public object ActiveItem
        {
            get { return null; }
            set { }
        }

        public event EventHandler<Caliburn.Micro.ActivationProcessedEventArgs> ActivationProcessed;

        public void ActivateItem(object item)
        {
        }

        public void DeactivateItem(object item, bool close)
        {
        }

        public System.Collections.IEnumerable GetChildren()
        {
            return null;
        }
    }
}
