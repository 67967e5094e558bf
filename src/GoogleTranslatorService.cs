/*
 * Translates text by sending one HTTP GET to a fixed translate endpoint and parsing the JSON
 * reply. Each constructor sets the key, the referrer and, through SetIP, a local IPv4 address.
 * SetTranslationUrlRequestFormat then builds one format string from these, leaving slots for the
 * text and the language pair. Translate runs both language codes through Language, fills those
 * slots, sends the request with the stored referrer and deserializes the body into
 * TranslationResponse. IsLanguageSupported answers false for a code the Language table lacks;
 * Translate logs that failure and rethrows it.
 */
using System;
using System.Configuration;
using System.Globalization;
using System.Net;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;
using System.Net.Sockets;
using log4net;

namespace GoogleTranslationApiServices
{
    public class GoogleTranslatorService : ITranslatorService
    {
        private static readonly ILog LOG = LogManager.GetLogger(typeof(GoogleTranslatorService));

        public const string TRANSLATE_LANGUAGE_API_URL = "http://ajax.googleapis.com/ajax/services/language/translate";
        public const string DETECT_LANGUAGE_API_URL = "http://ajax.googleapis.com/ajax/services/language/detect";

        /// <summary>
        /// Sent as the v= query parameter of every request.
        /// </summary>
        private string _version = "1.0";

        private string _userIP;
        private string _referrer;
        private string _appKey;
        /// <summary>
        /// Composite format string with {0} for the encoded text, {1} for the source code and {2}
        /// for the target code. Every constructor builds it, and Translate formats every request
        /// from it.
        /// </summary>
        private string _translationUrlRequestFormat;

        /// <summary>
        /// Returns the first IPv4 address of the local host and stores its text in _userIP. Returns
        /// null and leaves _userIP untouched when the lookup throws or finds no IPv4 address, and
        /// the userip parameter is then left out.
        /// </summary>
        private IPAddress SetIP()
        {
            IPAddress[] ips;
            try
            {
                ips = Dns.GetHostAddresses(Dns.GetHostName());
                foreach (IPAddress ip in ips)
                    if (ip.AddressFamily == AddressFamily.InterNetwork)
                    {
                        // select IPV4 ip address
                        _userIP = ip.ToString();
                        return ip;
                    }
            }
            catch
            {
                // in case that exception has caught return empty ip
            }

            // return null
            return null;
        }
        
        private void SetTranslationUrlRequestFormat(IPAddress ip, string referrerUrl, string applicationKey)
        {
            StringBuilder requestBuilder = new StringBuilder();
            requestBuilder.AppendFormat("{0}?v={1}", TRANSLATE_LANGUAGE_API_URL, _version);

            if (!String.IsNullOrEmpty(_appKey))
            {
                requestBuilder.AppendFormat("&key=" + _appKey);
            }

            if (!String.IsNullOrEmpty(_userIP))
            {
                requestBuilder.AppendFormat("&userip=" + _userIP);
            }

            // Append, unlike AppendFormat, leaves the braces as placeholders for Translate. %7C is
            // the percent-encoded '|', so the pair reads en|fr once formatted.
            requestBuilder.Append("&q={0}&langpair={1}%7C{2}");

            _translationUrlRequestFormat = requestBuilder.ToString();
        }

        /// <summary>
        /// Reads key and referrer from configuration. A section that is present but can't be read
        /// throws ConfigurationErrorsException here.
        /// </summary>
        public GoogleTranslatorService()
        {
            try
            {
                // Get settings from App.config
                GoogleTranslatorServiceSection googleSetting = (GoogleTranslatorServiceSection)
                    ConfigurationManager.GetSection("googleTranslatorServiceSection");

                if (googleSetting != null)
                {
                    // Initialize application key from config file if it is available
                    _appKey = googleSetting.ApplicationKey;

                    // Initialize referrer from config file if it is available
                    _referrer = googleSetting.ReferrerUrl;
                }
                
                // SetIP runs first because it fills _userIP, which the template reads.
                IPAddress ip = SetIP();
                SetTranslationUrlRequestFormat(ip, _referrer, _appKey);
            }
            catch
            {
                // a section that can't be read is an error in the caller's config file: pass it on
                // rather than leave the service without a request template
                throw;
            }
        }

        public GoogleTranslatorService(string referrerUrl)
            : this(null, referrerUrl, null)
        {
        }

        public GoogleTranslatorService(string referrerUrl, string applicationKey)
            : this(null, referrerUrl, applicationKey)
        {
        }

        public GoogleTranslatorService(IPAddress ip, string referrerUrl, string applicationKey)
        {
            // A null referrer falls back to localhost, so every request from these constructors
            // carries a Referer header.
            _referrer = referrerUrl ?? "http://localhost";
            _appKey = applicationKey;

            if (ip == null)
            {
                ip = SetIP();
            }
            else
            {
                // A given address is stored as written, whatever its address family, and SetIP is
                // not consulted.
                _userIP = ip.ToString();
            }

            SetTranslationUrlRequestFormat(ip, _referrer, _appKey);
        }

        public string Translate(string text, CultureInfo fromCulture, CultureInfo toCulture)
        {
            // Culture names go through the same table, so en-US becomes en. A null culture throws
            // here, before the try, so that failure is not logged.
            return Translate(text, fromCulture.Name, toCulture.Name);
        }

        public string Translate(string text, string fromLanguage, string toLanguage)
        {
            try
            {
                // These conversions throw ArgumentException for a code outside the Language table;
                // the catch below logs it and rethrows it.
                Language fromLanguageCode = fromLanguage;
                Language toLanguageCode = toLanguage;
                // Only the text is URL-encoded; the codes come from Language's fixed set. Example:
                // "hi there", en-US to fr gives q=hi+there&langpair=en%7Cfr.
                string url = string.Format(_translationUrlRequestFormat, HttpUtility.UrlEncode(text),
                                           fromLanguageCode.Value, toLanguageCode.Value);

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Referer = _referrer;
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                string responseBody;
                using (response)
                using (var sr = new System.IO.StreamReader(response.GetResponseStream()))
                {
                    responseBody = sr.ReadToEnd();
                }

                JavaScriptSerializer parser = new JavaScriptSerializer();
                // The reply carries its own responseStatus in the JSON body, separate from the
                // HTTP status. A non-OK value here gives a null result rather than an exception.
                TranslationResponse translation = parser.Deserialize<TranslationResponse>(responseBody);

                // if translation created successfully return it
                if (translation.responseStatus == HttpStatusCode.OK)
                {
                    return translation.responseData.translatedText;
                }
            }
            catch (Exception ex)
            {
                // an HTTP error status comes as a WebException that holds the service's response
                (ex as WebException)?.Response?.Close();
                LOG.Error(string.Format("Unable to translate from [{0}] to [{1}]",
                    fromLanguage, toLanguage), ex);

                throw;
                
             }

            // Reached only when the body's status is not OK.
            return null;
        }

        /// <summary>
        /// True only when the culture's Name is in Language's table, so fa gives true and fa-IR
        /// gives false. A null culture also gives false, because the exception it raises is caught.
        /// </summary>
        public bool IsLanguageSupported(CultureInfo culture)
        {
            try
            {
                Language language = culture;
                return !string.IsNullOrEmpty(language.Value);
            }
            catch
            {
                // in case that exception has catched return false
                return false;
            }            
        }

        /// <summary>
        /// A null string matches no case in Language's switch, hits the default and so gives false,
        /// as does any case variant such as en-us.
        /// </summary>
        public bool IsLanguageSupported(string language)
        {
            try
            {
                Language lang = language;
                return !string.IsNullOrEmpty(lang.Value);
            }
            catch
            {
                // in case that exception has catched return false
                return false;
            }
        }  
    }
}
