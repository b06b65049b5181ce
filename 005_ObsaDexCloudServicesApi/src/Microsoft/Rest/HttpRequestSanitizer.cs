/*
 * Masks the values of headers that carry secrets, so that a request kept in an exception or a log
 * shows no credentials.
 */
namespace ObsaDex.CloudServices.Api.Microsoft.Rest
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public static class HttpRequestSanitizer
    {
        private const string _redacted = "*";

        private static readonly string[] _secretHeaders = { "Authorization", "Proxy-Authorization", "Cookie" };

        /// <summary>
        /// Replaces each value of a secret header by a mask.
        /// </summary>
        public static void SanitizerHeaders(IDictionary<string, IEnumerable<string>> headers)
        {
            if (headers == null)
            {
                return;
            }

            foreach (var name in headers.Keys.Where(key => _secretHeaders.Contains(key, StringComparer.OrdinalIgnoreCase)).ToList())
            {
                headers[name] = headers[name].Select(value => _redacted).ToList();
            }
        }
    }
}
