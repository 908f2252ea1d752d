using System;

namespace BelviRo
{
    /// <summary>
    /// Строка списка уведомлений (ViewNoticeList): колонки берутся по именам свойств.
    /// </summary>
    public class NoticeElement
    {
        public int ID { get; set; }
        public string ActName { get; set; }
        public DateTime DateTime { get; set; }
        public string Text { get; set; }
        public string InstanceName { get; set; }
        public string WhoApply { get; set; }
        public bool IsApply { get; set; }
    }
}
