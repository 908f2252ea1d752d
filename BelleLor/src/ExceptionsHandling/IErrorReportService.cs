namespace BelleLor.ExceptionsHandling
{
    /// <summary>
    ///     Формирование отчёта об ошибке
    /// </summary>
    public interface IErrorReportService
    {
        /// <summary>
        /// Both arguments are optional; the report comes back as raw bytes.
        /// </summary>
        byte[] GetErrorReport(string userComment = null, string email = null);
    }
}
