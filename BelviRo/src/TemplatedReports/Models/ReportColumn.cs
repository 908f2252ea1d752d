
namespace BelviRo.TemplatedReports.Models
{
    /// <summary>
    ///     Описание колонок в отчёте
    /// </summary>
    public class ReportColumn
    {
        #region Тип поля

        public FieldTypeEnum ColumnType { get; set; }

        #endregion

        #region Идентификатор пользовательского свойства

        /// <summary>
        /// Null for built-in columns; holds the property id when ColumnType refers to a
        /// user-defined property.
        /// </summary>
        public long? CustomPropertyId { get; set; }

        #endregion

        #region Порядок

        /// <summary>
        ///     Порядок как колонка должна идти в отчёте, начинается с 0
        ///     Следует использовать для порядка перетаскивание колонок (DragDrop)
        /// </summary>
        public int Order { get; set; }

        #endregion

        #region Группировка по колонке

        /// <summary>
        ///     Объединяет значения строк из всех выборок по данной колонке
        /// </summary>
        public bool GroupByThisColumn { get; set; }

        #endregion

        #region Вычисления по колонке

        /// <summary>
        ///     Выполняет суммирование данных в колонке, допускается для целых и десятичных значений
        /// </summary>
        public bool SumInThisColumn { get; set; }

        #endregion
    }
}
