/*
 * Base URIs shared by the Dev, Stage and Live environment classes, which read these fields on
 * every call.
 */
using System;

namespace TorroTro.ServerEnvironmentInternals
{
    static class RestServerUri
    {
        public static Uri Dev = new Uri("https://updater-dev.example");
        public static Uri Stage = new Uri("https://updater-stage.example");
        public static Uri Live = new Uri("https://updater.example");
    }
}
