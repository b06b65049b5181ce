/*
 * Live environment that returns the shared Live URI from RestServerUri.
 */
using System;

namespace TorroTro.ServerEnvironmentInternals
{
    class Live : IServerEnvironment
    {
        Uri IServerEnvironment.GetServerUri()
        {
            return RestServerUri.Live;
        }
    }
}
