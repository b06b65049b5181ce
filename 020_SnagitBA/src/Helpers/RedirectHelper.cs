/*
 * Builds a redirect URL for a given target, appending the current UI culture's three-letter
 * Windows language code in lowercase.
 */
using SnagitBA.Helpers.Ignore;
using System.Globalization;
using NeverTranslateNS;

namespace SnagitBA.Helpers
{
    public static class RedirectHelper
    {
        public static string FormRedirectUri(string target)
        {
            // Lowercasing uses the invariant culture, so for example ENU becomes enu on any
            // locale.
            var lang = CultureInfo.CurrentUICulture.ThreeLetterWindowsLanguageName.ToLower(CultureInfo.InvariantCulture);
            return ("http://www.redirect.example/redirect.asp?target=" + target + "&product=snagit&ver=26.0.1&lang=" + lang + "&os=win").NeverTranslate();
        }
    }
}
