/*
 * Checks the language rules of the translator service without reaching any server: which codes and
 * cultures it accepts, how Language turns a culture code into the code sent to the service, and
 * that an unlisted code is refused.
 */
using System;
using System.Globalization;
using Xunit;

namespace GoogleTranslationApiServices.Tests
{
    public class LanguageTests
    {
        /// <summary>
        /// No key is given, as these tests never call Translate.
        /// </summary>
        private readonly ITranslatorService _service = new GoogleTranslatorService("http://localhost", null);

        [Theory]
        [InlineData("en-GB", true)]
        [InlineData("EN-us", false)]
        public void IsLanguageSupportedByCode(string code, bool expected)
        {
            Assert.Equal(expected, _service.IsLanguageSupported(code));
        }

        [Theory]
        [InlineData("fr-CA", true)]
        [InlineData("en-IN", false)]
        [InlineData(null, false)]
        public void IsLanguageSupportedByCulture(string name, bool expected)
        {
            // A null name stands for a null culture, which is reported as unsupported rather than
            // thrown.
            CultureInfo culture = name == null ? null : new CultureInfo(name);
            Assert.Equal(expected, _service.IsLanguageSupported(culture));
        }

        [Theory]
        [InlineData("pt-BR", "pt")]
        [InlineData("nn-NO", "nb")]
        [InlineData("zh-CHS", "zh-CHS")]
        [InlineData("Cy-sr-SP", "sr")]
        public void MapsToServiceCode(string code, string expected)
        {
            Language language = code;
            Assert.Equal(expected, (string)language);
        }

        [Fact]
        public void RejectsUnlistedCode()
        {
            ArgumentException ex = Assert.Throws<ArgumentException>(() => new Language("en-IN"));
            Assert.Equal("Unsupported culture.", ex.Message);
        }
    }
}
