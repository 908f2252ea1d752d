using Ionic.Zlib;
using Newtonsoft.Json;
using BelleLor;
using WELVOLOR.Core;
using System.Security.Cryptography;

namespace BelviRo.KadStat
{
    /// <summary>
    /// Интерфейс записи статистики в базу данных
    /// </summary>
    public interface IKadStatWriterSync
    {
        /// <summary>
        /// Записать статистическую информацию
        /// </summary>
        void WriteStat(KadStatType type, int count = 1);           
    }

    /// <summary>
    /// Запись статистики в очередь: вызывающий не ждет записи в базу данных
    /// </summary>
    public interface IKadStatWriterAsync
    {
        void WriteStat(KadStatType type, int count = 1);
    }

    /// <summary>
    /// Интерфейс, призванный обеспечить отправку единичного блока данных.
    /// </summary>
    public interface IReportWebTransport
    {
        /// <summary>
        /// Отправить отчет на сервер
        /// </summary>
        /// <param name="reportData"></param>
        void SendReport(byte[] reportData);
    }

    /// <summary>
    /// This sends usage statistics. The data is collected, then compressed, then handed to a
    /// transport.
    /// </summary>
    public interface IReportSender
    {
        /// <summary>
        /// Returns true only when a report was actually sent this time.
        /// </summary>
        bool SendReportIfNeed();

        /// <summary>
        /// Сформировать отчет
        /// </summary>
        KadStatReportGenerator.ReportDataModel CollectReportData();

        /// <summary>
        /// Сжать данные (упаковать)
        /// </summary>               
        byte[] CompressReportData(KadStatReportGenerator.ReportDataModel reportItems);
    }
}
