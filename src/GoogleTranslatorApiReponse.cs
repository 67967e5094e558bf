/*
 * Shared status fields that every deserialized reply type inherits.
 */
using System.Net;

namespace GoogleTranslationApiServices
{
    public abstract class GoogleTranslatorApiReponse
    {
        public string responseDetails;
        public HttpStatusCode responseStatus;
    }
}
