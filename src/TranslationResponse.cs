/*
 * Deserialization target for the translate reply: the inherited status fields plus a payload
 * holding the translated text.
 */
namespace GoogleTranslationApiServices
{
    public class TranslationData
    {
        public string translatedText;
        public string detectedSourceLanguage;
    }

    public sealed class TranslationResponse : GoogleTranslatorApiReponse
    {
        public TranslationData responseData;
    }
}
