/*
 * Chooses a culture from the supported-language list by trying three sources in turn. First it
 * tries the explicitly selected three-letter code. Next it tries the app's current UI culture,
 * mapped from its two-letter code to a three-letter code. Otherwise it falls back to en-US.
 * ResolveFromThreeLetterWindowsLanguageName handles the first step and is also public.
 */
using System;
using System.Globalization;
using System.Linq;
using SnagitCommonDotNet.Localization;

namespace SnagitBA.Localization
{
    public class DefaultLanguageProvider : IDefaultLanguageProvider
    {
        /// <summary>
        /// The shared fallback whenever no supported match can be found.
        /// </summary>
        static readonly CultureInfo _defaultCulture = CultureInfo.GetCultureInfo("en-US");

        readonly ISupportedLanguageProvider _supportedLanguageProvider;

        public DefaultLanguageProvider(ISupportedLanguageProvider supportedLanguageProvider)
        {
            _supportedLanguageProvider = supportedLanguageProvider;
        }

        public CultureInfo GetDefaultSupportedLocalCulture(string selectedThreeLetterLanguage, ICultureRetriever cultureRetriever)
        {
            // Without a provider there is no list to search, so the default is returned at once.
            if (_supportedLanguageProvider == null)
            {
                return _defaultCulture;
            }
            var supportedLanguages = _supportedLanguageProvider.GetSupportedLanguages();

            // The catch turns any failure of the first step into a fall-through to the UI-culture
            // path. This includes the ArgumentException for a null or empty selection, and First
            // throwing when Equals matches no entry.
            try
            {
                CultureInfo selectedCulture = ResolveFromThreeLetterWindowsLanguageName(selectedThreeLetterLanguage);
                if (selectedCulture != null && supportedLanguages.Any(x => x.Name == selectedCulture.Name))                        
                {
                        return supportedLanguages.First(x => x.Equals(selectedCulture));
                }
            }
            catch
            {
            }

            // If we don't have culture retriever we simply return the default culture since we can't retriever current UI culture and don't know preferred language
            if (cultureRetriever == null)
            {
                return _defaultCulture;
            }

            var cultureInfo = cultureRetriever.GetCurrentAppUICulture();

            var threeLetterCode = _supportedLanguageProvider.GetTwoToThreeLetterCodeMapping(cultureInfo.TwoLetterISOLanguageName);

            // Equals here is ordinal and case-sensitive. No match, or a null code, gives en-US.
            return supportedLanguages.FirstOrDefault(sl => sl.ThreeLetterWindowsLanguageName.Equals(threeLetterCode)) ?? _defaultCulture;
        }

        public CultureInfo ResolveFromThreeLetterWindowsLanguageName(string threeLetterWindowsLanguageName)
        {
            if (String.IsNullOrEmpty(threeLetterWindowsLanguageName))
            {
                throw new ArgumentException("threeLetterWindowsLanguageName should not be null or empty");
            }

            // Uppercasing lets "enu" match a stored "ENU", because the Equals below is
            // case-sensitive.
            threeLetterWindowsLanguageName = threeLetterWindowsLanguageName.ToUpper();

            // Returns null when no supported language has that code. This method needs a non-null
            // provider.
            return _supportedLanguageProvider.GetSupportedLanguages().FirstOrDefault(sl => sl.ThreeLetterWindowsLanguageName.Equals(threeLetterWindowsLanguageName));
        }
    }
}
