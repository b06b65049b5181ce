/*
 * Dev environment that returns the shared Dev URI from RestServerUri.
 */
using System;

namespace TorroTro.ServerEnvironmentInternals
{
    class Dev : IServerEnvironment
    {
        Uri IServerEnvironment.GetServerUri()
        {
            return RestServerUri.Dev;
        }
    }
}
