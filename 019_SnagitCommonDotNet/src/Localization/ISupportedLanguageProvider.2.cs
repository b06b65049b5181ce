/*
 * Lists the supported cultures and, through GetTwoToThreeLetterCodeMapping, maps a two-letter code
 * to another code string.
 */
using System.Collections.Generic;
using System.Globalization;

namespace SnagitCommonDotNet.Localization
{
    public interface ISupportedLanguageProvider
    {
        IEnumerable<CultureInfo> GetSupportedLanguages();
        
        string GetTwoToThreeLetterCodeMapping(string twoLetterCode);
    }
}
