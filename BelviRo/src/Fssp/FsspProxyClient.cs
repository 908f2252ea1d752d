/*
 * Client for an HTTP proxy that runs the search tasks. IsTokenExists sets Token first, because
 * ExecuteGet sends it in every request. A search method then returns a task id, IsResultReady
 * polls until the task finishes, and GetResult fetches the data. Each query object is flattened by
 * ToKeyValue into GET parameters, and ExecuteGet sends them on a fresh WebClient through Proxy,
 * then deserializes the JSON reply into the requested response type.
 */
using BelviRo.Fssp.Extensions;
using Newtonsoft.Json;
using BelleLor;
using System;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace BelviRo.Fssp
{
    public class FsspProxyClient
    {
        #region Fields

        private readonly string _baseUrl;
        private ContentType contentType = ContentType.JSON;
        /// <summary>
        /// Up to 60 status polls 500 ms apart, so IsResultReady waits for about 30 seconds at
        /// most.
        /// </summary>
        private readonly int max_tryouts = 60;
        /// <summary>
        /// Attempt limit shared by the token download in IsTokenExists and the result polls in
        /// GetResult.
        /// </summary>
        private readonly int max_tryoutsGetResult = 3;
        /// <summary>
        /// Milliseconds to wait between polls; Timeout uses it as well.
        /// </summary>
        private readonly int timeout = 500;

        #region Os

        /// <summary>
        /// Each instance builds its proxy from the application settings when it is constructed;
        /// assign another one before the first request to route elsewhere.
        /// </summary>
        public IWebProxy Proxy { get; set; } = WELVOLORSettings.ProxySettings.CreateWebProxy();
        public string Token { get; set; }

        #endregion Os

        #endregion Fields

        static FsspProxyClient()
        {
            // Adds TLS 1.2 and 1.1 to the process-wide allowed protocols with |=, keeping those
            // already enabled; this runs once, before the first instance is created.
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12 | SecurityProtocolType.Tls11;
        }

        public FsspProxyClient(string baseUrl = null, string token = null)
        {
            // A null baseUrl falls back to the configured proxy URL; the trailing slash makes
            // WebClient resolve relative paths such as "Fssp/status?..." beneath /api/v1/.
            this._baseUrl = $"{(baseUrl ?? Constants.FsspProxyConstants.JALVEZO_FSSP_PROXY_URL)}/api/v1/";
            Token = token;
        }

        public async Task<bool> IsTokenExists()
        {
            // When Token is already set, no request is made.
            if (!string.IsNullOrEmpty(Token))
                return true;

            string resultRequest = null;
            var tryouts = 0;
            while (tryouts < max_tryoutsGetResult)
            {
                try
                {
                    tryouts++;

                    using (var client = new WebClient())
                    {
                        client.BaseAddress = _baseUrl;
                        client.Proxy = Proxy;
                        resultRequest = await client.DownloadStringTaskAsync("Token");
                    }
                    break;
                }
                catch (WebException wex)
                {
                    // A connection error is logged and retried at once, with no delay, up to three
                    // attempts in total.
                    L.Warn($"Ошибка подключения:{wex.Message} | client.Proxy: {Proxy}");
                }
                catch (Exception ex)
                {
                    // Any other error stops the retries; resultRequest stays null and the method
                    // returns false.
                    L.Warn(ex.Message);
                    break;
                }
            }
            if (resultRequest == null)
            {
                return false;
            }
            else
            {
                // The reply must be a plain integer, or int.Parse throws.
                // JalvezoTokenValidatorAlgorithm.Process turns that number into Token, which later
                // requests send in the Authorization header.
                var key = int.Parse(resultRequest);
                Token = WELVOLOR.Interop.Cases.JalvezoTokenValidatorAlgorithm.Process(key);
                L.Debug("IsTokenExists = true");
                return true;
            }
        }

        public Task<FsspProxyTaskResponse> QueryPhysicalSearch(string firstname, string lastname, int region = 77, string secondname = null, string birthday = null)
        {
            return QueryPhysicalSearch(new FsspProxyPhysicalSearchQuery()
            {
                firstname = firstname,
                lastname = lastname,
                region = region,
                secondname = secondname,
                birthdate = birthday,
            });
        }

        public Task<FsspProxyTaskResponse> QueryPhysicalSearch(FsspProxyPhysicalSearchQuery query)
        {
            // ToKeyValue drops null properties, so a missing birthdate is absent from dict. In
            // that case the user sees a message box and an ApplicationException is thrown before
            // any request is sent.
            var dict = query.ToKeyValue();
            if (!dict.TryGetValue(nameof(query.birthdate), out _))
            {
                var msg = $"Для запроса данных по физ. лицу необходимо указать параметр 'Дата рождения'!";
                WELVOLORMessageBox.Show(msg, "Внимание", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);
                throw new ApplicationException("FSSPClient QueryPhysicalSearch " + msg);
            }
            // Values are URI-escaped here, e.g. lastname "O Neil" becomes lastname=O%20Neil; a
            // region of 0 is still sent as region=0.
            var paramsPathValue = string.Join("&", dict.Select(c => $"{c.Key}={Uri.EscapeDataString($"{c.Value}")}"));
            return ExecuteGet<FsspProxyTaskResponse>($"Fssp/physical?{paramsPathValue}");
        }

        public Task<FsspProxyTaskResponse> QueryLegalSearch(string name, int region = 77, string address = null)
        {
            return QueryLegalSearch(new FsspProxyLegalSearchQuery()
            {
                name = name,
                region = region,
                address = address
            });
        }

        public Task<FsspProxyTaskResponse> QueryLegalSearch(FsspProxyLegalSearchQuery query)
        {
            var dict = query.ToKeyValue();
            var paramsPathValue = string.Join("&", dict.Select(c => $"{c.Key}={Uri.EscapeDataString($"{c.Value}")}"));
            return ExecuteGet<FsspProxyTaskResponse>($"Fssp/legal?{paramsPathValue}");
        }

        public Task<FsspProxyTaskResponse> QueryIpSearch(string number)
        {
            return QueryIpSearch(new FsspProxyIpSearchQuery()
            {
                number = number
            });
        }

        public Task<FsspProxyTaskResponse> QueryIpSearch(FsspProxyIpSearchQuery query)
        {
            var dict = query.ToKeyValue();
            // Unlike the search queries above, values are joined without escaping.
            var paramsPathValue = string.Join("&", dict.Select(c => $"{c.Key}={c.Value}"));
            return ExecuteGet<FsspProxyTaskResponse>($"Fssp/ip?{paramsPathValue}");
        }

        /// <summary>
        /// Returns true as soon as a status call reports code 0 and false on code 3. Any other code
        /// is polled again, up to max_tryouts times, after which the result is false. Only the
        /// outer code is checked, because FsspProxyStatusResponse has no inner status. A
        /// WebException from any poll ends the loop and propagates.
        /// </summary>
        public async Task<bool> IsResultReady(FsspProxyTaskQuery query)
        {
            var state = false;
            var tryouts = 0;
            while (tryouts < max_tryouts)
            {
                var status = await QueryStatus(query);
                if (status.code == 0)
                {
                    return true;
                }
                if (status.code == 3)
                {
                    return false;
                }
                // Waits 500 ms between polls without blocking the calling thread.
                await Task.Delay(timeout);
                tryouts++;
            }

            return state;
        }

        public Task<FsspProxyStatusResponse> QueryStatus(string id)
        {
            return QueryStatus(new FsspProxyTaskQuery()
            {
                task = id
            });
        }

        public Task<FsspProxyStatusResponse> QueryStatus(FsspProxyTaskQuery query)
        {
            var dict = query.ToKeyValue();
            // Unescaped key=value join, so a task id of "abc" gives "Fssp/status?task=abc".
            var paramsPathValue = string.Join("&", dict.Select(c => $"{c.Key}={c.Value}"));
            return ExecuteGet<FsspProxyStatusResponse>($"Fssp/status?{paramsPathValue}");
        }

        /// <summary>
        /// Polls the result up to three times. Outer code 0 with inner status 0 returns the data,
        /// while inner status 2 or outer code 3 throws ApplicationException. Anything else waits
        /// 500 ms and retries, so code 0 with status 1 on every poll ends in null after three
        /// waits, and callers must check for null.
        /// </summary>
        public async Task<FsspProxyResultResponse> GetResult(FsspProxyTaskQuery query)
        {
            var tryouts = 0;
            while (tryouts < max_tryoutsGetResult)
            {
                var status = await QueryResult(query);
                if (status.code == 0)
                {
                    if (status.response.status == 0)
                    {
                        return status;
                    }
                    if (status.response.status == 2)
                    {
                        throw new ApplicationException("Сервер https://api-ip.fssp.gov.ru/ вернул ошибку " +
                                            "Error: status.response.status = 2");
                    };

                }
                if (status.code == 3)
                    throw new ApplicationException("Сервер https://api-ip.fssp.gov.ru/ вернул ошибку " +
                                        "Error: status.code = 3");

                await Task.Delay(timeout);
                tryouts++;
            }

            return null;
        }

        public Task<FsspProxyResultResponse> QueryResult(string id)
        {
            return QueryResult(new FsspProxyTaskQuery()
            {
                task = id
            });
        }

        public Task<FsspProxyResultResponse> QueryResult(FsspProxyTaskQuery query)
        {
            var dict = query.ToKeyValue();
            var paramsPathValue = string.Join("&", dict.Select(c => $"{c.Key}={c.Value}"));
            return ExecuteGet<FsspProxyResultResponse>($"Fssp/result?{paramsPathValue}");
        }

        #region Helpers

        /// <summary>
        /// Builds a new WebClient per call. The Authorization header is "Basic " followed by Token
        /// as it stands, so IsTokenExists should run first. JSON errors from DeserializeObject are
        /// not caught here.
        /// </summary>
        private async Task<T> ExecuteGet<T>(string url)
        {
            using (WebClient client = new WebClient())
            {
                client.Encoding = System.Text.Encoding.UTF8;
                client.BaseAddress = _baseUrl;
                client.Proxy = Proxy;
                client.Headers.Add("Authorization", "Basic " + Token);
                client.Headers.Add("Content-Type", "application/json");
                try
                {
                    var responseString = await client.DownloadStringTaskAsync(url);
                    var response = JsonConvert.DeserializeObject<T>(responseString);
                    return response;
                }
                catch (WebException ex)
                {
                    // The server's error body is reported through WriteLine, then the original
                    // exception is rethrown with its stack trace intact.
                    await WebException(ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Same setup as ExecuteGet, but the body is serialized to JSON and sent with
        /// UploadStringTaskAsync, which uses POST by default.
        /// </summary>
        private async Task<T> ExecutePost<T>(string url, FsspProxyQuery body)
        {
            using (var client = new WebClient())
            {
                client.Encoding = System.Text.Encoding.UTF8;
                client.BaseAddress = _baseUrl;
                client.Proxy = Proxy;
                client.Headers.Add("Authorization", "Basic " + Token);
                client.Headers.Add("Content-Type", "application/json");
                try
                {
                    var responseString = await client.UploadStringTaskAsync(url, JsonConvert.SerializeObject(body));
                    var response = JsonConvert.DeserializeObject<T>(responseString);
                    return response;
                }
                catch (WebException ex)
                {
                    await WebException(ex);
                    throw;
                }
            }
        }

        private async Task WebException(WebException ex)
        {
            var info = string.Empty;
            // When the failure produced no HTTP response, info stays empty and only the message
            // and status are written.
            if (ex.Response != null)
            {
                using (var stream = ex.Response.GetResponseStream())
                using (var text = new System.IO.StreamReader(stream))
                {
                    info = await text.ReadToEndAsync();
                }
            }

            WriteLine($"WebException: {ex.Message} | Status: {ex.Status} | Response: {info}");
        }

        #region Thread

        public delegate void ErrorMessage(string message);

        /// <summary>
        /// Defaults to the console; assign another handler to send error reports elsewhere.
        /// </summary>
        public ErrorMessage WriteLine { get; set; } = (x) => Console.WriteLine(x);

        /// <summary>
        /// Blocks the calling thread for 500 ms, unlike the awaited delays in the polling methods.
        /// </summary>
        public void Timeout() => Thread.Sleep(timeout);

        #endregion Thread

        #endregion Helpers
    }
}
