namespace BelleLor.ExceptionsHandling
{
    /// <summary>
    ///     Отправка отчёта об ошибке
    /// </summary>
    public interface IErrorReportWebTransport
    {
        /// <summary>
        /// Takes the bytes produced by IErrorReportService.GetErrorReport.
        /// </summary>
        void SendReport(byte[] reportData);
    }
}
