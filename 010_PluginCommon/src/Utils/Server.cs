/*
 * Maps configuration strings to server environments and environments to host names. FromString
 * looks the string up in EnvironmentConfiguration and falls back to Unknown. HostnameForServer, an
 * extension on Environment, then turns the result into a host name.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;

namespace PluginCommon.Utils
{
    public static class Server
    {
        public enum Environment
        {
            [SuppressMessage("ReSharper", "InconsistentNaming")]
            Development,
            [SuppressMessage("ReSharper", "InconsistentNaming")]
            Live,
            [SuppressMessage("ReSharper", "InconsistentNaming")]
            Local,
            [SuppressMessage("ReSharper", "InconsistentNaming")]
            Stage,
            Unknown
        }

        internal static string HostnameForServer(this Environment environment)
        {
            // Any value without a case, including Unknown, falls to default and gives an empty
            // string.
            switch (environment)
            {
                case Environment.Development:
                    return "www.dev-server.example";
                case Environment.Live:
                    return "www.live-server.example";
                case Environment.Local:
                    return "localhost:446";
                case Environment.Stage:
                    return "stage-server.example";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Keys use the default case-sensitive comparer, so "Dev" does not match and resolves to
        /// Unknown.
        /// </summary>
        public static readonly Dictionary<string, Environment> EnvironmentConfiguration =
            new Dictionary<string, Environment>()
            {
                {"dev", Environment.Development},
                {"live", Environment.Live},
                {"local", Environment.Local},
                {"stage", Environment.Stage}
            };

        public static Environment FromString(string environment)
        {
            // A null argument throws ArgumentNullException from TryGetValue instead of returning
            // Unknown.
            if (!EnvironmentConfiguration.TryGetValue(environment, out var serverType))
            {
                serverType = Environment.Unknown;
            }

            return serverType;
        }
    }
}
