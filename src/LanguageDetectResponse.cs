namespace GoogleTranslationApiServices
{
    /// <summary>
    /// Payload of a detect reply; all three fields are kept as strings, the raw form from the
    /// serializer.
    /// </summary>
    public class LanguageDetectionData
    {
        public string language;
        public string isReliable;
        public string confidence;
    }

    /// <summary>
    /// Detect reply shape; GoogleTranslatorService never requests detection, so nothing fills it.
    /// </summary>
    public sealed class LanguageDetectResponse : GoogleTranslatorApiReponse
    {
        public LanguageDetectionData responseData;
    }
}
