namespace BelviRo.Fssp.Constants
{
    public static class FsspProxyConstants
    {
        public const string JALVEZO_FSSP_PROXY_URL = "https://fssp-proxy.example";
        public const string API = "/api";
        public const string API_SUFFIX = "/api/v1";
        public const string API_VERSION = "/v1";

        public const string BASE_JALVEZO_FSSP_PROXY_URL = "{0}/api/v1/";

        /// <summary>
        /// Ресурс получения токена прокси-сервера
        /// </summary>
        public const string PROXY_TOKEN_RESOURCE = "Token";

        /// <summary>
        /// Ресурс для поиска должников-физических лиц
        /// </summary>
        public const string SEARCH_PHYSICAL_RESOURCE = "Fssp/physical";

        /// <summary>
        /// Ресурс для поиска должников - юридических лиц
        /// </summary>
        public const string SEARCH_LEGAL_RESOURCE = "Fssp/legal";

        /// <summary>
        /// Ресурс для поиска должников - индивидуальных предпринимателей
        /// </summary>
        public const string SEARCH_IP_RESOURCE = "Fssp/ip";

        /// <summary>
        /// Ресурс получения статуса задачи
        /// </summary>
        public const string SEARCH_STATUS_RESOURCE = "Fssp/status";

        /// <summary>
        /// Ресурс получения результатов выполнения задач
        /// </summary>
        public const string SEARCH_RESULT_RESOURCE = "Fssp/result";

        /// <summary>
        /// Регион (субъект РФ) по умолчанию, если регионы, указанные в адресе, не удастся отработать
        /// </summary>
        public const int FSSP_DEFAULT_REGION = 77;
    }
}
