/*
 * Decides whether a document editor's file can be shown, and shows it by handing the viewer
 * service the file's bytes and extension. A local file at FilePathForUpload is used first;
 * otherwise the file linked to the saved document is read from the database by the editor's Id.
 */
using BelleLor;
using BelviRo.Criminal.ViewModels;
using TelraDor;
using System.IO;
using System.Linq;

namespace BelviRo.Criminal.Services
{
    /// <summary>
    /// Shows a document's file: the local file chosen for upload while there is one, else the
    /// file stored with the document.
    /// </summary>
    public class DocumentFileViewService : IDocumentFileViewService
    {
        private IFileViewerService _FileViewerService;

        public DocumentFileViewService(IFileViewerService fileViewerService)
        {
            _FileViewerService = fileViewerService;
        }

        public bool CanViewFile(DocumentEditorViewModel vm)
        {
            // A null path becomes an empty string, which File.Exists reports as missing; a saved
            // document also needs Id above zero and a file name.
            return vm != null && (File.Exists(vm.FilePathForUpload ?? "") || (vm.Id > 0 && !string.IsNullOrEmpty(vm.FileName)));
        }

        public void ViewDocument(DocumentEditorViewModel vm)
        {
            if (File.Exists(vm.FilePathForUpload ?? ""))
            {
                _FileViewerService.ViewBytes(File.ReadAllBytes(vm.FilePathForUpload), Path.GetExtension(vm.FilePathForUpload));
                return;
            }

            using (var db = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
            {
                var file = db.T_DOCUMENTs.Where(x => x.Id == vm.Id && x.T_FILE != null)
                    .Select(x => new { x.T_FILE.FILE_NAME, x.T_FILE.Data }).FirstOrDefault();
                // If no matching document is found, or its file has no data, an error is shown to
                // the user.
                if (file == null || file.Data == null)
                    throw new UserVisibleException("Файл документа не найден");

                _FileViewerService.ViewBytes(file.Data.ToArray(), Path.GetExtension(file.FILE_NAME));
            }
        }
    }
}
