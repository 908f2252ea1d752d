/*
 * Keeps an in-memory list of documents of one DocumentType and reports changes to its owner
 * through the Added and Removed events. Adding opens a blank DocumentEditorViewModel and, when the
 * dialog is confirmed, stores a fresh copy of its fields. Editing opens the stored item itself.
 * CanViewFile depends on the active item, so ActivateItem and RemoveCurrentItems re-raise it. The
 * file-view service is created here rather than passed in, and RefreshItems is empty.
 */
using System.Linq.Expressions;
using System.Windows.Controls;
using Caliburn.Micro;
using BelviRo.Criminal.Services;
using BelviRo.ViewModels;
using BelviRo.Validation;

namespace BelviRo.Criminal.ViewModels
{
    public class DocumentsListViewModel : ValidatingConductor<DocumentEditorViewModel>.Collection.OneActive, IEditableListViewModel
    {
        /// <summary>
        /// Перечень типов документов
        /// </summary>
        public enum DocumentType
        {
            /// <summary>
            /// Общий файл
            /// </summary>
            Common,
            /// <summary>
            /// Входящий документ по ОУ
            /// </summary>
            ProceedingIngoing,
            /// <summary>
            /// Исходящий документ по ОУ
            /// </summary>
            ProceedingOutgoing,
            /// <summary>
            /// Входящий документ по материалам правоохранительных органов
            /// </summary>
            LawEnforcementIngoing,
            /// <summary>
            /// Исходящий документ по материалам правоохранительных органов
            /// </summary>
            LawEnforcementOutgoing
        }

        #region *** Init ***

        // Результат выбра документов из списка
        public delegate void DelegateDocumentEditorViewModel(DocumentEditorViewModel document);
        /// <summary>
        /// Raised by AddNewItem after the new item is in Items; subscribers receive that stored
        /// copy, not the editor that was shown in the dialog.
        /// </summary>
        public event DelegateDocumentEditorViewModel Added;
        /// <summary>
        /// Raised by RemoveCurrentItems after the item has left Items, passing the removed item.
        /// </summary>
        public event DelegateDocumentEditorViewModel Removed;

        DocumentsListViewModel.DocumentType _DocumentType;

        IWindowManager _WindowManager = null;
        IDocumentFileViewService _DocumentFileViewService = null;

        public DocumentsListViewModel(DocumentsListViewModel.DocumentType documentType, IWindowManager windowManager)
        {
            _DocumentType = documentType;

            _WindowManager = windowManager;
            
            // Created once and passed to every editor this list creates, so the list and its items
            // ask the same service about files.
            _DocumentFileViewService = new DocumentFileViewService(new FileViewerService());

            EditPanel = new EditPanelViewModel(this)
            {
                RefreshButtonVisibility = System.Windows.Visibility.Collapsed,
                Orientation = Orientation.Vertical
            };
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

        public DocumentType DocumentTypeValue
        {
            get { return _DocumentType; }
        }

        #endregion

        #region *** RefreshItems ***

        public void RefreshItems()
        {
        }

        #endregion
        #region *** AddNewItem ***

        public void AddNewItem()
        {
            var editorViewModel = new DocumentEditorViewModel(_DocumentType, _DocumentFileViewService);

            var dialogViewModel = new DialogWindowViewModel(editorViewModel);

            var dialogResult = _WindowManager.ShowDialog(dialogViewModel);

            if (dialogResult.GetValueOrDefault())
            {
                // The stored item is a new editor built from the dialog's values, and
                // FilePathForUpload is set last, after Title, so a typed title is not replaced by
                // the file name.
                var newItem = new DocumentEditorViewModel(_DocumentType, _DocumentFileViewService)
                {
                    Description = editorViewModel.Description,
                    DocumentDate = editorViewModel.DocumentDate,
                    Kind = _DocumentType.ToString(),
                    Title = editorViewModel.Title,
                    FilePathForUpload = editorViewModel.FilePathForUpload
                };
                Items.Add(newItem);

                if (Added != null) Added(newItem);
            }
        }

        #endregion
        #region *** RemoveCurrentItems ***

        public void RemoveCurrentItems()
        {
            if (ActiveItem == null) return;

            // The item is kept before removal so Removed can pass it; ActiveItem is cleared and
            // CanViewFile re-raised because no document is left active to open.
            var item = ActiveItem;
            Items.Remove(ActiveItem);
            ActiveItem = null;

            NotifyOfPropertyChange(() => CanViewFile);

            if (Removed != null) Removed(item);
        }

        #endregion
        #region *** EditCurrentItem ***

        public void EditCurrentItem()
        {
            if (ActiveItem == null) return;

            // The active item itself becomes the dialog content with no copy made, so whatever the
            // dialog changes is changed on the stored item, and neither event is raised.
            var dialogViewModel = new DialogWindowViewModel(ActiveItem);

            var dialogResult = _WindowManager.ShowDialog(dialogViewModel);
        }

        #endregion


        #region *** ViewFile() ***

        public void ViewFile()
        {
            if (ActiveItem == null) return;
            _DocumentFileViewService.ViewDocument(ActiveItem);
        }

        public bool CanViewFile
        {
            // False when no item is active, so the service is never asked about null.
            get { return ActiveItem != null && _DocumentFileViewService.CanViewFile(ActiveItem); }
        }
        #endregion


        #region *** ActivateItem ***

        public override void ActivateItem(DocumentEditorViewModel item)
        {
            // After the base call activates the item, the view is told to re-read CanViewFile for
            // it.
            base.ActivateItem(item);

            NotifyOfPropertyChange(() => CanViewFile);
        }

        #endregion
    }
}
