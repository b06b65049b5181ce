/*
 * Stage environment that returns the shared Stage URI from RestServerUri.
 */
using System;

namespace TorroTro.ServerEnvironmentInternals
{
    class Stage : IServerEnvironment
    {
        Uri IServerEnvironment.GetServerUri()
        {
            return RestServerUri.Stage;
        }
    }
}
