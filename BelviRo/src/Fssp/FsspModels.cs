/*
 * Data shapes for a task-based search API. A query for a person, a legal entity or a number
 * carries a token and is answered by FsspTaskResponse with a task id. FsspStatusResponse reports
 * that task's progress, and FsspResultResponse holds the found records grouped per sub-query.
 * Property names are lowercase and snake_case, so Json.NET binds them to identically named JSON
 * keys without attributes.
 */
using System.Collections.Generic;

namespace BelviRo.Fssp
{
    public class FsspQuery
    {
        /// <summary>
        /// Inherited by every request type, so each query serializes with a token field next to its
        /// own parameters.
        /// </summary>
        public string token { get; set; }
    }

    public class FsspPhysicalQuery : FsspQuery
    {
        private string _inn;

        public string firstname { get; set; }
        public string lastname { get; set; }

        /// <summary>
        /// Zero means "not set": the inn setter fills region only while it is still zero.
        /// </summary>
        public int region { get; set; } = 0;

        public string secondname { get; set; } = null;

        public string birthdate { get; set; } = null;

        public string inn 
        {
            get => _inn;
            set {
                // Setting inn derives region from its first two digits when region is still 0,
                // e.g. "7701234567" gives 77, while "7" or "AB12" leave it unchanged. In an object
                // initializer, a region assigned before inn wins, and one assigned after it
                // overwrites the derived value.
                _inn = value;
                if (!string.IsNullOrEmpty(_inn))
                    if (_inn.Length > 1)
                        if (int.TryParse(_inn.Substring(0,2), out var res))
                            if (region == 0)
                                region = res; 
                
            } 
        }
    }

    public class FsspLegalQuery : FsspQuery
    {
        private string _inn;

        public string name { get; set; }

        public string inn 
        {
            get => _inn;
            // Same rule as FsspPhysicalQuery.inn; region is declared below, but only the order in
            // which assignments run matters.
            set {
                _inn = value;
                if (!string.IsNullOrEmpty(_inn))
                    if (_inn.Length > 1)
                        if (int.TryParse(_inn.Substring(0,2), out var res))
                            if (region == 0)
                                region = res; 
                
            } 
        }

        public int region { get; set; } = 0;

        public string address { get; set; } = null;
    }

    public class FsspIpQuery : FsspQuery
    {
        public string number { get; set; }
    }

    public class FsspStatusQuery : FsspQuery
    {
        public string task { get; set; }
    }

    public class FsspResultQuery : FsspQuery
    {
        public string task { get; set; }
    }

    public class FsspTaskResponse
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

    public class FsspStatusResponse
    {
        public string status { get; set; } //: "success",
        public int code { get; set; } //: 0,
        public string exception { get; set; } //: null,
        public Response response { get; set; }
        public class Response
        {
            public string task { get; set; } //: "881e958d-eb25-47e9-94c3-360de17ca874"
            public int status { get; set; } //: 0 when the task is finished
        }
    }

    public class FsspResultItem
    {
        public string name { get; set; }
        public string exe_production { get; set; }
        public string details { get; set; }
        public string subject { get; set; } //": "Банк или иная кредитная организация",
        /// <summary>
        /// Typed as object so any JSON value in this field, including null, deserializes.
        /// </summary>
        public object department { get; set; } //": null,
        public string bailiff { get; set; }
        public string ip_end { get; set; } //": "Исполнительное производство окончено. Предмет исполнения выполнен в полном объеме. Исполнительный документ направлен в адрес взыскателя."
    }

    public class FsspResultResponse
    {
        public string status { get; set; } //: "success",
        public int code { get; set; } //: 0,
        public string exception { get; set; } //: null,
        public Response response { get; set; }

        /// <summary>
        /// One Result per sub-query: query holds its type and parameters, and result holds the
        /// matching records; Response.result lists these.
        /// </summary>
        public class Result
        {
            public int status { get; set; } //": 0
            public QueryInfo query { get; set; }
            public List<FsspResultItem> result { get; set; }

            public class Params
            {
                public string name { get; set; } 
                public string region { get; set; } 
                public string firstname { get; set; } 
                public string lastname { get; set; } 
                public string number { get; set; } 
            }
            public class QueryInfo
            {
                public int type { get; set; } //": 1,
                public Params @params { get; set; }
            }
        }

        public class Response
        {
            public int status { get; set; } //": 0,
            public string task_start { get; set; } //": "2017-07-16T14:01:56",
            public string task_end { get; set; } //": "2017-07-16T14:02:05",
            public List<Result> result { get; set; }
        }
    }
}
