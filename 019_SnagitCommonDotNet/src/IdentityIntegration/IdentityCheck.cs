using SnagitCommonDotNet.Registry;
using SnagitCommonDotNet.Utilities;


namespace SnagitCommonDotNet.IdentityIntegration
{
    /// <summary>
    /// A class to determine whether the Identity Library should be allowed to launch or continue to run.
    /// </summary>
    public class IdentityCheck
    {
        private readonly IAppUtilsController _appUtilsController;
        private readonly IRegistryConfig _registryConfig;

        /// <summary>
        /// Creates an instance of the Identity Check.
        /// </summary>
        public IdentityCheck(IAppUtilsController appController, IRegistryConfig registryConfig)
        {
            _appUtilsController = appController;
            _registryConfig = registryConfig;
        }

        /// <summary>
        /// Determines whether the Identity Library is allowed to launch or continue to run.
        /// </summary>
        /// <param name="isRegistered">Whether we are running from an installer or not.</param>
        /// <returns>A boolean indicating whether identity should continue.</returns>

        public bool IsAllowed(bool isRegistered)
        {
            // An unregistered run is treated as a free-to-paid upgrade and always allows Identity,
            // whatever the registry says.
            var IsUserUpgradeFromFreeToPaid = !isRegistered;

            // A missing registry config or an unset value counts as false.
            return (_registryConfig?.GetValue(BoolItem.AllowIdentity) ?? false) || IsUserUpgradeFromFreeToPaid;
        }
    }
}
