/*
 * A WPF control that lists the files attached to one object and lets the user add local files or
 * web links, remove entries, open them, or turn a link into a stored file. Load reads the
 * non-removed T_FILE rows matching ObjectType, ObjectId and, when set, FieldIdentifier into
 * m_FileCollection, which the list box shows. All edits change only that collection. Save then
 * carries them into a caller-supplied EntitySet: entries with Id 0 become new rows, and stored
 * rows missing from the list get REMOVE set. Opening a file writes it to a temp path, hands it to
 * the shell, and registers it with TempFilesRemover for deletion after the opening process exits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TelraDor;
using System.IO;
using System.Collections.ObjectModel;
using System.Diagnostics;
using BelleLor;

namespace BelviRo
{
    /// <summary>
    /// Interaction logic for NewFileEditor.xaml
    /// </summary>
    public partial class NewFileEditor
    {
        #region public static readonly DependencyProperty FieldIdentifierProperty / FieldIdentifier

        /// <summary>
        /// Идентификатор поля
        /// </summary>
        public static readonly DependencyProperty FieldIdentifierProperty =
            DependencyProperty.Register("FieldIdentifier", typeof(string), typeof(NewFileEditor), new PropertyMetadata(null));

        /// <summary>
        /// Идентификатор поля
        /// </summary>
        public string FieldIdentifier
        {
            // Load filters rows by this value unless it is blank. Save writes it onto every new
            // row and only flags rows for removal whose tag matches it, or any row when it is
            // blank.
            get { return (string)GetValue(FieldIdentifierProperty); }
            set { SetValue(FieldIdentifierProperty, value); }
        }

        #endregion

        #region public static readonly DependencyProperty ObjectTypeProperty / ObjectType
        /// <summary>
        /// Тип объекта приложения
        /// </summary>
        public static readonly DependencyProperty ObjectTypeProperty =
            DependencyProperty.Register("ObjectType", typeof(FileElement.FileObjectType), typeof(NewFileEditor), new PropertyMetadata(FileElement.FileObjectType.NA));

        /// <summary>
        /// Тип объекта приложения
        /// </summary>
        public FileElement.FileObjectType ObjectType
        {
            // The registered default NA makes Load throw. Load maps only Claim, Inspection,
            // Executory, Case, Instance and Chronology to a column; any other value makes it throw
            // NotSupportedException.
            get { return (FileElement.FileObjectType)GetValue(ObjectTypeProperty); }
            set { SetValue(ObjectTypeProperty, value); }
        }
        #endregion

        #region public static readonly DependencyProperty ObjectIdProperty / ObjectId
        /// <summary>
        /// Идентификатор самого объекта
        /// </summary>
        public static readonly DependencyProperty ObjectIdProperty =
            DependencyProperty.Register("ObjectId", typeof(long), typeof(NewFileEditor), new PropertyMetadata(-1L));

        /// <summary>
        /// Идентификатор самого объекта
        /// </summary>
        public long ObjectId
        {
            // The registered default -1 counts as unset and makes Load throw, so the owner must
            // set this before calling Load.
            get { return (long)GetValue(ObjectIdProperty); }
            set { SetValue(ObjectIdProperty, value); }
        }

        #endregion


        /// <summary>
        /// Bound to ListBoxFiles. Entries with Id 0 are pending additions, and the others mirror
        /// stored rows by Id. Save compares the row set against this collection to find removals.
        /// </summary>
        readonly ObservableCollection<FileElement> m_FileCollection = new ObservableCollection<FileElement>();

        /// <summary>
        /// Конструктор
        /// </summary>
        public NewFileEditor()
        {
            InitializeComponent();

            // Because the collection is observable, any Add, Remove or index replacement appears
            // in the list at once.
            ListBoxFiles.ItemsSource = m_FileCollection;

            // Stays hidden until ListBoxFiles_SelectionChanged finds a web link selected.
            ButtonDownloadDoc.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Загрузка списка файлов
        /// </summary>
        public void Load(bool clearAll = true)
        {
            #region log

            L.Debug("");
            L.Debug("Enter method");

            #endregion

            try
            {
                // Both properties must be set before loading, since the query needs a column and a
                // value to filter on.
                if (ObjectType == FileElement.FileObjectType.NA)
                {
                    throw new InvalidOperationException("Property 'FileObjectType' not set. Before load set property 'FileObjectType'.");
                }

                if (ObjectId == -1)
                {
                    throw new InvalidOperationException("Property 'ObjectId' not set. Before load set property 'ObjectId'.");
                }

                // With clearAll false, only stored entries are dropped, so pending additions
                // survive a reload. For example, a list with ids 5, 0, 7 keeps just the Id 0 entry
                // before the stored rows are read again.
                if (clearAll)
                {
                    m_FileCollection.Clear();
                }
                else
                {
                    // ToList takes a snapshot, because removing from the collection while
                    // enumerating it directly would throw.
                    foreach (var item in m_FileCollection.Where(x => x.Id != default(long)).ToList())
                    {
                        m_FileCollection.Remove(item);
                    }
                }

                // Each load opens its own data context, which is disposed before the method
                // returns.
                using (VeltatecDataContext dc = new VeltatecDataContext(DbSettingsCtrl.ConnectionString))
                {
                    var query = dc.T_FILEs.AsQueryable();

                    // Each object type selects one foreign-key column of T_FILE. For example, Case
                    // filters on ACT and Instance filters on INSTANCE.
                    switch (ObjectType)
                    {
                        case FileElement.FileObjectType.Claim:
                            query = query.Where(x => x.ClaimId == ObjectId);
                            break;
                        case FileElement.FileObjectType.Inspection:
                            query = query.Where(x => x.InspectionId == ObjectId);
                            break;
                        case FileElement.FileObjectType.Executory:
                            query = query.Where(x => x.CaseExecutoryId == ObjectId);
                            break;
                        case FileElement.FileObjectType.Case:
                            query = query.Where(x => x.ACT == ObjectId);
                            break;
                        case FileElement.FileObjectType.Instance:
                            query = query.Where(x => x.INSTANCE == ObjectId);
                            break;
                        case FileElement.FileObjectType.Chronology:
                            query = query.Where(x => x.ChronologyId == ObjectId);
                            break;
                        default:
                            throw new NotSupportedException(String.Format("FileObjectType ('{0}') is not supported", ObjectType));
                    }

                    // A blank identifier adds no filter, so every file of the object is listed.
                    if (!String.IsNullOrWhiteSpace(FieldIdentifier))
                    {
                        query = query.Where(x => x.FieldIdentifier == FieldIdentifier);
                    }

                    // Rows flagged REMOVE by an earlier Save are left out. The projection does not
                    // read Data, so stored bytes are fetched later by ViewDoc on demand, and a
                    // null IsWebLink is treated as a plain file.
                    var list = query
                        .Where(x => !x.REMOVE)
                        .OrderBy(x => x.FILE_NAME)
                        .Select(x => new FileElement(x.ID)
                        {
                            FullFileName = x.FILE_NAME,
                            Description = x.DESCRIPTION,
                            FieldIdentifier = x.FieldIdentifier,

                            IsWebLink = x.IsWebLink ?? false,
                            WebUrl = x.WebUrl
                        }).ToList();

                    // Entries are added one at a time to the observable collection after any kept
                    // pending entries, so those stay first.
                    list.ForEach(x =>
                        {
                            m_FileCollection.Add(x);
                        });
                }
            }
            catch (Exception ex)
            {
                L.Exception(ex);
                // The exception is rethrown, so the caller of Load sees the failure.
                throw;
            }
            finally
            {
                #region log

                L.Debug("Leave method");
                L.Debug("");

                #endregion
            }
        }

        /// <summary>
        /// Downloads the whole resource into memory through the proxy built from settings. Network
        /// errors propagate to the caller.
        /// </summary>
        private byte[] fileBytesFromUrl(string fileUrl)
        {
            var webClient = new WebClient();
            webClient.Proxy = BelleLor.WELVOLORSettings.ProxySettings.CreateWebProxy();
            return webClient.DownloadData(fileUrl);
        }

        /// <summary>
        /// Replaces the selected web link by a file holding what the link points to; a file
        /// over the size limit stays a link. The change is stored with the rest of the list.
        /// </summary>
        private void DownloadToBd()
        {
            FileElement link = ListBoxFiles.SelectedItem as FileElement;
            if (link == null || !link.IsWebLink) return;

            // A download failure leaves the list unchanged; ButtonDownloadDoc_Click shows a
            // message for it.
            byte[] data = fileBytesFromUrl(link.WebUrl);
            // The limit is MaxFileSizeMb times 1,048,576 bytes, so a setting of 10 allows
            // 10,485,760 bytes. A larger download is discarded and the link stays as it is.
            if (data.Length > (1024 * 1024 * CommonSettings.MaxFileSizeMb))
            {
                WELVOLORMessageBox.Show(String.Format("Файл превышает допустимый размер ({0} Мб) и останется ссылкой.", CommonSettings.MaxFileSizeMb), "Внимание!", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }

            // The replacement has Id 0, so Save inserts it as a new row. The link's stored row, no
            // longer in the list, gets REMOVE set in the same Save. When the link's name has no
            // extension, the file name is taken from the URL path, so a path ending in
            // /docs/report.pdf gives report.pdf.
            FileElement file = new FileElement(default(long))
            {
                FullFileName = String.IsNullOrWhiteSpace(Path.GetExtension(link.FullFileName ?? "")) ? Path.GetFileName(new Uri(link.WebUrl).LocalPath) : link.FullFileName,
                Description = link.Description,
                FieldIdentifier = link.FieldIdentifier
            };
            file.SetData(data);
            // Replacing at the same index keeps the entry's position in the list.
            m_FileCollection[m_FileCollection.IndexOf(link)] = file;
        }

        /// <summary>
        /// Must run after the user's edits and before the set is submitted. It adds pending entries
        /// and flags rows that were removed from the list; nothing is deleted from the database
        /// here.
        /// </summary>
        internal void Save(EntitySet<T_FILE> filesSet)
        {
            #region log

            L.Debug("");
            L.Debug("Enter method: filesSet={0}", filesSet);

            #endregion

            try
            {
                // The parameter is checked before any work, so the set is never left half updated
                // by this case.
                if (filesSet == null)
                {
                    L.Error("filesSet is null");
                    throw new ArgumentNullException("filesSet");
                }

                // Each entry with Id 0 becomes a new row, and this happens again on every call
                // while the entry keeps Id 0. The row's FieldIdentifier comes from the control,
                // not from the entry. Links carry null Data.
                foreach (var item in m_FileCollection.Where(x => x.Id == default(long)))
                {
                    filesSet.Add(new T_FILE { FILE_NAME = item.FullFileName, DESCRIPTION = item.Description, Data = item.Data, FieldIdentifier = FieldIdentifier, IsWebLink = item.IsWebLink, WebUrl = item.WebUrl });
                }

                // Only rows in this control's field are considered, or all rows when the field is
                // blank. Rows just added here still have ID 0 and are skipped, as are rows already
                // removed.
                foreach (var item in filesSet.Where(x => String.IsNullOrWhiteSpace(FieldIdentifier) || FieldIdentifier == x.FieldIdentifier))
                {
                    if (item.ID == default(long) || item.REMOVE)
                    {
                        continue;
                    }

                    // A stored row with no list entry of the same Id was removed by the user,
                    // through RemoveDoc or a link download. For example, if the set holds ids 5
                    // and 7 and the list holds only 5, row 7 gets REMOVE = true.
                    FileElement file = m_FileCollection.Where(x => x.Id == item.ID).FirstOrDefault();

                    if (file == null)
                    {
                        item.REMOVE = true;
                    }
                }
            }
            catch (Exception ex)
            {
                L.Exception(ex);
                throw;
            }
            finally
            {
                #region log

                L.Debug("Leave method");
                L.Debug("");

                #endregion
            }
        }

        /// <summary>
        /// Attaches a local file. A file over the size limit can instead be attached as a web link
        /// entered by the user, and a file within the limit is read whole into a new entry.
        /// </summary>
        private void ButtonAddDoc_Click(object sender, RoutedEventArgs e)
        {
            #region log

            L.Debug("");
            L.Debug("Enter method:");

            #endregion

            try
            {
                Microsoft.Win32.OpenFileDialog fileDialog = new Microsoft.Win32.OpenFileDialog();

                fileDialog.Filter = @"Все файлы (*.*)|*.*|Файлы PDF|*.pdf|Документы Word (*.doc, *.docx)|*.doc;*.docx|Документы Excel (*.xls, *.xlsx)|*.xls;*.xlsx";
                fileDialog.Title = @"Прикрепить файл ...";

                if (fileDialog.ShowDialog() == true)
                {
                    string fileName = fileDialog.FileName;

                    FileInfo fileInfo = new FileInfo(fileName);

                    #region log

                    L.Debug("fileName = '{0}'", fileName);
                    L.Debug("fileInfo == {0}", fileInfo);

                    #endregion

                    // Only the name is kept, not the directory, and the name is later used for the
                    // temp file when viewing.
                    FileElement file = new FileElement(default(long))
                    {
                        FullFileName = fileInfo.Name
                    };

                    if (fileInfo.Length > (1024 * 1024 * CommonSettings.MaxFileSizeMb))
                    {
                        #region log

                        L.Debug("file is too big");

                        #endregion

                        // Only Yes continues to the link dialog. No or Cancel leave the method
                        // without adding anything, because the else branch is not taken.
                        if (WELVOLORMessageBox.Show(String.Format("Файл превышает допустимый размер ({0} Мб). Хотите приложить ссылку на файл?", CommonSettings.MaxFileSizeMb), "Внимание!", MessageBoxButton.YesNoCancel, MessageBoxImage.Question) == MessageBoxResult.Yes)
                        {
                            #region log

                            L.Debug("create link? user said Yes");

                            #endregion

                            FileElementViewModel viewModel = new FileElementViewModel();

                            if (WebLinkEditor.ShowDialog(viewModel) == true)
                            {
                                #region log

                                L.Debug("file as web link");

                                #endregion

                                // The link entry takes the name and description typed in the
                                // dialog, replacing the picked file's name.
                                file.IsWebLink = true;
                                file.WebUrl = viewModel.WebUrl;
                                file.FullFileName = viewModel.FILE_NAME;
                                file.Description = viewModel.DESCRIPTION;

                                m_FileCollection.Add(file);
                            }

                            // Returns whether or not the link dialog was confirmed, so an
                            // oversized file is never read into memory.
                            return;
                        }
                    }
                    else
                    {
                        // The size check above bounds how many bytes are read into memory.
                        file.SetData(File.ReadAllBytes(fileName));

                        #region log

                        L.Debug("file.Data == {0}", file.Data);

                        #endregion

                        m_FileCollection.Add(file);
                    }
                }
            }
            catch (Exception ex)
            {
                // Being an event handler, it shows the error to the user instead of rethrowing it.
                L.Exception(ex);
                WELVOLORMessageBox.ShowException(ex);
            }
            finally
            {
                #region log

                L.Debug("Leave method");
                L.Debug("");

                #endregion
            }
        }

        /// <summary>
        /// Adds a link entry without any size check, since no bytes are read. Cancelling the dialog
        /// adds nothing.
        /// </summary>
        private void ButtonAddWebLink_Click(object sender, RoutedEventArgs e)
        {
            #region log

            L.Debug("");
            L.Debug("Enter method: ButtonAddWebLink_Click");

            #endregion

            try
            {
                FileElementViewModel viewModel = new FileElementViewModel();

                if (WebLinkEditor.ShowDialog(viewModel) == true)
                {
                    #region log

                    L.Debug("file as web link");

                    #endregion

                    FileElement file = new FileElement(default(long))
                    {
                        IsWebLink = true,
                        WebUrl = viewModel.WebUrl,
                        FullFileName = viewModel.FILE_NAME,
                        Description = viewModel.DESCRIPTION
                    };

                    m_FileCollection.Add(file);
                }
            }
            catch (Exception ex)
            {
                L.Exception(ex);
                WELVOLORMessageBox.ShowException(ex);
            }
            finally
            {
                #region log

                L.Debug("Leave method ButtonAddWebLink_Click");
                L.Debug("");

                #endregion
            }
        }

        /// <summary>
        /// Any failure in DownloadToBd, including a bad URL or no connection, ends in the same
        /// fixed message, and the list is left as it was.
        /// </summary>
        private void ButtonDownloadDoc_Click(object sender, RoutedEventArgs e)
        {
            #region log

            L.Debug("");
            L.Debug("Enter method");

            #endregion

            try
            {
                DownloadToBd();
            }
            catch (Exception ex)
            {
                L.Exception(ex);
                WELVOLORMessageBox.Show("К сожалению, файл не может быть получен из сети. Возможно, ссылка повреждена, файл перемещён, либо отсутствует связь с сервером", "Получение файла", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            finally
            {
                #region log

                L.Debug("Leave method");
                L.Debug("");

                #endregion
            }
        }

        /// <summary>
        /// Only a web link can be downloaded, so the button shows for a selected link.
        /// </summary>
        private void ListBoxFiles_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            FileElement file = ListBoxFiles.SelectedItem as FileElement;
            ButtonDownloadDoc.Visibility = file != null && file.IsWebLink ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Opens the selected entry, with the same behaviour as a double click.
        /// </summary>
        private void ButtonViewDoc_Click(object sender, RoutedEventArgs e)
        {
            #region log

            L.Debug("");
            L.Debug("Enter method");

            #endregion

            try
            {
                ViewDoc();
            }
            catch (Exception ex)
            {
                L.Exception(ex);
                WELVOLORMessageBox.ShowException(ex);
            }
            finally
            {
                #region log

                L.Debug("Leave method");
                L.Debug("");

                #endregion
            }
        }

        /// <summary>
        /// Errors from RemoveDoc, which rethrows, are shown here.
        /// </summary>
        private void ButtonDelDoc_Click(object sender, RoutedEventArgs e)
        {
            #region log

            L.Debug("");
            L.Debug("Enter method");

            #endregion

            try
            {
                RemoveDoc();
            }
            catch (Exception ex)
            {
                L.Exception(ex);
                WELVOLORMessageBox.ShowException(ex);
            }
            finally
            {
                #region log

                L.Debug("Leave method");
                L.Debug("");

                #endregion
            }
        }

        /// <summary>
        /// Удаляет документ
        /// </summary>
        private void RemoveDoc()
        {
            #region log

            L.Debug("");
            L.Debug("Enter method");

            #endregion

            try
            {
                // Nothing happens without a selection. Removal only touches the list; a stored row
                // is flagged in Save, and a pending entry simply disappears.
                if (ListBoxFiles.SelectedItem != null)
                {
                    if (WELVOLORMessageBox.Show("Вы уверены, что хотите удалить файл?", "Внимание!", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        m_FileCollection.Remove((FileElement)ListBoxFiles.SelectedItem);
                    }
                }
            }
            catch (Exception ex)
            {
                L.Exception(ex);
                throw;
            }
            finally
            {
                #region log

                L.Debug("Leave method");
                L.Debug("");

                #endregion
            }
        }

        /// <summary>
        /// Открывает документ на просмотр
        /// </summary>
        private void ViewDoc()
        {
            // Without a selection nothing is opened.
            if (ListBoxFiles.SelectedItem != null)
            {
                FileElement file = (FileElement)ListBoxFiles.SelectedItem;

                byte[] fileContent = null;

                // The directory is created on first use and reused afterwards.
                string tempDir = System.IO.Path.Combine(Path.GetTempPath(), "TelsaTia", "Jud");

                if (!Directory.Exists(tempDir)) Directory.CreateDirectory(tempDir);

                // The GUID in N format adds 32 hex digits, so opening the same name twice gives
                // distinct paths. For example, a.pdf becomes the digits followed by _a.pdf.
                string tempFileName = Path.Combine(tempDir, Guid.NewGuid().ToString("N") + "_" + file.FullFileName);

                if (!file.IsWebLink)
                {
                    // A stored file whose bytes were not loaded is read from the database once and
                    // cached with SetData, so later views skip the query. Single throws if the row
                    // is missing; that error is shown and nothing opens.
                    if (file.Data == null && file.Id != default(long))
                    {
                        byte[] data = null;

                        try
                        {
                            using (VeltatecDataContext dc = new VeltatecDataContext(DbSettingsCtrl.ConnectionString))
                            {
                                data = dc.T_FILEs.Single(x => x.ID == file.Id).Data.ToArray();
                            }
                        }
                        catch (Exception ex)
                        {
                            WELVOLORMessageBox.ShowException(ex);
                            return;
                        }

                        file.SetData(data);
                    }

                    // A pending local entry already holds its bytes from ButtonAddDoc_Click.
                    if (file.Data != null)
                        fileContent = file.Data.ToArray();
                }
                else
                {
                    // A link is handed to the shell as is, and no temp file is written for it.
                    try
                    {
                        System.Diagnostics.Process.Start(file.WebUrl);
                    }
                    catch
                    {
                        WELVOLORMessageBox.Show("К сожалению, файл не может быть получен из сети. Возможно, ссылка повреждена, файл перемещён, либо отсутствует связь с сервером", "Получение файла", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }

                    return;
                }

                File.WriteAllBytes(tempFileName, fileContent);

                try
                {
                    // UseShellExecute opens the file with the application associated with its
                    // extension.
                    Process proc = new Process();
                    proc.StartInfo.FileName = tempFileName;
                    proc.StartInfo.UseShellExecute = true;
                    // Start returns false when no new process is started, and in that case the
                    // temp file is not registered for deletion.
                    if (proc.Start())
                    {
                        NewFileEditor.TempFilesRemover.Default.Add(proc, tempFileName);
                    }
                }
                catch (Win32Exception)
                {
                    var saveFileDialog = new Microsoft.Win32.SaveFileDialog()
                    {
                        Title = "Сохранение файла",
                        FileName = file.FileName
                    };

                    if (saveFileDialog.ShowDialog() == true)
                    {
                        File.Copy(tempFileName, saveFileDialog.FileName);
                        File.Delete(tempFileName);
                    }
                }
            }
        }

        /// <summary>
        /// Событие двойного нажатия на документ в ListBox, предполагает просмотр документа
        /// </summary>
        private void ListBoxFiles_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            #region log

            L.Debug("");
            L.Debug("Enter method");

            #endregion

            try
            {
                ViewDoc();
            }
            catch (Exception ex)
            {
                L.Exception(ex);
                WELVOLORMessageBox.ShowException(ex);
            }
            finally
            {
                #region log

                L.Debug("Leave method");
                L.Debug("");

                #endregion
            }
        }

        /// <summary>
        /// Удаляет временные файлы после завершения открывших их процессов
        /// </summary>
        internal class TempFilesRemover
        {
            /// <summary>
            /// Created lazily by Default, and Init starts the single cleanup thread.
            /// </summary>
            private static TempFilesRemover m_Default = null;
            private static object m_Locker = new object();

            private List<TempFileStruct> m_TempFiles = new List<TempFileStruct>();
            private Thread m_Thread = null;

            /// <summary>
            /// Экземпляр по умолчанию
            /// </summary>
            public static TempFilesRemover Default
            {
                get
                {
                    // The outer check skips locking once the instance exists. The inner check
                    // stops two threads that both passed the outer check from creating two
                    // instances.
                    if (m_Default == null)
                    {
                        lock (m_Locker)
                        {
                            if (m_Default == null)
                            {
                                m_Default = new TempFilesRemover();
                                m_Default.Init();
                            }
                        }
                    }

                    return m_Default;
                }
            }

            /// <summary>
            /// Добавляет временный файл, который будет удалён после завершения процесса
            /// </summary>
            public void Add(Process process, string fileName)
            {
                // The list is shared with the cleanup thread, so every access locks on it.
                lock (m_TempFiles)
                {
                    m_TempFiles.Add(new TempFileStruct(process, fileName));
                }
            }

            private void Init()
            {
                #region log

                L.Debug("");
                L.Debug("Enter method:");

                #endregion

                try
                {
                    // Every second, the thread checks each registered process. For each one that
                    // has exited and whose file still exists, it deletes the file and drops the
                    // entry. A failed delete keeps the entry, so it is tried again on the next
                    // pass.
                    m_Thread = new Thread(() =>
                        {
                            try
                            {
                                while (true)
                                {
                                    lock (m_TempFiles)
                                    {
                                        // Iterates over a copy, because entries are removed from
                                        // the list inside the loop.
                                        foreach (var item in m_TempFiles.ToList())
                                        {
                                            if (!item.Process.HasExited)
                                            {
                                                continue;
                                            }

                                            if (File.Exists(item.FileName))
                                            {
                                                try
                                                {
                                                    File.Delete(item.FileName);
                                                    m_TempFiles.Remove(item);
                                                }
                                                catch (Exception ex)
                                                {
                                                    L.DebugException(ex, "Exception in temp files remover thread on try file remove");
                                                }
                                            }
                                        }
                                    }

                                    // The sleep is outside the lock, so Add is not blocked while
                                    // the thread waits.
                                    Thread.Sleep(1000);
                                }
                            }
                            catch (Exception ex)
                            {
                                L.Exception(ex, "Exception in temp files remover thread");
                            }
                        })
                    {
                        // As a background thread it does not keep the application running on exit;
                        // files still registered then are left in place.
                        IsBackground = true,
                        Name = "Remove temp files thread"
                    };

                    m_Thread.Start();
                }
                catch (Exception ex)
                {
                    L.Exception(ex);
                    throw;
                }
                finally
                {
                    #region log

                    L.Debug("Leave method");
                    L.Debug("");

                    #endregion
                }
            }

            /// <summary>
            /// Pairs a started process with the temp file it opened.
            /// </summary>
            public class TempFileStruct
            {
                public TempFileStruct(Process process, string fileName)
                {
                    Process = process;
                    FileName = fileName;
                }

                public Process Process { get; set; }
                public string FileName { get; set; }
            }
        }
    }
}
