/*
 * Builds a help redirect URL by filling five query values into a fixed template under the support
 * site's base address.
 */
using System;
using System.Collections.Specialized;

namespace SupportTool.Helpers
{
    public class RedirectHelper
    {
        public static string HelpRedirect(string target, string version, string product, string language, string os)
        {
            // UriTemplate escapes each bound value, so spaces or ampersands in a product name or
            // version cannot break the query string.
            var template = new UriTemplate("redirect.asp?target={target}&product={product}&lang={language}&ver={version}&os={os}");
            var parameters = new NameValueCollection
            {
                { "target", target },
                { "version", version },
                { "product", product },
                { "language", language },
                { "os", os },
            };

            var result = template.BindByName(new Uri("https://www.support-vendor.example/"), parameters);
            return result.ToString();
        }
    }
}
