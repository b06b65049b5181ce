/*
 * Environment that targets a fixed local host name over https on a chosen port.
 */
using System;

namespace TorroTro.ServerEnvironmentInternals
{
    class Localhost : IServerEnvironment
    {
        private readonly Uri _serverUri;

        internal Localhost(int port)
        {
            // Accepts 1 to 65535. 0, negative numbers and 65536 all throw.
            if (port is <= 0 or > 65535)
            {
                throw new ArgumentOutOfRangeException(nameof(port), "Port must be between 1 and 65535.");
            }

            var uriBuilder = new UriBuilder
            {
                Scheme = "https",
                Host = "updater.localhost.example",
                Port = port
            };

            _serverUri = uriBuilder.Uri;
        }

        Uri IServerEnvironment.GetServerUri()
        {
            return _serverUri;
        }
    }
}
