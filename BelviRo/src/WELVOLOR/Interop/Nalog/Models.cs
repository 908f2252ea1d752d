/*
 * JSON-mapped types for a search request and its response. ParserSettings holds the caller's
 * search inputs and turns a region key into the stored region value through a dictionary handed in
 * at construction. ParsingResult is the response root: it joins an Error with per-field error
 * lists, the echoed Query and a list of Organisation rows whose date strings become nullable
 * DateTime values. SearchTokenInfo carries a token and a captcha flag, and
 * RequestLimitOccupiedException joins the ParserException family.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Linq;

namespace WELVOLOR.Interop.Nalog
{
    [Serializable]
    public class ParserSettings
    {
        /// <summary>
        /// Keys are what ExsistingRegions lists and SetRegion accepts, and values are what
        /// SetRegion writes into Region.
        /// </summary>
        internal readonly  Dictionary<string, string> ExsistingRegionsDictionary;
        /// <summary>
        /// One backing field shared by INN, GRN and OGRN, so setting any of the three overwrites
        /// the others.
        /// </summary>
        internal ulong? InnOrGrnOrOGRN;

        /// <summary>
        /// The dictionary is kept by reference, not copied, so later changes the caller makes to it
        /// show up in SetRegion and ExsistingRegions; null throws a plain Exception.
        /// </summary>
        internal ParserSettings(Dictionary<string, string> exsistingRegions)
        {
            if (exsistingRegions == null) throw new Exception("exisiting regions cant be null");
            this.ExsistingRegionsDictionary = exsistingRegions;
         }

        [JsonProperty("name")]
        public string Name
        {
            get;
            set;

        }
        [JsonProperty("address")]
        public string Address
        {
            get;
            set;
        }
        [JsonProperty("region")]
        public string Region
        {
            get;
            set;
        }

        [JsonProperty("date")]
        public DateTime? RegistrationDate
        {
            get;
            set;
        }

        /// <summary>
        /// INN, GRN and OGRN are aliases: after OGRN = 5, both INN and GRN also read 5. All three
        /// are JsonIgnore, so the number never reaches JSON through them.
        /// </summary>
        [JsonIgnore]
        public ulong? INN
        {
            get
            {
               return InnOrGrnOrOGRN;
            }
            set
            {
                InnOrGrnOrOGRN = value;
            }
        }

        [JsonIgnore]
        public ulong? GRN
        {
            get
            {
                return InnOrGrnOrOGRN;
            }
            set
            {
                InnOrGrnOrOGRN = value;
            }
        }
        [JsonIgnore]
        public ulong? OGRN
        {
            get
            {
                return InnOrGrnOrOGRN;
            }
            set
            {
                InnOrGrnOrOGRN = value;
            }
        }

        [JsonProperty("capcha")]
        public int? Captcha
        {
            get;
            set;
        }

        /// <summary>
        /// Internal and carrying no JSON attribute, unlike the public Captcha value above.
        /// </summary>
        internal string CaptchaToken
        {
            get;
            set;
        }

        /// <summary>
        /// Unknown keys throw ParserException with error code 16 and leave Region unchanged. With a
        /// dictionary {"A" → "77"}, SetRegion("A") sets Region to "77".
        /// </summary>
        public void SetRegion(string regionName)
        {
            if (!ExsistingRegionsDictionary.Keys.Contains(regionName)) throw new BaseParser.ParserException("При получении данных произошла ошибка. Код ошибки: 16");
            this.Region = ExsistingRegionsDictionary[regionName];
        }

        /// <summary>
        /// No JsonProperty attribute here, so Json.NET uses the member name itself as the key.
        /// </summary>
        public int? MaxObjectsnumber
        {
            get;
            set;
        }


        /// <summary>
        /// Builds a new list of the dictionary keys on every read. Changing the returned list does
        /// not change the dictionary.
        /// </summary>
        [JsonIgnore]
        public IEnumerable<string> ExsistingRegions
        {
            get
            {
                return ExsistingRegionsDictionary
                    .Select(x => x.Key).ToList();
            }
        }
    }

    /// <summary>
    /// Error lists from the response, keyed by the request field they belong to.
    /// </summary>
    [Serializable]
    public class Error
    {
        [JsonProperty("captcha")]
        public List<string> CaptchaErrorArray
        {
            get;
            set;
        }

        [JsonProperty("captchaToken")]
        public List<string> CaptchaTokenErrorArray
        {
            get;
            set;
        }

        /// <summary>
        /// A null list gives an empty string. Otherwise each message gets a leading space, so
        /// ["a","b"] gives " a b" and an empty list gives "".
        /// </summary>
        [JsonIgnore]
        public string CaptchaErrorsAsString
        {
            get
            {
                string res = string.Empty;

                if (CaptchaErrorArray == null)
                    return res;

                foreach (string error in CaptchaErrorArray)
                {
                    res += " " + error;
                }

                return res;
            }
        }

        /// <summary>
        /// Same joining rule as CaptchaErrorsAsString, applied to the token error list.
        /// </summary>
        [JsonIgnore]
        public string CaptchaTokenErrorsAsString
        {
            get
            {
                string res = string.Empty;

                if (CaptchaTokenErrorArray == null)
                    return res;

                foreach (string error in CaptchaTokenErrorArray)
                {
                    res += " " + error;
                }

                return res;
            }
        }

        [JsonProperty("ogrninnul")]
        public List<string> Ogrninnul
        {
            get;
            set;
        }

    }

    /// <summary>
    /// No attributes, so the property names are the JSON keys as written. The object-typed members
    /// accept any JSON value, null included.
    /// </summary>
    [Serializable]
    public class Query
    {
        public string captcha { get; set; }
        public object ogrninnfl { get; set; }
        public object fam { get; set; }
        public object nam { get; set; }
        public object otch { get; set; }
        public object region { get; set; }
        public object ogrninnul { get; set; }
        public string namul { get; set; }
        public string regionul { get; set; }
        public bool ul { get; set; }
        public bool nameEq { get; set; }
        public string fio { get; set; }
        public string kind { get; set; }
    }

    /// <summary>
    /// One result row. Its single-letter JSON keys are mapped to readable property names.
    /// </summary>
    [Serializable]
    public class Organisation
    {
        public string T { get; set; }
        [JsonProperty("i")]
        public string Inn { get; set; }
        [JsonProperty("n")]
        public string Name { get; set; }
        [JsonProperty("o")]
        public string Ogrn { get; set; }
        [JsonProperty("a")]
        public string Address { get; set; }
        [JsonProperty("c")]
        public string Cnt { get; set; }
        [JsonProperty("k")]
        public string ULorIP { get; set; }

        /// <summary>
        /// Internal, but JsonProperty makes Json.NET use it anyway. The setter maps null to null;
        /// any other text goes through DateTime.TryParse with the current culture. Because the
        /// TryParse result is ignored, unparseable text such as "abc" stores DateTime.MinValue, not
        /// null. The getter writes the culture's short date format with no time part.
        /// </summary>
        [JsonProperty("r")]
        internal string RegistrationDateAsString
        {
            get
            {
                return RegistrationDate == null ? null : RegistrationDate.Value.ToShortDateString();
            }
            set
            {
                if (value == null)
                {
                    RegistrationDate = null;
                }
                else
                {
                    DateTime tmpDate;
                    DateTime.TryParse(value, out tmpDate);
                    RegistrationDate = tmpDate;
                }
            }
        }

        /// <summary>
        /// Only the private setter changes this, and it is driven through RegistrationDateAsString
        /// during deserialization.
        /// </summary>
        [JsonIgnore]
        public DateTime? RegistrationDate
        {
            get;
            private set;
        }

        [JsonProperty("p")]
        public string Kpp { get; set; }

        /// <summary>
        /// Same conversion rules as RegistrationDateAsString: null stays null and unparseable text
        /// becomes DateTime.MinValue.
        /// </summary>
        [JsonProperty("e")]
        internal string CloseDateAsString
        {
            get
            {
                return CloseDate == null ? null : CloseDate.Value.ToShortDateString();
            }
            set
            {
                if (value == null)
                {
                    CloseDate = null;
                }
                else
                {
                    DateTime tmpDate;
                    DateTime.TryParse(value, out tmpDate);
                    CloseDate = tmpDate;
                }
            }
        }

        [JsonIgnore]
        public DateTime? CloseDate
        {
            get;
            private set;
        }
    }

    /// <summary>
    /// Root of the search response: errors under "ERRORS", the echoed query and the rows.
    /// </summary>
    [Serializable]
    public class ParsingResult
    {
        [JsonProperty("ERRORS")]
        public Error Errors { get; set; }

        [JsonProperty("query")]
        public Query Query { get; set; }

        [JsonProperty("rows")]
        public List<Organisation> Organisations { get; set; }

    }

    /// <summary>
    /// Member names match their JSON keys, so the attributes only restate them.
    /// </summary>
    [Serializable]
    public class SearchTokenInfo
    {
        [JsonProperty("t")]
        public string t { get; set; }

        [JsonProperty("captchaRequired")]
        public bool captchaRequired { get; set; }
    }

    /// <summary>
    /// Derives from ParserException, so a handler for ParserException also catches this one.
    /// </summary>
    public class RequestLimitOccupiedException
        : BaseParser.ParserException
    {
        public RequestLimitOccupiedException()
            : base()
        {

        }

        public RequestLimitOccupiedException(string message)
            : base(message)
        {

        }

        public RequestLimitOccupiedException(string message, Exception innerException)
            : base(message, innerException)
        {

        }
    }
}
