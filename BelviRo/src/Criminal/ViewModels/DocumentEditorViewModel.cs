/*
 * Holds one document's data for a modal dialog: title, description, date, kind and the local file
 * chosen for upload. The kind and the caption come from the DocumentType passed in, and rules
 * require both a Title and a FileName. Choosing a file sets FilePathForUpload, which derives
 * FileName, which in turn fills an empty Title; each of these steps re-raises CanViewFile. Viewing
 * is left to the injected file-view service. OnApply does nothing, so the owning list copies the
 * values out after the dialog closes.
 */
using Caliburn.Micro;
using BelviRo.Criminal.Services;
using BelviRo.Validation;
using BelviRo.ViewModels;
using System;
using System.IO;
using System.Linq.Expressions;
using System.Windows.Controls;

namespace BelviRo.Criminal.ViewModels
{
    public class DocumentEditorViewModel : ValidatingScreen, IHaveWindowSettings, IDialogWindowContent
    {
        /// <summary>
        /// Kept from the constructor; within this class only Kind and DisplayName are derived from
        /// it.
        /// </summary>
        DocumentsListViewModel.DocumentType _DocumentType;

        private IDocumentFileViewService _DocumentFileViewService = null;

        public DocumentEditorViewModel(DocumentsListViewModel.DocumentType documentType, IDocumentFileViewService documentFileViewService)
        {
            // Required because CanViewFile and ViewFile call the service directly.
            if (documentFileViewService == null) throw new ArgumentNullException(nameof(documentFileViewService));
            _DocumentFileViewService = documentFileViewService;

            _DocumentType = documentType;

            // Kind is the enum member's name, so ProceedingIngoing gives the string
            // "ProceedingIngoing".
            Kind = documentType.ToString();


            // Only the incoming and outgoing types get a caption; for the common type DisplayName
            // keeps its default.
            if (documentType == DocumentsListViewModel.DocumentType.ProceedingIngoing
                || documentType == DocumentsListViewModel.DocumentType.LawEnforcementIngoing)
            {
                DisplayName = "Входщий документ";
            }
            else if (documentType == DocumentsListViewModel.DocumentType.ProceedingOutgoing
                || documentType == DocumentsListViewModel.DocumentType.LawEnforcementOutgoing)
            {
                DisplayName = "Исходящий документ";
            }

            
            // Both rules match null, empty or whitespace values; because setting FileName fills an
            // empty Title, choosing a file usually satisfies both rules at once.
            AddValidationRule(() => Title)
                .Condition(() => String.IsNullOrWhiteSpace(Title)).Message("Необходимо заполнить наименование документа");

            AddValidationRule(() => FileName)
                .Condition(() => String.IsNullOrWhiteSpace(FileName)).Message("Необходимо выбрать файл для загрузки в БД");
        }

        #region *** IDialogWindowContent ***

        public WindowSettings WindowSettings
        {
            get
            {
                return new WindowSettings()
                {
                    Height = 400,
                    Width = 600
                };
            }
        }

        /// <summary>
        /// Empty: DocumentsListViewModel.AddNewItem copies these fields into a new item once the
        /// dialog returns true.
        /// </summary>
        public void OnApply()
        {
        }

        #endregion

        #region *** WindowData ***
        /// <summary>
        /// Ключ записи
        /// </summary>
        private long _Id;
        public long Id
        {
            get { return _Id; }
            set
            {
                _Id = value;
                NotifyOfPropertyChange(() => Id);
            }
        }

        private string _Title;
        public string Title
        {
            get { return _Title; }
            set
            {
                _Title = value;
                NotifyOfPropertyChange(() => Title);
            }
        }

        private string _Description;
        public string Description
        {
            get { return _Description; }
            set
            {
                _Description = value;
                NotifyOfPropertyChange(() => Description);
            }
        }

        private DateTime? _DocumentDate;
        public DateTime? DocumentDate
        {
            get { return _DocumentDate; }
            set
            {
                _DocumentDate = value;
                NotifyOfPropertyChange(() => DocumentDate);
            }
        }

        private string _Kind;
        public string Kind
        {
            get { return _Kind; }
            set
            {
                _Kind = value;
                NotifyOfPropertyChange(() => Kind);
            }
        }

        private string _FilePathForUpload;
        public string FilePathForUpload
        {
            get { return _FilePathForUpload; }
            set
            {
                _FilePathForUpload = value;
                // Path.GetFileName strips the directory, so docs\report.pdf gives report.pdf, and
                // a null path gives null.
                FileName = Path.GetFileName(FilePathForUpload);
                NotifyOfPropertyChange(() => FilePathForUpload);
                NotifyOfPropertyChange(() => CanViewFile);
            }
        }

        private string _FileName;
        public string FileName
        {
            get { return _FileName; }
            set
            {
                _FileName = value;
                // Title is filled only while it is blank: a title the user has typed survives a
                // file change, but a file picked first sets Title to its name.
                if (String.IsNullOrWhiteSpace(Title))
                {
                    Title = FileName;
                }
                NotifyOfPropertyChange(() => FileName);
                // Both setters re-raise CanViewFile because the service decides from this object's
                // current values.
                NotifyOfPropertyChange(() => CanViewFile);
            }
        }

        #endregion

        #region *** SelectFile() ***
        public void SelectFile()
        {
            var dialog = new Microsoft.Win32.OpenFileDialog()
            {
                Title = "Выбор файла документа",
                Filter = "Все файлы (*.*)|*.*"
            };
            var dialogResult = dialog.ShowDialog();
            // A cancelled or closed dialog leaves the current path as it was.
            if (!dialogResult.GetValueOrDefault())  return;
            FilePathForUpload = dialog.FileName;
        }

        public bool CanSelectFile
        {
            get { return true; }
        }
        #endregion

        #region *** ViewFile() ***

        public void ViewFile()
        {
            _DocumentFileViewService.ViewDocument(this);
        }

        public bool CanViewFile
        {
            // Asks the service on every read; the answer is never cached.
            get { return _DocumentFileViewService.CanViewFile(this); }
        }
        #endregion

    }

}
