namespace BelleLor.TabFramework
{
    /// <summary>
    ///     Интерфейс источника событий о ходе выполнения длительных операций
    /// </summary>
    public interface IProgressSource
    {
        /// <summary>
        ///     Событие начала выполнения длительной операции
        /// </summary>
        event DelegateStartOperation StartOperation;

        /// <summary>
        ///     Событие текущего результата выполнения длительной операции
        /// </summary>
        event DelegateReportProgress ReportProgress;

        /// <summary>
        ///     Событие окончания выполнения длительной операции
        /// </summary>
        event DelegateEndOperation EndOperation;
    }
}
