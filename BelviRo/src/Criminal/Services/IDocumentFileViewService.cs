using BelviRo.Criminal.ViewModels;

namespace BelviRo.Criminal.Services
{
    /// <summary>
    /// CanViewFile is meant to be checked before ViewDocument is called for the same view model.
    /// </summary>
    public interface IDocumentFileViewService
    {
        /// <summary>
        /// Просмотреть файл
        /// </summary>
        /// <param name="vm"></param>
        void ViewDocument(DocumentEditorViewModel vm);

        /// <summary>
        /// Возможен ли просмотр файла
        /// </summary>
        /// <param name="vm"></param>
        /// <returns></returns>
        bool CanViewFile(DocumentEditorViewModel vm);
    }
}
