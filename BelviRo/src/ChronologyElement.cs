using System;

namespace BelviRo
{
    /// <summary>
    /// Строка списка заседаний календаря (CalendarCtrl, режим "Список"); строки группируются по
    /// DayName.
    /// </summary>
    public class ChronologyElement
    {
        public long ID { get; set; }
        public DateTime? DateTime { get; set; }
        public string Comment { get; set; }
        public string Result { get; set; }
        public long? InstanceType { get; set; }
        public long? InstanceId { get; set; }
        public string InstanceName { get; set; }
        public string CourtName { get; set; }
        public string ActNumber { get; set; }
        public string Executor { get; set; }
        public string NameHeadPerson { get; set; }
        public string Defendants { get; set; }
        public long? CrimeCaseId { get; set; }
        public decimal? SumDispute { get; set; }

        /// <summary>
        /// Заголовок группы: день недели и дата заседания, например "понедельник, 2 марта 2015",
        /// так что заседания одного дня попадают в одну группу при любом времени.
        /// </summary>
        public string DayName
        {
            get { return DateTime.HasValue ? DateTime.Value.ToString("dddd, d MMMM yyyy") : string.Empty; }
        }
    }
}
