/*
 * Supplies the cultures the app offers and maps two-letter ISO language codes to the app's
 * three-letter codes. The culture list comes from the constructor argument when it has entries,
 * and otherwise from a built-in six-entry default list.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;


namespace SnagitCommonDotNet.Localization
{
    public class SupportedLanguageProvider : ISupportedLanguageProvider
    {
        private string[] _supportedLanguageCodes;

        //Supported three letter languages. Currently only corresponds to the UVA project:
        //Language Map in registry is <AMV>/Temp/Tsc/v15/UVA/languages/CommandTool/DTOInputLanguages.resx
        public readonly Dictionary<string, string> TwoLetterISOLanguageMapToSnagitThreeLetterCode =
            new Dictionary<string, string>
            {
                { "en", "ENU" },
                { "de", "DEU" },
                { "es", "ESN" },
                { "fr", "FRA" },
                { "ja", "JPN" },
                { "pt", "PTB" }
            };

        public SupportedLanguageProvider(string[] supportedLanguageCodes = null)
        {
            // Null and zero-length arrays both fall back to the defaults.
            _supportedLanguageCodes = supportedLanguageCodes != null && supportedLanguageCodes.Count() > 0
                ? supportedLanguageCodes
                : _defaultSupportedLanguageCodes;
        }

        private static readonly string[] _defaultSupportedLanguageCodes = { "en-US", "de-DE", "es-ES", "fr-FR", "ja-JP", "pt-BR" };

        public IEnumerable<CultureInfo> GetSupportedLanguages()
        {
            // Cultures are created as the result is enumerated, so an unknown code makes
            // CultureInfo.GetCultureInfo throw at that point rather than here.
            return _supportedLanguageCodes.Select(CultureInfo.GetCultureInfo);
        }

        public string GetTwoToThreeLetterCodeMapping(string twoLetterCode)
        {
            // The dictionary uses the default case-sensitive comparer, so "EN" returns an empty
            // string just like an unmapped code.
            return TwoLetterISOLanguageMapToSnagitThreeLetterCode.ContainsKey(twoLetterCode)
                ? TwoLetterISOLanguageMapToSnagitThreeLetterCode[twoLetterCode]
                : string.Empty;
        }
    }
}
