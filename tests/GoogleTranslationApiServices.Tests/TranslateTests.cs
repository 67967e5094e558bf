/*
 * Runs translations against the stub service that TranslateServiceFixture starts on localhost,
 * whose replies put the target code in brackets before the text, and checks how the service
 * handles keys from configuration, a malformed config section, refused text and unsupported codes.
 */
using System;
using System.Configuration;
using System.Globalization;
using System.IO;
using log4net.Appender;
using log4net.Config;
using Xunit;

namespace GoogleTranslationApiServices.Tests
{
    public class TranslateTests : IClassFixture<TranslateServiceFixture>
    {
        private readonly ITranslatorService _service =
            new GoogleTranslatorService("http://localhost", TranslateServiceFixture.KEY);
        private readonly TranslateServiceFixture _fixture;

        public TranslateTests(TranslateServiceFixture fixture)
        {
            _fixture = fixture;
        }

        [Fact]
        public void TranslatesByCode()
        {
            Assert.Equal("[fr] Hello world", _service.Translate("Hello world", "en-GB", "fr"));
        }

        [Fact]
        public void TranslatesByCulture()
        {
            Assert.Equal("[de] Bonjour", _service.Translate("Bonjour", new CultureInfo("fr-CA"), new CultureInfo("de-DE")));
        }

        [Fact]
        public void TakesKeyFromConfig()
        {
            Assert.Equal("[fr] Hello world", _fixture.ConfiguredService.Translate("Hello world", "en", "fr"));
            // A service given only the address, without the key, gets null for the same request.
            Assert.Null(new GoogleTranslatorService("http://localhost").Translate("Hello world", "en", "fr"));
        }

        [Fact]
        public void UnreadableConfigSectionThrows()
        {
            string config = Path.GetTempFileName();
            // Changing the attribute's case makes the section unreadable, because configuration
            // attribute names are case-sensitive.
            File.WriteAllText(config, File.ReadAllText(typeof(TranslateTests).Assembly.Location + ".config")
                .Replace("applicationKey=", "applicationkey="));
            AppDomain domain = AppDomain.CreateDomain("config", null, new AppDomainSetup
            {
                ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                ConfigurationFile = config
            });
            try
            {
                // The service is built inside a separate domain so it reads the altered config
                // file rather than the one this test host has loaded.
                Assert.Throws<ConfigurationErrorsException>(() => domain.DoCallBack(() => new GoogleTranslatorService()));
            }
            finally
            {
                // Runs even when the assertion fails, so the domain and the temporary file are not
                // left behind.
                AppDomain.Unload(domain);
                File.Delete(config);
            }
        }

        [Fact]
        public void RefusedTextGivesNull()
        {
            Assert.Null(_service.Translate("", "en", "fr"));
        }

        [Fact]
        public void UnsupportedCodeIsLoggedAndThrown()
        {
            MemoryAppender appender = new MemoryAppender();
            // Sends log4net events to memory so the message logged before the exception can be
            // read back.
            BasicConfigurator.Configure(appender);

            Assert.Throws<ArgumentException>(() => _service.Translate("Hello", "xx", "fr"));
            Assert.Equal("Unable to translate from [xx] to [fr]", appender.GetEvents()[0].RenderedMessage);
        }
    }
}
