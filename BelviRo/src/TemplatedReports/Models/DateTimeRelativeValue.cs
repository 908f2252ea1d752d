using System;

namespace BelviRo.TemplatedReports.Models
{
    /// <summary>
    ///     Описывает значения даты и времени, которые могут быть относительными
    /// </summary>
    public class DateTimeRelativeValue
    {
        #region ValueEnum

        /// <summary>
        /// Selects a relative value; DateTime holds the explicit date when an absolute value is
        /// used, otherwise null.
        /// </summary>
        public DateTimeRelativeValueEnum ValueEnum { get; set; }

        #endregion

        #region DateTime

        public DateTime? DateTime { get; set; }

        #endregion
    }
}
