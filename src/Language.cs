/*
 * Maps a culture name or a bare language code onto the short code that the request's langpair
 * parameter takes. The constructor does all the work. An exact, case-sensitive switch folds
 * regional names onto one code, and any other input throws ArgumentException, so a constructed
 * instance always holds a nonempty Value. Implicit conversions from string and CultureInfo let
 * GoogleTranslatorService pass either form where a Language is expected. The conversion back to
 * string yields Value.
 */
using System;
using System.Globalization;

namespace GoogleTranslationApiServices
{
    public sealed class Language
    {
        /// <summary>
        /// Assigned only in the constructor and never changed afterwards, so an instance is fixed
        /// once built.
        /// </summary>
        private string _value;

        public Language(string languageCode)
        {
            // Matching is exact and case-sensitive: "en-US" maps but "en-us" throws. A null code
            // matches no case and lands in default.
            switch (languageCode)
            {
                // Each group lists the bare code and then the regional names that fold onto it, so
                // "af-ZA" and "af" both give "af".
                case "af":
                case "af-ZA":
                    _value = "af";
                    break;
                case "sq":
                case "sq-AL":
                    _value = "sq";
                    break;
                // All seventeen labels collapse to "ar", so requests cannot tell "ar-EG" from
                // "ar-SA".
                case "ar":
                case "ar-DZ":
                case "ar-BH":
                case "ar-EG":
                case "ar-IQ":
                case "ar-JO":
                case "ar-KW":
                case "ar-LB":
                case "ar-LY":
                case "ar-MA":
                case "ar-OM":
                case "ar-QA":
                case "ar-SA":
                case "ar-SY":
                case "ar-TN":
                case "ar-AE":
                case "ar-YE":
                    _value = "ar";
                    break;
                case "hy":
                case "hy-AM":
                    _value = "hy";
                    break;
                case "az":
                case "az-AZ":
                // The "Cy-" and "Lt-" forms are matched literally, prefix and case included, and
                // fold into "az" like the plain names.
                case "Cy-az-AZ":
                case "Lt-az-AZ":
                    _value = "az";
                    break;
                case "eu":
                case "eu-ES":
                    _value = "eu";
                    break;
                case "be":
                case "be-BY":
                    _value = "be";
                    break;
                case "bn":
                case "bn-BD":
                    _value = "bn";
                    break;
                // Codes listed with a single label accept only that bare form; any regional name
                // built on them reaches default and throws.
                case "bh":
                    _value = "bh";
                    break;
                case "bg":
                case "bg-BG":
                    _value = "bg";
                    break;
                case "my":
                    _value = "my";
                    break;
                case "ca":
                case "ca-ES":
                    _value = "ca";
                    break;
                case "chr":
                    _value = "chr";
                    break;
                // The plain and regional zh labels all become "zh".
                case "zh":
                case "zh-CN":
                case "zh-HK":
                case "zh-MO":
                case "zh-SG":
                case "zh-TW":
                    _value = "zh";
                    break;
                // "zh-CHS" and "zh-CHT" keep their full text as Value instead of folding into
                // "zh", so they reach the request unchanged.
                case "zh-CHS":
                    _value = "zh-CHS";
                    break;
                case "zh-CHT":
                    _value = "zh-CHT";
                    break;
                case "hr":
                case "hr-HR":
                    _value = "hr";
                    break;
                case "cs":
                case "cs-CZ":
                    _value = "cs";
                    break;
                case "da":
                case "da-DK":
                    _value = "da";
                    break;
                // Three-letter codes such as "div" and "chr" are matched the same exact way as
                // two-letter ones.
                case "div":
                case "div-MV":
                    _value = "div";
                    break;
                case "nl":
                case "nl-BE":
                case "nl-NL":
                    _value = "nl";
                    break;
                // Fourteen labels, "en-CB" among them, all give "en".
                case "en":
                case "en-AU":
                case "en-BZ":
                case "en-CA":
                case "en-CB":
                case "en-IE":
                case "en-JM":
                case "en-NZ":
                case "en-PH":
                case "en-ZA":
                case "en-TT":
                case "en-GB":
                case "en-US":
                case "en-ZW":
                    _value = "en";
                    break;
                case "eo":
                    _value = "eo";
                    break;
                case "et":
                case "et-EE":
                    _value = "et";
                    break;
                case "tl":
                    _value = "tl";
                    break;
                case "fi":
                case "fi-FI":
                    _value = "fi";
                    break;
                // The seven fr labels give "fr" regardless of region.
                case "fr":
                case "fr-BE":
                case "fr-CA":
                case "fr-FR":
                case "fr-LU":
                case "fr-MC":
                case "fr-CH":
                    _value = "fr";
                    break;
                case "gl":
                case "gl-ES":
                    _value = "gl";
                    break;
                case "ka":
                case "ka-GE":
                    _value = "ka";
                    break;
                // The six de labels give "de".
                case "de":
                case "de-AT":
                case "de-DE":
                case "de-LI":
                case "de-LU":
                case "de-CH":
                    _value = "de";
                    break;
                case "el":
                case "el-GR":
                    _value = "el";
                    break;
                case "gn":
                    _value = "gn";
                    break;
                case "gu":
                case "gu-IN":
                    _value = "gu";
                    break;
                case "he":
                case "he-IL":
                    _value = "he";
                    break;
                case "hi":
                case "hi-IN":
                    _value = "hi";
                    break;
                case "hu":
                case "hu-HU":
                    _value = "hu";
                    break;
                case "is":
                case "is-IS":
                    _value = "is";
                    break;
                case "id":
                case "id-ID":
                    _value = "id";
                    break;
                case "iu":
                    _value = "iu";
                    break;
                case "ga":
                    _value = "ga";
                    break;
                case "it":
                case "it-IT":
                case "it-CH":
                    _value = "it";
                    break;
                case "ja":
                case "ja-JP":
                    _value = "ja";
                    break;
                case "kn":
                case "kn-IN":
                    _value = "kn";
                    break;
                case "kk":
                case "kk-KZ":
                    _value = "kk";
                    break;
                case "km":
                    _value = "km";
                    break;
                case "ko":
                case "ko-KR":
                    _value = "ko";
                    break;
                case "ku":
                    _value = "ku";
                    break;
                case "ky":
                case "ky-KZ":
                    _value = "ky";
                    break;
                case "lo":
                    _value = "lo";
                    break;
                case "lv":
                case "lv-LV":
                    _value = "lv";
                    break;
                case "lt":
                case "lt-LT":
                    _value = "lt";
                    break;
                case "mk":
                case "mk-MK":
                    _value = "mk";
                    break;
                case "ms":
                case "ms-BN":
                case "ms-MY":
                    _value = "ms";
                    break;
                case "mt":
                    _value = "mt";
                    break;
                case "mr":
                case "mr-IN":
                    _value = "mr";
                    break;
                case "mn":
                case "mn-MN":
                    _value = "mn";
                    break;
                case "ne":
                    _value = "ne";
                    break;
                // "nn-NO" folds onto "nb" together with "nb" and "nb-NO". A bare "nn" is not
                // listed and throws.
                case "nb":
                case "nb-NO":
                case "nn-NO":
                    _value = "nb";
                    break;
                case "or":
                    _value = "or";
                    break;
                case "ps":
                    _value = "ps";
                    break;
                // Only the bare "fa" is accepted, so a culture named "fa-IR" is reported as
                // unsupported.
                case "fa":
                    _value = "fa";
                    break;
                case "pl":
                case "pl-PL":
                    _value = "pl";
                    break;
                // "pt-BR" and "pt-PT" both become "pt", so the request cannot tell the two
                // regional forms apart.
                case "pt":
                case "pt-BR":
                case "pt-PT":
                    _value = "pt";
                    break;
                case "pa":
                case "pa-IN":
                    _value = "pa";
                    break;
                case "ro":
                case "ro-RO":
                    _value = "ro";
                    break;
                case "ru":
                case "ru-RU":
                    _value = "ru";
                    break;
                case "sa":
                case "sa-IN":
                    _value = "sa";
                    break;
                // Same pattern as az: the prefixed "Cy-" and "Lt-" names and the plain ones all
                // give "sr".
                case "sr":
                case "sr-SP":
                case "Cy-sr-SP":
                case "Lt-sr-SP":
                    _value = "sr";
                    break;
                case "sd":
                    _value = "sd";
                    break;
                case "si":
                    _value = "si";
                    break;
                case "sk":
                case "sk-SK":
                    _value = "sk";
                    break;
                case "sl":
                case "sl-SI":
                    _value = "sl";
                    break;
                // Twenty labels, the bare code and nineteen regional names, all give "es".
                case "es":
                case "es-AR":
                case "es-BO":
                case "es-CL":
                case "es-CO":
                case "es-CR":
                case "es-DO":
                case "es-EC":
                case "es-SV":
                case "es-GT":
                case "es-HN":
                case "es-MX":
                case "es-NI":
                case "es-PA":
                case "es-PY":
                case "es-PE":
                case "es-PR":
                case "es-ES":
                case "es-UY":
                case "es-VE":
                    _value = "es";
                    break;
                case "sw":
                case "sw-KE":
                    _value = "sw";
                    break;
                // The language part decides the result, so "sv-FI" gives "sv", not "fi".
                case "sv":
                case "sv-FI":
                case "sv-SE":
                    _value = "sv";
                    break;
                case "tg":
                    _value = "tg";
                    break;
                case "ta":
                case "ta-IN":
                    _value = "ta";
                    break;
                case "te":
                case "te-IN":
                    _value = "te";
                    break;
                case "th":
                case "th-TH":
                    _value = "th";
                    break;
                case "bo":
                    _value = "bo";
                    break;
                case "tr":
                case "tr-TR":
                    _value = "tr";
                    break;
                case "ug":
                    _value = "ug";
                    break;
                case "uk":
                case "uk-UA":
                    _value = "uk";
                    break;
                case "ur":
                    _value = "ur";
                    break;
                // The plain and prefixed uz names all give "uz".
                case "uz":
                case "uz-UZ":
                case "Cy-uz-UZ":
                case "Lt-uz-UZ":
                    _value = "uz";
                    break;
                case "vi":
                case "vi-VN":
                    _value = "vi";
                    break;
                case "cy":
                    _value = "cy";
                    break;
                case "yi":
                    _value = "yi";
                    break;
                // Reached for unlisted codes, other casings, empty input and null.
                // IsLanguageSupported turns this into false; Translate logs it and rethrows.
                default:
                    throw new ArgumentException("Unsupported culture.");
            }
        }

        /// <summary>
        /// Never null or empty, since every case assigns a nonempty code and default throws.
        /// </summary>
        public string Value
        {
            get { return _value; }
        }

        /// <summary>
        /// Makes an assignment such as Language x = "xx" throw ArgumentException at that point.
        /// </summary>
        public static implicit operator Language(string languageCode)
        {
            return new Language(languageCode);
        }

        /// <summary>
        /// Uses the culture's Name, so "en-GB" gives "en". A null culture throws
        /// NullReferenceException before the switch is reached.
        /// </summary>
        public static implicit operator Language(CultureInfo ci)
        {
            return new Language(ci.Name);
        }

        /// <summary>
        /// A null Language throws NullReferenceException here, because Value is read through the
        /// reference.
        /// </summary>
        public static implicit operator string(Language language)
        {
            return language.Value;
        }
    }
}
