/*
 * Picks a UI culture from the supported list in three steps. It first takes the one whose
 * three-letter Windows name matches the selected code. Failing that, it takes the one matching the
 * current app UI culture through the provider's two-to-three letter mapping. Otherwise it returns
 * en-US. Any exception in the first lookup, including one for a null or empty code, is swallowed
 * so the second lookup still runs.
 */
using SnagitCommonDotNet.Localization;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace SnagitBA.Localization
{
    /// <summary>
    /// Provides a default supported language based on 
    ///     language provided by the OS.
    /// </summary>
    public class DefaultLanguageProvider : IDefaultLanguageProvider
    {
        private readonly ISupportedLanguageProvider _supportedLanguageProvider;
        private static readonly CultureInfo _defaultCulture = CultureInfo.GetCultureInfo("en-US");

        public DefaultLanguageProvider(ISupportedLanguageProvider supportedLanguageProvider)
        {
            _supportedLanguageProvider = supportedLanguageProvider;
        }

        /// <summary>
        /// Get default supported language
        /// </summary>
        public CultureInfo GetDefaultSupportedLocalCulture(string selectedThreeLetterLanguage, ICultureRetriever cultureRetriever)
        {
            // A missing provider short-circuits to en-US before any lookup is tried.
            if (_supportedLanguageProvider == null) { return _defaultCulture; }
            IEnumerable<CultureInfo> supportedLanguages = _supportedLanguageProvider.GetSupportedLanguages();
            try
            {
                // Throws ArgumentException on a null or empty code, which the empty catch turns
                // into a fall-through to the UI-culture lookup.
                CultureInfo selectedCulture = ResolveFromThreeLetterWindowsLanguageName(selectedThreeLetterLanguage);

                // The match is confirmed by culture Name before the supported instance is
                // returned.
                if (
                    selectedCulture != null &&
                    supportedLanguages.Any(x => x.Name == selectedCulture.Name)
                )
                {
                    return supportedLanguages.First(x => x.Equals(selectedCulture));
                }
            }
            catch { }
            // Without a retriever there is no UI-culture fallback, so en-US is returned.
            if (cultureRetriever == null) { return _defaultCulture; }
            CultureInfo currentCulture = cultureRetriever.GetCurrentAppUICulture();
            // The current culture's two-letter name is mapped by the provider, and the result is
            // compared with each supported ThreeLetterWindowsLanguageName using case-sensitive
            // Equals.
            string threeLetterCode = _supportedLanguageProvider.GetTwoToThreeLetterCodeMapping(currentCulture.TwoLetterISOLanguageName);

            var result = supportedLanguages.FirstOrDefault(sl => sl.ThreeLetterWindowsLanguageName.Equals(threeLetterCode)) ??
                _defaultCulture;
            return result;
        }

        /// <summary>
        /// Resolves the supported language matching the given three letter Windows language name.
        /// </summary>
        /// <param name="threeLetterWindowsLanguageName">Three letter code for picked windows language.</param>
        /// <returns>Supported Language that matches the code, or null.</returns>
        public CultureInfo ResolveFromThreeLetterWindowsLanguageName(string threeLetterWindowsLanguageName)
        {
            if (string.IsNullOrEmpty(threeLetterWindowsLanguageName)) { throw new ArgumentException("threeLetterWindowsLanguageName should not be null or empty"); }
            // Windows three-letter names are upper case, so "enu" becomes "ENU" and matches en-US.
            threeLetterWindowsLanguageName = threeLetterWindowsLanguageName.ToUpper();
            // Returns null when no supported language matches.
            var result = _supportedLanguageProvider.GetSupportedLanguages().FirstOrDefault(sl => sl.ThreeLetterWindowsLanguageName.Equals(threeLetterWindowsLanguageName));
            return result;
        }
    }
}
