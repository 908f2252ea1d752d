using BelviRo.TemplatedReports.Models;
using Newtonsoft.Json;

namespace BelviRo.TemplatedReports.Services
{
    /// <summary>
    /// The text form of a template's configuration, stored in T_REPORT_TEMPLATE.ReportConfig:
    /// JSON with the enums by number (their numbers are kept fixed for this) and each filter
    /// parameter marked with its type.
    /// </summary>
    public static class ReportConfigSerializer
    {
        private static JsonSerializerSettings CreateSettings()
        {
            return new JsonSerializerSettings()
            {
                DateTimeZoneHandling = DateTimeZoneHandling.Unspecified,
                FloatParseHandling = FloatParseHandling.Decimal,
            };
        }

        public static string Serialize(ReportTemplateConfiguration configuration)
        {
            return JsonConvert.SerializeObject(configuration, Formatting.None, CreateSettings());
        }

        /// <summary>
        /// An empty text gives null.
        /// </summary>
        public static ReportTemplateConfiguration Deserialize(string reportConfig)
        {
            if (string.IsNullOrWhiteSpace(reportConfig))
                return null;
            return JsonConvert.DeserializeObject<ReportTemplateConfiguration>(reportConfig, CreateSettings());
        }
    }
}
