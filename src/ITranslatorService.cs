/*
 * Translation and language-support contract with culture and string-code overloads, implemented by
 * GoogleTranslatorService.
 */
using System.Globalization;

namespace GoogleTranslationApiServices
{
    public interface ITranslatorService
    {
        string Translate(string text, CultureInfo fromCulture, CultureInfo toCulture);

        string Translate(string text, string fromLanguage, string toLanguage);

        bool IsLanguageSupported(CultureInfo culture);

        bool IsLanguageSupported(string language);
    }
}
