using System.Collections.Generic;

namespace BelviRo.TemplatedReports.Models
{
    /// <summary>
    ///     Настройки отчёта
    /// </summary>
    public class ReportTemplateConfiguration
    {
        #region Тип отчёта

        public ReportType ReportType { get; set; }

        #endregion

        /// <summary>
        ///     Учитывать, что в отчёт выбраны объекты, которые состоят в подписке
        /// </summary>
        public bool ConsiderSubscriptions { get; set; }

        #region Режим архива

        /// <summary>
        /// Defaults to current records only, so a configuration without an explicit mode leaves out
        /// archived data.
        /// </summary>
        public ArchMode ArchMode { get; set; } = ArchMode.CurrentOnly;

        #endregion

        #region Фильтры

        /// <summary>
        /// May be null when the configuration is built without filters; callers must check before
        /// enumerating.
        /// </summary>
        public IEnumerable<ReportFilter> Filters { get; set; }

        #endregion

        #region Колонки

        public IEnumerable<ReportColumn> Columns { get; set; }

        #endregion
    }
}
