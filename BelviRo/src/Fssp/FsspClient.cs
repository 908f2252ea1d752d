/*
 * Wraps a REST search service. Each public query builds a GET request from the token and the
 * query's fields, and the private Execute sends it through one shared RestClient and returns the
 * deserialized body. The search calls return a task response. The status and result calls each
 * send a task value from their query. IsResultReady and GetResult repeat those calls, sleeping on
 * the calling thread between tries, until a final code comes back or max_tryouts is used up.
 */
using System;
using System.Net.Http;
using System.Net;
using RestSharp;
using System.Threading;

namespace BelviRo.Fssp
{
    public class FsspClient
    {
        const string FSSP_DEFAULT = "https://api-ip.fssprus.ru";
        /// <summary>
        /// The base URL is put in front of "/api/v1.0", and each resource name below is resolved
        /// relative to that root.
        /// </summary>
        const string FSSP_URL = "{0}/api/v1.0";

        const string SEARCH_PHYSICAL_RESOURCE = "search/physical";
        const string SEARCH_LEGAL_RESOURCE = "search/legal";
        const string SEARCH_IP_RESOURCE = "search/ip";
        const string SEARCH_GROUP_RESOURCE = "search/group";
        const string STATUS_RESOURCE = "status";
        const string RESULT_RESOURCE = "result";

        /// <summary>
        /// The physical and legal searches send this region whenever the query's region is 0, the
        /// default for an unset int.
        /// </summary>
        const int FSSP_DEFAULT_REGION = 77;

        RestClient client;

        string token;

        /// <summary>
        /// Reads and writes the RestClient's proxy directly, so a proxy set here applies to every
        /// later request from this instance.
        /// </summary>
        public IWebProxy Proxy { get { return client.Proxy; } set { client.Proxy = value; } }

        static FsspClient()
        {
            // Runs once, before the first FsspClient is used. It sets the process-wide protocol
            // list, so it also affects other ServicePointManager connections in the same process.
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12 | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls;
        }

        /// <summary>
        /// Without a token the client sends the FSSP API key of the settings (CommonSettings.FsspApiKey,
        /// as ApiSettingsViewModel saves it).
        /// </summary>
        public FsspClient(string token = null, string baseUrl = FSSP_DEFAULT)
        {
            // Only null falls back to the settings key. An empty string is kept, and IsTokenExists
            // then returns false.
            this.token = token ?? CommonSettings.FsspApiKey;
            client = new RestClient(String.Format(FSSP_URL, baseUrl));
        }

        /// <summary>
        /// Every request gets this type's name as both its Content-Type and Accept header.
        /// </summary>
        ContentType contentType = ContentType.JSON;

        public bool IsTokenExists() { return !String.IsNullOrEmpty(token); }

        /// <summary>
        /// Both polling loops share these values, so each loop makes at most 10 requests with 500
        /// ms sleeps between them.
        /// </summary>
        int max_tryouts = 10;
        int timeout = 500; // ms

        public FsspTaskResponse QueryPhysical(int region, string firstname, string lastname, string secondname = null, string birthdate = null)
        {
            return QueryPhysical(new FsspPhysicalQuery
            {
                region = region,
                firstname = firstname,
                lastname = lastname,
                secondname = secondname,
                birthdate = birthdate
            });
        }

        public FsspTaskResponse QueryPhysical(FsspPhysicalQuery query)
        {
            var request = new RestRequest(SEARCH_PHYSICAL_RESOURCE, RestSharp.Method.GET);

            request.AddParameter("token", token);
            // For example, region 0 is sent as 77, and region 50 is sent as 50.
            request.AddParameter("region", query.region != 0 ? query.region : FSSP_DEFAULT_REGION);
            request.AddParameter("firstname", query.firstname);
            request.AddParameter("lastname", query.lastname);            
            // Optional fields are left out entirely when they are null or empty, instead of being
            // sent with an empty value.
            if (!String.IsNullOrEmpty(query.secondname)) request.AddParameter("secondname", query.secondname);
            if (!String.IsNullOrEmpty(query.birthdate)) request.AddParameter("birthdate", query.birthdate); //DD.MM.YYYY

            return Execute<FsspTaskResponse>(request, query);            
        }

        public FsspTaskResponse QueryLegal(FsspLegalQuery query)
        {
            var request = new RestRequest(SEARCH_LEGAL_RESOURCE, RestSharp.Method.GET);

            request.AddParameter("token", token);
            request.AddParameter("region", query.region != 0 ? query.region : FSSP_DEFAULT_REGION);
            request.AddParameter("name", query.name);
            if (!String.IsNullOrEmpty(query.address)) request.AddParameter("address", query.address);

            return Execute<FsspTaskResponse>(request, query);
        }

        public FsspTaskResponse QueryIp(FsspIpQuery query)
        {
            var request = new RestRequest(SEARCH_IP_RESOURCE, RestSharp.Method.GET);

            request.AddParameter("token", token);
            request.AddParameter("number", query.number);

            return Execute<FsspTaskResponse>(request, query);
        }

        public FsspStatusResponse QueryStatus(FsspStatusQuery query)
        {
            var request = new RestRequest(STATUS_RESOURCE, RestSharp.Method.GET);

            request.AddParameter("token", token);
            request.AddParameter("task", query.task);

            return Execute<FsspStatusResponse>(request, query);
        }

        /// <summary>
        /// Polls the task status up to max_tryouts times, sleeping timeout ms between tries, so it
        /// blocks for at most about 10 × 500 = 5000 ms plus request time. It returns true on code 0
        /// with response.status 0, and false on code 3 or when the tries run out.
        /// </summary>
        public bool IsResultReady(FsspStatusQuery query) {

            bool result = false;
            int  i = 0;
            while (i < max_tryouts) {
                FsspStatusResponse res = QueryStatus(query);
                if (res.code == 0 && res.response.status == 0) return true;
                if (res.code == 3) return false;
                Timeout();
                i ++;
            }
            return result;
        }


        public FsspResultResponse QueryResult(FsspResultQuery query)
        {
            var request = new RestRequest(RESULT_RESOURCE, RestSharp.Method.GET);

            request.AddParameter("token", token);
            request.AddParameter("task", query.task);

            return Execute<FsspResultResponse>(request, query);
        }

        /// <summary>
        /// Same loop as IsResultReady, but over QueryResult: it returns the whole response once
        /// code and status are both 0.
        /// </summary>
        public FsspResultResponse GetResult(FsspResultQuery query) {

            int i = 0;
            while (i < max_tryouts) {
                FsspResultResponse res = QueryResult(query);
                if (res.code == 0)                    
                    if (res?.response.status == 0) return res;
                // Code 3 ends polling at once. It returns the same null as running out of tries,
                // so a caller cannot tell the two cases apart.
                if (res.code == 3) return null;
                Timeout();
                i ++;
            }
            return null;
        }

        /// <summary>
        /// Blocks the current thread for timeout ms, and that thread can do nothing else meanwhile.
        /// </summary>
        public void Timeout()
        {
            System.Threading.Thread.Sleep(timeout);
        }

        /// <summary>
        /// Runs synchronously. It throws only when RestSharp sets ErrorException. In every other
        /// case it returns response.Data as RestSharp deserialized it.
        /// </summary>
        private T Execute<T>(RestRequest request, FsspQuery query) where T : new()
        {
            request.AddHeader("Content-Type", contentType.Name);
            request.AddHeader("Accept", contentType.Name);
            request.RequestFormat = contentType.Format;
            request.XmlSerializer = new RestSharp.Serializers.XmlSerializer { ContentType = contentType.Name };

            var response = client.Execute<T>(request);
            if (response.ErrorException != null)
            {
                throw response.ErrorException;
            };
            return response.Data;
        }
    }
}
