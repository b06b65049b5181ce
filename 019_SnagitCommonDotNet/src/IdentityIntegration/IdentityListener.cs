using System.Linq;
using Identity.Product.UI.Interfaces;

using Dependency = ObsaDex.DependencyInjection.Dependency;

namespace SnagitCommonDotNet.IdentityIntegration
{
    /// <summary>
    /// Hears the account controller's sign-in events, keeps the identity model's sign-in state,
    /// and passes each event on to the native host.
    /// </summary>
    public class IdentityListener : IAccountListener
    {
        private readonly IIdentityController _identityController;
        private readonly IIdentityModel _model;

        public IdentityListener(IIdentityController identityController, IIdentityModel model)
        {
            _identityController = identityController;
            _model = model;
        }

        public void OnStartedSignIn()
        {
            _model.SignInRefused = false;
        }

        public void OnSignInRefused()
        {
            _model.SignInRefused = true;
            _model.ActiveSignInType = SignInType.None;
            _identityController?.OnSignInRefused();
        }

        /// <summary>
        /// The granted scopes no longer match the product's; signing in again grants the new ones.
        /// The service is looked up here because it is built with this listener.
        /// </summary>
        public void OnScopeMismatch(bool scopeAddedNeeded, bool scopeRemovedNeeded)
        {
            Dependency.DependencyContainer?.Resolve<IIdentityService>()?.SignInAsync();
        }

        public void OnSurveysReceived()
        {
            var responses = _model.UserData?.Survey?.SurveyResponses;
            string answerText = responses == null ? string.Empty : string.Join(";", responses.Select(response => response.AnswerText));
            _identityController?.OnSurveysReceived(answerText);
        }

        public void OnSignedIn()
        {
            bool refresh = _model.ActiveSignInType == SignInType.Refresh;
            _model.ActiveSignInType = SignInType.None;
            _identityController?.OnSignedIn(_model.UserData?.User?.DisplayName, _model.UserData?.User?.ProfilePictureUrl, refresh);
        }

        public void OnSignInCanceled()
        {
            _model.ActiveSignInType = SignInType.None;
            _identityController?.OnSignInCanceled();
        }

        public void OnSignInError(string message)
        {
            _model.ActiveSignInType = SignInType.None;
            _identityController?.OnSignInError(message);
        }

        /// <summary>
        /// The host may keep the editor signed in, for example while a share is running.
        /// </summary>
        public bool CanSignOut()
        {
            return Dependency.DependencyContainer?.Resolve<IIdentitySignOutHandler>()?.CanEditorSignout() ?? true;
        }

        public void OnForcedSignedOut(string email)
        {
            _identityController?.OnSignedOut();
        }

        public void OnSignedOut()
        {
            _identityController?.OnSignedOut();
        }

        public void OnSignInAuthenticated()
        {
            _identityController?.OnSignInAuthenticated();
        }

        public void OnStartedTrial()
        {
            _identityController?.OnTrialStarted();
        }
    }
}
