using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace GoogleTranslationApiServices.Tests
{
    /// <summary>
    /// Starts stubs/translate_service.py on the port that App.config's proxy names, with the key
    /// that its googleTranslatorServiceSection holds, and stops it at the end.
    /// </summary>
    public sealed class TranslateServiceFixture : IDisposable
    {
        public const string KEY = "test-key";

        private readonly Process _stub;

        public TranslateServiceFixture()
        {
            // Once Mono's System.Web encodes a text, configuration is read from the test host's own
            // config file, not from this assembly's App.config; so the proxy and the service built
            // from googleTranslatorServiceSection are taken before any test translates.
            _ = WebRequest.DefaultWebProxy;
            ConfiguredService = new GoogleTranslatorService();

            string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "translate_service.py");
            _stub = Process.Start(new ProcessStartInfo("python3", "\"" + script + "\" --port 8765 --key " + KEY)
            {
                UseShellExecute = false
            });

            for (int attempt = 0; ; attempt++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", 8765))
                    {
                        return;
                    }
                }
                catch (SocketException) when (attempt < 50 && !_stub.HasExited)
                {
                    Thread.Sleep(100);
                }
            }
        }

        public ITranslatorService ConfiguredService { get; }

        public void Dispose()
        {
            _stub.Kill();
            _stub.WaitForExit();
        }
    }
}
