/*
 * Searches the legal entity register through a captcha-protected web form and collects the rows
 * page by page. GetCaptchaImage gets a token and its image and stores the token in Settings.
 * GetTotalData then loops over pages: for each page it may call AskCaptcha, which gets a new image
 * and passes it to OnCaptchaNeed, and then Search posts the form. Search, GetCaptchaImage and
 * Download all go through Request, which handles the HTTP call and maps its errors, and their
 * replies are read by Deserialize. The state they share is Settings.CaptchaToken, Settings.Captcha
 * and _captchaRequired, and every new token clears the code typed for the old one.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using BaseParser;
using Newtonsoft.Json;
using Resources = BelviRo.Properties.Resources;

namespace WELVOLOR.Interop.Nalog
{
    /// <summary>
    /// Searches legal entities in the state register (ЕГРЮЛ) at the address of the setting EgrulUrl.
    /// Each query carries the code typed from a captcha image, and the image's token:
    /// GET static/captcha.html?r=… answers the token ({"t","captchaRequired"}), GET
    /// static/captcha.html?a=token the image; POST of the form (kind=ul, ogrninnul, namul, regionul,
    /// captcha, captchaToken, page) answers one page of rows, or ERRORS. A code is good for one
    /// query, so for every further page a new image is handed to OnCaptchaNeed.
    /// </summary>
    public class EgrulParser
    {
        private readonly IWebProxy _proxy;
        private readonly string _baseUrl;
        /// <summary>
        /// Starts as true, so a captcha is assumed until a token reply says otherwise; GetTotalData
        /// and AskCaptcha both read it.
        /// </summary>
        private bool _captchaRequired = true;

        /// <summary>
        /// Called with a new captcha image when a further page is needed; returns the code typed,
        /// 0 to stop the search there.
        /// </summary>
        public event Func<byte[], int> OnCaptchaNeed;

        public ParserSettings Settings { get; private set; }

        public EgrulParser(IWebProxy proxy)
        {
            _proxy = proxy;
            var url = BelviRo.Properties.Settings.Default.EgrulUrl;
            // With the trailing slash, a relative path such as "static/captcha.html" is added
            // after the last segment of the base address instead of replacing it.
            _baseUrl = url.EndsWith("/") ? url : url + "/";
            Settings = new ParserSettings(Regions());
        }

        /// <summary>
        /// Asks for a new captcha token (kept in Settings) and returns its image; empty when the
        /// service needs no captcha.
        /// </summary>
        public byte[] GetCaptchaImage()
        {
            // The tick count makes each token request address different.
            var token = Deserialize<SearchTokenInfo>(Download("static/captcha.html?r=" + DateTime.UtcNow.Ticks.ToString(CultureInfo.InvariantCulture)));
            if (token == null || string.IsNullOrEmpty(token.t))
                throw new JsonRecieveException("Сервис ЕГРЮЛ не выдал проверочный код");
            Settings.CaptchaToken = token.t;
            _captchaRequired = token.captchaRequired;
            if (!_captchaRequired)
                return new byte[0];
            return Request(client => client.DownloadData("static/captcha.html?a=" + Uri.EscapeDataString(token.t)));
        }

        /// <summary>
        /// The organisations found by Settings, page after page, up to the count the service
        /// reports and at most Settings.MaxObjectsnumber.
        /// </summary>
        public IEnumerable<Organisation> GetTotalData()
        {
            var organisations = new List<Organisation>();
            // If a token was fetched and a code is required but none was typed, the search fails
            // before any request is sent.
            if (Settings.CaptchaToken != null && _captchaRequired && Settings.Captcha == null)
                throw new CaptchaEmptyException(Resources.Exception__CaptchaEmpty);
            for (int page = 1; ; page++)
            {
                // If the caller fetched a token and set Settings.Captcha, page 1 uses that code
                // and page 2 onwards ask for a new one. If there is no token yet, page 1 asks too.
                // When the callback returns 0, the loop stops and the rows gathered so far are
                // kept.
                if ((page > 1 || Settings.CaptchaToken == null) && !AskCaptcha())
                    break;
                var rows = Search(page);
                organisations.AddRange(rows);
                int total;
                // The total comes from the first row's Cnt. If the page is empty or Cnt is not an
                // integer, the total falls back to the number gathered so far, which ends the
                // loop. Example: with Cnt "45" and 20 rows per page, the counts go 20, 40, 45, and
                // the loop stops after page 3.
                if (rows.Count == 0 || !int.TryParse(rows[0].Cnt, out total))
                    total = organisations.Count;
                if (organisations.Count >= total || organisations.Count >= (Settings.MaxObjectsnumber ?? int.MaxValue))
                    break;
            }
            // Cuts off what the last page brought past the cap: with a cap of 30 and pages of 20
            // rows, 40 rows are gathered and 30 are returned.
            return organisations.Take(Settings.MaxObjectsnumber ?? int.MaxValue).ToList();
        }

        private bool AskCaptcha()
        {
            var image = GetCaptchaImage();
            // A code belongs to one token, so the old code is cleared as soon as a new token is
            // stored.
            Settings.Captcha = null;
            // When the service needs no captcha, the page is posted with an empty code.
            if (!_captchaRequired)
                return true;
            if (OnCaptchaNeed == null)
                throw new ParserException(Resources.Exception__OnCaptchaEmptyCallbackEmpty);
            var code = OnCaptchaNeed(image);
            if (code == 0)
                return false;
            Settings.Captcha = code;
            return true;
        }

        private List<Organisation> Search(int page)
        {
            // Null settings are sent as empty fields, and numbers are written in invariant
            // culture.
            var form = new NameValueCollection
            {
                { "kind", "ul" },
                { "ogrninnul", Settings.InnOrGrnOrOGRN == null ? "" : Settings.InnOrGrnOrOGRN.Value.ToString(CultureInfo.InvariantCulture) },
                { "namul", Settings.Name ?? "" },
                { "regionul", Settings.Region ?? "" },
                { "captcha", Settings.Captcha == null ? "" : Settings.Captcha.Value.ToString(CultureInfo.InvariantCulture) },
                { "captchaToken", Settings.CaptchaToken ?? "" },
                { "page", page.ToString(CultureInfo.InvariantCulture) },
            };
            // An empty address posts the form to the base address itself.
            var result = Deserialize<ParsingResult>(Request(client => client.UploadValues("", "POST", form)));
            if (result == null)
                throw new JsonRecieveException("Пустой ответ сервиса ЕГРЮЛ");
            var errors = result.Errors;
            if (errors != null)
            {
                // Checks run in this order: token errors, then code errors, then errors on the
                // number field. Any other entries in Errors are not checked, and the rows are
                // returned.
                if (errors.CaptchaTokenErrorArray != null && errors.CaptchaTokenErrorArray.Count > 0)
                    throw new CaptchaTokenInvalidException((Resources.Exception__CaptchaInvalid + errors.CaptchaTokenErrorsAsString).Trim());
                if (errors.CaptchaErrorArray != null && errors.CaptchaErrorArray.Count > 0)
                    throw new CaptchaInvalidException((Resources.Exception__CaptchaInvalid + errors.CaptchaErrorsAsString).Trim());
                if (errors.Ogrninnul != null && errors.Ogrninnul.Count > 0)
                    throw new ParserException(string.Join(" ", errors.Ogrninnul));
            }
            // A missing list becomes an empty one, which GetTotalData takes as the end of the
            // results.
            return result.Organisations ?? new List<Organisation>();
        }

        private byte[] Download(string path)
        {
            return Request(client => client.DownloadData(path));
        }

        private byte[] Request(Func<WebClient, byte[]> call)
        {
            try
            {
                // A new WebClient is made for each call, using the given proxy and base address.
                using (var client = new WebClient { BaseAddress = _baseUrl, Proxy = _proxy })
                {
                    return call(client);
                }
            }
            catch (WebException ex)
            {
                var response = ex.Response as HttpWebResponse;
                // HTTP 429 becomes RequestLimitOccupiedException. Every other WebException,
                // including ones with no response such as timeouts, becomes
                // ConnectionFailureException, with the original kept as the inner exception.
                if (response != null && (int)response.StatusCode == 429)
                    throw new RequestLimitOccupiedException(Resources.Exception__RequestLimitOccupied, ex);
                throw new ConnectionFailureException(ex.Message, ex);
            }
        }

        private static T Deserialize<T>(byte[] data)
        {
            try
            {
                // The reply is decoded as UTF-8. A JSON null gives default(T), which is why
                // callers check the result for null.
                return JsonConvert.DeserializeObject<T>(Encoding.UTF8.GetString(data));
            }
            catch (JsonException ex)
            {
                // Only JSON errors are wrapped; any other exception passes through unchanged.
                throw new JsonDeserialiseException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The regions offered for the search (name → code of the subject of the Russian
        /// Federation); the first, with no code, searches all of them.
        /// </summary>
        private static Dictionary<string, string> Regions()
        {
            // The entry with an empty code comes first, in insertion order, ahead of the parsed
            // regions.
            var regions = new Dictionary<string, string> { { "Все регионы", "" } };
            foreach (var region in RegionCodes.Split('\n'))
            {
                var parts = region.Split('=');
                // Each line is "code=name". The name becomes the key and the code the value. A
                // repeated name makes Add throw, and a line without '=' fails on parts[1].
                regions.Add(parts[1].Trim(), parts[0].Trim());
            }
            return regions;
        }

        /// <summary>
        /// One "code=name" per line, separated by '\n' with no trailing newline, since an empty
        /// last line would have no '=' to split on.
        /// </summary>
        private const string RegionCodes =
            "77=г. Москва\n78=г. Санкт-Петербург\n92=г. Севастополь\n" +
            "01=Республика Адыгея\n02=Республика Башкортостан\n03=Республика Бурятия\n04=Республика Алтай\n" +
            "05=Республика Дагестан\n06=Республика Ингушетия\n07=Кабардино-Балкарская Республика\n" +
            "08=Республика Калмыкия\n09=Карачаево-Черкесская Республика\n10=Республика Карелия\n11=Республика Коми\n" +
            "12=Республика Марий Эл\n13=Республика Мордовия\n14=Республика Саха (Якутия)\n" +
            "15=Республика Северная Осетия - Алания\n16=Республика Татарстан\n17=Республика Тыва\n" +
            "18=Удмуртская Республика\n19=Республика Хакасия\n20=Чеченская Республика\n21=Чувашская Республика\n" +
            "91=Республика Крым\n22=Алтайский край\n23=Краснодарский край\n24=Красноярский край\n25=Приморский край\n" +
            "26=Ставропольский край\n27=Хабаровский край\n41=Камчатский край\n59=Пермский край\n75=Забайкальский край\n" +
            "28=Амурская область\n29=Архангельская область\n30=Астраханская область\n31=Белгородская область\n" +
            "32=Брянская область\n33=Владимирская область\n34=Волгоградская область\n35=Вологодская область\n" +
            "36=Воронежская область\n37=Ивановская область\n38=Иркутская область\n39=Калининградская область\n" +
            "40=Калужская область\n42=Кемеровская область\n43=Кировская область\n44=Костромская область\n" +
            "45=Курганская область\n46=Курская область\n47=Ленинградская область\n48=Липецкая область\n" +
            "49=Магаданская область\n50=Московская область\n51=Мурманская область\n52=Нижегородская область\n" +
            "53=Новгородская область\n54=Новосибирская область\n55=Омская область\n56=Оренбургская область\n" +
            "57=Орловская область\n58=Пензенская область\n60=Псковская область\n61=Ростовская область\n" +
            "62=Рязанская область\n63=Самарская область\n64=Саратовская область\n65=Сахалинская область\n" +
            "66=Свердловская область\n67=Смоленская область\n68=Тамбовская область\n69=Тверская область\n" +
            "70=Томская область\n71=Тульская область\n72=Тюменская область\n73=Ульяновская область\n" +
            "74=Челябинская область\n76=Ярославская область\n79=Еврейская автономная область\n" +
            "83=Ненецкий автономный округ\n86=Ханты-Мансийский автономный округ - Югра\n" +
            "87=Чукотский автономный округ\n89=Ямало-Ненецкий автономный округ\n99=г. Байконур";
    }
}
