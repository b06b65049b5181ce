using SnagitCommonDotNet.Registry;

namespace SnagitCommonDotNet.ObsaDexServerEnvironment
{
    /// <summary>
    /// Reads/Writes the ObsaDexServerEnvironment value environment
    /// </summary>
    public class ServerEnvironmentManager : IServerEnvironmentManager
    {
        private IRegistryConfig _regsitryConfig;
       
        public ServerEnvironmentManager(IRegistryConfig registryConfig)
        {
           _regsitryConfig = registryConfig;
        }


        /// <summary>
        /// Find if the server environment is configured in registry.
        /// </summary>
        /// <returns>server environment if configured in registry</returns>
        public ServerEnvironment GetServerEnvironment()
        {
            // Unchecked cast: a registry int with no matching enum member is returned as is.
            return (ServerEnvironment)_regsitryConfig.GetValue(IntItem.ServerEnvironment);
        }

        /// <summary>
        /// Write the server environment to the registry in the ObsaDexServerEnvironment key.
        /// </summary>
        /// <param name="serverEnvironment"></param>
        public void SetServerEnvironment(ServerEnvironment serverEnvironment)
        {
            _regsitryConfig.SetValue(IntItem.ServerEnvironment, (int)(serverEnvironment));
            // Also sets the debug flag so the new environment applies without restarting the
            // editor.
            _regsitryConfig.SetValue(BoolItem.ServerEnvironmentDebug, true);      // Enable debug environment so manual restart of SnagitEditor.exe is not required (Internal Only)
        }
    }
}
