using System;

using ObsaDex.Win32.ExtensionMethods;

using ObsaDex.ExtensibilityFramework;
using ObsaDex.ExtensibilityFramework.Plugins;

using SnagitCommonDotNet.IdentityIntegration;
using SnagitCommonDotNet.Licensing;
using SnagitCommonDotNet.Registry;
using SnagitCommonDotNet.ObsaDexServerEnvironment;
using SnagitCommonDotNet.Utilities;

namespace SnagitCommonDotNet.Outputs.Contexts
{
    /// <summary>
    /// The context used to sign in.
    /// </summary>
    public class PluginSignInContext : ISignInContext<OAuthAuthenticationInfo>, IPluginSignInContext, ISignInContextInterop
    {
        /// <summary>
        /// GetSignInUrl picks one of these. Any environment other than Dev or Stage falls back to
        /// the live URL.
        /// </summary>
        private const string Auth0UrlDev = "https://login.dev.example/oauth/token";
        private const string Auth0UrlStage = "https://login.stage.example/oauth/token";
        private const string Auth0UrlLive = "https://login.example/oauth/token";

        /// <summary>
        /// Create an instance.
        /// </summary>
        /// <param name="service">Used to sign in and find out the state of sign in.</param>
        /// <param name="model">The identity model that wrappers the PIP.</param>
        /// <param name="environmentManager">Used to find out to what server the user is signed into.</param>
        /// <param name="licensingController">The licensing controller.</param>
        /// <param name="appUtilsController">The application utilities controller.</param>
        public PluginSignInContext(IIdentityService service, IIdentityModel model, IServerEnvironmentManager environmentManager, ILicensingWrapperController licensingController, IAppUtilsController appUtilsController, IRegistryConfig registry)
        {
            _service = service;
            _model = model;
            _environmentManager = environmentManager;
            _licensingController = licensingController;
            _identityCheck = new IdentityCheck(appUtilsController, registry);
        }

        /// <summary>
        /// The sign in information required by plugins.
        /// </summary>
        /// <returns>The oath sign in information.</returns>
        public OAuthAuthenticationInfo GetAuthenticationInfo()
        {
            // Missing product data or credentials give a null client ID and secret instead of
            // throwing. The token members are passed as delegates, so plugins read the service's
            // values when they call them.
            return new OAuthAuthenticationInfo(
                _model.ProductData?.Credentials?.ClientIdentifier,
                _model.ProductData?.Credentials?.ClientSecretKey,
                GetSignInUrl(),
                _service.GetAccessToken,
                _service.GetSignInToken,
                _service.GetRefreshToken,
                _service.GetTokenExpiresIn,
                _service.GetTokenCreationTime
            );
        }

        /// <summary>
        /// Is the user signed in?
        /// </summary>
        /// <returns>True if signed in, false if not.</returns>
        public bool IsSignedIn()
        {
            return _service.IsSignedIn();
        }

        /// <summary>
        /// Launch the in browser sign in process.
        /// </summary>
        public void LaunchSignIn()
        {

            // Sign-in starts only when trial info exists and IdentityCheck allows it for the
            // registration state. Otherwise the call does nothing and tells the caller nothing.
            SnagitTrialInfo trialInfo = _licensingController.GetTrialInfo();
            if (trialInfo is not null && _identityCheck.IsAllowed(trialInfo.IsRegistered))
            {
                // This is not awaited, so LaunchSignIn returns before sign-in finishes. Completion
                // is reported through OnSignedIn.
                _service.SignInAsync();
            }
        }

        /// <summary>
        /// Fired when the user has signed in.
        /// </summary>
        public event EventHandler<EventArgs> UserSignedIn;

        /// <summary>
        /// Causes the user to be prompted for identity server credentials even if they come in with a current credential.
        /// This is done by first calling "sign out" to clear the saved credentials first, and then calling "sign in."
        /// </summary>
        public void ForceReauthorization()
        {
            // Sign-out must come first so the saved credentials are cleared and the following
            // sign-in prompts the user.
            _service.SignOut(false);
            _service.SignInAsync();
        }

        /// <summary>
        /// Informs the Identity system when a successful sign-in has completed.
        /// </summary>
        public void OnSignedIn()
        {
            // Plugins subscribed to UserSignedIn are notified with empty event args.
            UserSignedIn.SafeRaise(this, EventArgs.Empty);
        }

        /// <summary>
        /// Based on the environment, use an URL to get a connection to auth0.
        /// </summary>
        /// <returns>The sign on URL.</returns>
        private string GetSignInUrl()
        {
            switch (_environmentManager.GetServerEnvironment())
            {
                case ServerEnvironment.Dev:
                    return Auth0UrlDev;
                case ServerEnvironment.Stage:
                    return Auth0UrlStage;
                default:
                    return Auth0UrlLive;
            }
        }

        private readonly IIdentityService _service;
        private readonly IIdentityModel _model;
        private readonly IServerEnvironmentManager _environmentManager;
        private readonly ILicensingWrapperController _licensingController;
        private readonly IdentityCheck _identityCheck;
    }
}
