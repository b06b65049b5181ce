/*
 * Builds the HTTPS base URI of the asset store. The server environment is read from the registry
 * config on every call and selects a host from a fixed map.
 */
using System;
using ObsaDex.DependencyInjection;
using SnagitCommonDotNet.Registry;
using SnagitCommonDotNet.ObsaDexServerEnvironment;

namespace SnagitCommonDotNet.Web
{
    public static class AssetStoreUri
    {
        public static Uri GetUri()
        {
            return new UriBuilder(Uri.UriSchemeHttps, _serverHostMapping[ActiveObsaDexServer]).Uri;
        }

        private static ServerEnvironment ActiveObsaDexServer
        {
            get
            {
                var registry = Dependency.DependencyContainer.Resolve<IRegistryConfig>();
                // The stored integer is cast directly to the enum without a range check.
                return (ServerEnvironment) registry.GetValue(IntItem.ServerEnvironment);
            }
        }

        private static readonly System.Collections.Generic.Dictionary<ServerEnvironment, string> _serverHostMapping = new()
        {
            { ServerEnvironment.Dev,    "librarysub1.dev.example"},
            { ServerEnvironment.Live,   "library.example"},
            { ServerEnvironment.Stage,  "librarysub.stage.example"}
        };
    }
}
