/*
 * Factory for server environments. Dev, Stage and Live return one shared instance each, and
 * Localhost returns a new instance per call. Local keeps a single cached instance that is replaced
 * whenever a different path is requested.
 */
namespace TorroTro
{
    public class ServerEnvironment
    {

        /// <summary>
        /// Not readonly, because Local replaces it.
        /// </summary>
        private static IServerEnvironment _local = new ServerEnvironmentInternals.Local(@"file:///C:\LocalUpdater\updateResponse.xml");
        private const int _defaultLocalhostPort = 44369;
        private static readonly IServerEnvironment _dev = new ServerEnvironmentInternals.Dev();
        private static readonly IServerEnvironment _stage = new ServerEnvironmentInternals.Stage();
        private static readonly IServerEnvironment _live = new ServerEnvironmentInternals.Live();

        public static IServerEnvironment Local(string filePath = "file:///C:/LocalUpdater/updateResponse.xml")
        {
            // Compares the cached URI's string form with the requested path and builds a new Local
            // only on a mismatch. Otherwise the same instance is returned.
            if (_local.GetServerUri().ToString() != filePath) _local = new ServerEnvironmentInternals.Local(filePath);
            return _local;
        }
        
        public static IServerEnvironment Localhost(int port = _defaultLocalhostPort)
        {
            return new ServerEnvironmentInternals.Localhost(port);
        }

        public static IServerEnvironment Dev()
        {
            return _dev;
        }

        public static IServerEnvironment Stage()
        {
            return _stage;
        }

        public static IServerEnvironment Live()
        {
            return _live;
        }
    }
}
