namespace BelviRo.PrivatePersons.Services
{
    /// <summary>
    /// Загрузчик файлов
    /// </summary>
    public interface IPrivatePersonsXlsxImportService
    {
        /// <summary>
        /// The path must point to an .xlsx workbook.
        /// </summary>
        void ImportPersons(string xlsxPath);
    } 
}
