/*
 * Configuration section with two required attributes, applicationKey and referrerUrl. The
 * parameterless GoogleTranslatorService constructor reads it under the name
 * googleTranslatorServiceSection.
 */
using System.Configuration;

namespace GoogleTranslationApiServices
{
    public class GoogleTranslatorServiceSection : ConfigurationSection
    {
        [ConfigurationProperty("applicationKey", IsRequired = true)]
        public string ApplicationKey
        {
            get { return (string)this["applicationKey"]; }
            set { this["applicationKey"] = value; }
        }

        [ConfigurationProperty("referrerUrl", IsRequired = true)]
        public string ReferrerUrl
        {
            get { return (string)this["referrerUrl"]; }
            set { this["referrerUrl"] = value; }
        }
    }
}
