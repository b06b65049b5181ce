namespace ObsaDex.CloudServices.Api.SystemExtensions
{
    using System;

    public static class UriExtensions
    {
        /// <summary>
        /// Appends name=value (both escaped) to the query of the uri.
        /// </summary>
        public static Uri AddQueryString(this Uri uri, string name, string value)
        {
            var builder = new UriBuilder(uri);
            var pair = Uri.EscapeDataString(name) + "=" + Uri.EscapeDataString(value ?? string.Empty);
            builder.Query = string.IsNullOrEmpty(builder.Query) ? pair : builder.Query.Substring(1) + "&" + pair;
            return builder.Uri;
        }
    }
}
