
/*
 * Describes one filter row of a report template: which field to filter, how to compare, the value
 * to compare with, and its logic and position among the filters.
 */
namespace BelviRo.TemplatedReports.Models
{
    /// <summary>
    ///     Информация о фильтрации
    /// </summary>
    public class ReportFilter
    {
        #region Тип поля

        public FieldTypeEnum FilterType { get; set; }

        #endregion

        #region Сравнение

        public ReportFilterComparison Comparison { get; set; }

        #endregion

        #region Параметр фильтра

        /// <summary>
        /// Parameter is untyped, so a custom converter decides how its JSON is read and written.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(FilterParameterJsonConverter))]
        public object Parameter { get; set; }

        #endregion

        #region Идентификатор оригинального пользовательского свойства

        public long? CustomPropertyId { get; set; }

        #endregion

        #region Логика

        public ReportFilterLogic Logic { get; set; }

        #endregion

        #region Порядок

        public int Order { get; set; }

        #endregion
    }
}
