/*
 * Request and response shapes used by FsspProxyClient. Query objects carry no token, since the
 * client sends Token as a header. Each query is flattened by ToKeyValue, so property names become
 * URL parameter names and null properties are left out. Responses are read by Json.NET, which
 * matches these names to JSON keys regardless of letter case.
 */
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;

namespace BelviRo.Fssp
{
    /// <summary>
    /// Empty base type that lets ExecutePost accept any query as a request body.
    /// </summary>
    public class FsspProxyQuery
    {
    }

    public class FsspProxyPhysicalSearchQuery : FsspProxyQuery
    {
        private string _inn;

        /// <summary>
        /// FsspProxyClient does not check these attributes itself; a null firstname is simply left
        /// out of the query string.
        /// </summary>
        [Required]
        public string firstname { get; set; }

        [Required]
        public string lastname { get; set; }

        /// <summary>
        /// Not initialized, so it starts at 0, which the inn setter treats as unset; a 0 is still
        /// sent as region=0.
        /// </summary>
        public int region { get; set; }

        public string secondname { get; set; }

        public string birthdate { get; set; }

        public string inn
        {
            get => _inn;
            set
            {
                // Fills region from the first two digits of inn only while region is 0, e.g.
                // "5003012345" gives 50; a region assigned after inn in an initializer replaces
                // the derived value.
                _inn = value;
                if (!string.IsNullOrEmpty(_inn))
                    if (_inn.Length > 1)
                        if (int.TryParse(_inn.Substring(0, 2), out var res))
                            if (region == 0)
                                region = res;
            }
        }
    }

    public class FsspProxyLegalSearchQuery : FsspProxyQuery
    {
        private string _inn;

        [Required]
        public string name { get; set; }

        public int region { get; set; }

        public string inn
        {
            get => _inn;
            set
            {
                _inn = value;
                if (!string.IsNullOrEmpty(_inn))
                    if (_inn.Length > 1)
                        if (int.TryParse(_inn.Substring(0, 2), out var res))
                            if (region == 0)
                                region = res;
            }
        }

        public string address { get; set; } = null;
    }

    public class FsspProxyIpSearchQuery : FsspProxyQuery
    {
        [Required]
        public string number { get; set; }
    }

    public class FsspProxyTaskQuery : FsspProxyQuery
    {
        [Required]
        public string task { get; set; }
    }

    public class FsspProxyTaskResponse
    {
        public string status { get; set; } //: "success",
        public int code { get; set; } //: 0,
        public string exception { get; set; } //: null,
        public Response response { get; set; }
        public class Response
        {
            public string task { get; set; } //: "881e958d-eb25-47e9-94c3-360de17ca874"
        }
    }

    public class FsspProxyStatusResponse
    {
        public string status { get; set; } //: "success",
        public int code { get; set; } //: 0,
        public string exception { get; set; } //: null,
        public Response response { get; set; }
        /// <summary>
        /// Holds only the task id, so IsResultReady decides from the outer code alone.
        /// </summary>
        public class Response
        {
            public string task { get; set; } //: "881e958d-eb25-47e9-94c3-360de17ca874"
        }
    }

    public class FsspProxyResultResponse
    {
        public string status { get; set; } //: "success",
        public int code { get; set; } //: 0,
        public string exception { get; set; } //: null,
        public Response response { get; set; }

        public class Response
        {
            public int status { get; set; } //": 0,
            /// <summary>
            /// Binds keys named taskStart in any letter case, but not task_start as used in
            /// FsspResultResponse.
            /// </summary>
            public string taskStart { get; set; } //": "2017-07-16T14:01:56",
            public string taskEnd { get; set; } //": "2017-07-16T14:02:05",
            public List<Result> result { get; set; }
        }

        public class Result
        {
            public int status { get; set; } //": 0
            public Query query { get; set; }
            public List<ResultItem> result { get; set; }
        }

        public class Query
        {
            public int type { get; set; } //": 1,
            public Params @params { get; set; }
        }

        /// <summary>
        /// Only region and name are mapped; other parameters in the JSON are ignored during
        /// deserialization.
        /// </summary>
        public class Params
        {
            public string region { get; set; }
            public string name { get; set; }
        }

        public class ResultItem
        {
            public string name { get; set; }
            public string exeProduction { get; set; }
            public string details { get; set; }
            public string subject { get; set; }
            public string department { get; set; }
            public string bailiff { get; set; }
            public string ipEnd { get; set; }
        }
    }
}
