/*
 * Manages an editable list of file attachments: the user adds files from disk, opens the selected
 * file with the shell's associated program, or removes it after confirmation. Added files get id 0
 * and their bytes are read at once into Data through FileService; stored files are fetched from
 * FileService by id when opened. Opening writes the bytes to a uniquely named temp file and hands
 * the started process and path to TempFilesRemover. View and remove are enabled only while
 * SelectedFile is set, and its setter refreshes both commands.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using BelleLor;
using BelviRo.Tasks.Services;

namespace BelviRo.Tasks.ViewModels
{
    public class FileListViewModel
        : ViewModelBase<FileListViewModel>
    {
        public FileListViewModel(IViewManager viewManager, FileService fileService)
        {
            _viewManager = viewManager;
            _fileService = fileService;
            // No can-execute predicate, so adding is always allowed; nothing happens if the file
            // dialog is cancelled.
            this.AddFileCommand = new CommandHandler(() =>
            {
                string filename;
                if (_viewManager.ShowFileDialog(out filename))
                {
                    var item = new FileListElement(0, _viewManager, filename);
                    // The whole file is read into memory when it is added, so later changes to the
                    // file on disk are not picked up.
                    item.Data = _fileService.LoadFileData(filename);
                    this.Files.Add(item);
                }
            });
            this.ViewFileCommand = new CommandHandler(() =>
            {
                try
                {
                    byte[] data = null;
                    // Items flagged IsNew already carry their bytes in Data; any other item is
                    // loaded from FileService by its Id.
                    if (this.SelectedFile.IsNew)
                    {
                        data = this.SelectedFile.Data;
                    }
                    else
                    {
                        data = _fileService.LoadFileData(this.SelectedFile.Id);
                    }
                    var path = Path.Combine(Path.GetTempPath(), "TelsaTia", "Jud");
                    // The folder is created on first use; CreateDirectory also creates the
                    // intermediate folder.
                    if (!Directory.Exists(path)) Directory.CreateDirectory(path);
                    // The GUID in "N" format (32 hex digits, no hyphens) keeps two files with the
                    // same name from overwriting each other, while keeping the original name and
                    // extension, e.g. a.pdf becomes <32 hex digits>_a.pdf.
                    var filename = Path.Combine(path, Guid.NewGuid().ToString("N") + "_" + this.SelectedFile.Name);
                    File.WriteAllBytes(filename, data);
                    var p = new System.Diagnostics.Process();
                    p.StartInfo.FileName = filename;
                    // Shell execute makes the operating system open the document with the program
                    // registered for its extension.
                    p.StartInfo.UseShellExecute = true;
                    // Only a started process is registered with TempFilesRemover; otherwise the
                    // written temp file is left in place.
                    if (p.Start())
                    {
                        FileEditor.TempFilesRemover.Default.Add(p, filename);
                    }
                }
                catch (Exception e)
                {
                    // Failures while loading, writing or starting the file are shown in a dialog
                    // instead of propagating.
                    _viewManager.ShowException(this, e);
                }
            }, () => this.SelectedFile != null);
            this.RemoveFileCommand = new CommandHandler(() =>
            {
                // Only a confirming answer continues; removal changes only the in-memory Files
                // collection.
                if (!_viewManager.ShowQuestion(this, "Вы уверены, что хотите удалить выбранный файл?", false).Value) return;
                this.Files.Remove(SelectedFile);
            }, () => this.SelectedFile != null);
        }
        private IViewManager _viewManager;

        readonly ObservableCollection<FileListElement> _collection = new ObservableCollection<FileListElement>();
        public ObservableCollection<FileListElement> Files { get { return _collection; } }
        FileListElement _SelectedFile;
        public FileListElement SelectedFile
        {
            get { return _SelectedFile; }
            set
            {
                _SelectedFile = value;
                OnPropertyChanged(x => x.SelectedFile);
                // Both commands test SelectedFile in their predicates, so they must be
                // re-evaluated on every selection change.
                this.ViewFileCommand.OnCanExecuteChanged(this);
                this.RemoveFileCommand.OnCanExecuteChanged(this);
            }
        }
        public CommandHandler AddFileCommand { get; private set; }
        public CommandHandler ViewFileCommand { get; private set; }
        public CommandHandler RemoveFileCommand { get; private set; }
        BelviRo.Tasks.Services.FileService _fileService;

        public override string Title
        {
            get { return "Список файлов"; }
            set { }
        }

        public class FileListElement : ViewModelBaseObject<FileListElement>
        {
            IViewManager _viewManager;
            public FileListElement(long id, IViewManager viewManager, string fileName = null)
                : base(id)
            {
                _viewManager = viewManager;
                _fileName = fileName;
                // Name is the last path segment, e.g. C:\docs\a.txt gives a.txt; items built
                // without a path keep Name null until it is assigned.
                if (!String.IsNullOrEmpty(fileName))
                {
                    var file = new FileInfo(fileName);
                    _name = file.Name;
                }
            }
            string _name;
            public string Name { get { return _name; } set { _name = value; } }

            string _fileName;
            public string FileName { get { return _fileName; } }
            string _description;
            public string Description { get { return _description; } set { _description = value; } }

            public override string Title
            {
                get { return this.Name; }
                set { }
            }

            /// <summary>
            /// Filled only for files added in this session; stored files are read on demand
            /// instead.
            /// </summary>
            public byte[] Data { get; set; }
        }
    }
}
