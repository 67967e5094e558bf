using System;
using GoogleTranslationApiServices;
using log4net.Config;

namespace Example
{
    /// <summary>
    /// Translates its first argument from the code in the second to the code in the third, with
    /// the key and referrer of App.config: Example.exe TEXT FROM TO
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            BasicConfigurator.Configure();

            ITranslatorService translator = new GoogleTranslatorService();
            string translation = translator.Translate(args[0], args[1], args[2]);
            Console.WriteLine(translation ?? "The service gave no translation.");
        }
    }
}
