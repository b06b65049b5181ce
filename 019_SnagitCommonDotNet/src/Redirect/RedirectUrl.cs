/*
 * Builds https links to a fixed redirect page on a host chosen by server environment, carrying the
 * target plus product, version, language and platform as query parameters. Host and language are
 * fixed in the constructor, so later culture or environment changes don't affect an existing
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Web;
using SnagitCommonDotNet.ObsaDexServerEnvironment;

namespace SnagitCommonDotNet.Redirect
{
    public class RedirectUrl : IRedirectUrl
    {
        private const string DevServerHostName = "dev.vendor.example";
        private const string StageServerHostName = "stage.vendor.example";
        private const string LiveServerHostName = "www.vendor.example";
        private readonly string _serverHost;
        private readonly string _languageCode;

        public RedirectUrl(Localization.ISupportedLanguageProvider languageProvider, IServerEnvironmentManager serverEnvironmentManager)
        {
            // Taken from the UI culture of the constructing thread, mapped by the provider from a
            // two-letter code to a longer one.
            _languageCode = languageProvider.GetTwoToThreeLetterCodeMapping(Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName);

            var hostMapping = new Dictionary<ServerEnvironment, string>()
            {
                {ServerEnvironment.Dev, DevServerHostName},
                {ServerEnvironment.Stage, StageServerHostName},
                {ServerEnvironment.Live, LiveServerHostName},

            };

            var serverEnvironment = serverEnvironmentManager.GetServerEnvironment();
            // An environment with no host entry falls back to Live.
            var environmentKey = hostMapping.ContainsKey(serverEnvironment) ? serverEnvironment : ServerEnvironment.Live;
            _serverHost = hostMapping[environmentKey];
        }

        public Uri FromTarget(string target)
        {
            // Null or blank targets yield null rather than a link.
            if (string.IsNullOrWhiteSpace(target))
            {
                return null;
            }
            var uriBuilder = new UriBuilder
            {
                Scheme = "https"
            };

            uriBuilder.Host = string.IsNullOrWhiteSpace(_serverHost) ? LiveServerHostName : _serverHost;
            uriBuilder.Path = "redirect.asp";

            // Parsing the empty query gives an empty collection whose ToString URL-encodes the
            // values, so a target holding spaces or ampersands stays a single parameter.
            var query = HttpUtility.ParseQueryString(uriBuilder.Query);
            query["target"] = target;
            query["product"] = "Snagit";
            query["ver"] = "26.0.1";
            // A blank language code falls back to "enu".
            query["lang"] = string.IsNullOrWhiteSpace(_languageCode) ? "enu" : _languageCode;
            query["os"] = "win";
            uriBuilder.Query = query.ToString();

            return uriBuilder.Uri;
        }

        public Uri AppendParameter(Uri sourceUri, string parameter, string value)
        {
            // Blank names or values return the input unchanged; otherwise an existing parameter of
            // that name is overwritten rather than duplicated.
            if (string.IsNullOrWhiteSpace(parameter) || string.IsNullOrWhiteSpace(value))
            {
                return sourceUri;
            }

            var uriBuilder = new UriBuilder(sourceUri);
            var query = HttpUtility.ParseQueryString(uriBuilder.Query);

            query[parameter] = value;
            uriBuilder.Query = query.ToString();

            return uriBuilder.Uri;
        }
    }
}
