namespace BelviRo.Fssp.Constants
{
    public static class FsspConstants
    {
        /// <summary>
        /// This is the host name alone, without a scheme or path.
        /// </summary>
        public const string FSSP_HOST = "api-ip.fssprus.ru";

        /// <summary>
        /// Resource names below are relative and are appended to this base, which ends in a slash.
        /// For example, the base plus "status" gives ".../api/v1.0/status".
        /// </summary>
        public const string FSSP_URL_HTTPS = "https://api-ip.fssprus.ru/api/v1.0/";

        /// <summary>
        /// Ресурс для поиска должников-физических лиц
        /// </summary>
        public const string SEARCH_PHYSICAL_RESOURCE = "search/physical";

        /// <summary>
        /// Ресурс для поиска должников - юридических лиц
        /// </summary>
        public const string SEARCH_LEGAL_RESOURCE = "search/legal";

        /// <summary>
        /// Ресурс для поиска должников - индивидуальных предпринимателей
        /// </summary>
        public const string SEARCH_IP_RESOURCE = "search/ip";

        /// <summary>
        /// Ресурс для поиска наборов (групп) исполнительных производств
        /// </summary>
        public const string SEARCH_GROUP_RESOURCE = "search/group";

        /// <summary>
        /// Ресурс получения статуса задачи
        /// </summary>
        public const string STATUS_RESOURCE = "status";

        /// <summary>
        /// Ресурс получения результатов выполнения задач
        /// </summary>
        public const string RESULT_RESOURCE = "result";

        /// <summary>
        /// Регион (субъект РФ) по умолчанию, если регионы, указанные в адресе, не удастся отработать
        /// </summary>
        public const int FSSP_DEFAULT_REGION = 77;
    }
}
