/*
 * Declares the callbacks that report identity events: initialization, trial welcome and trial
 * start, and each sign-in outcome (signed in, authenticated, canceled, refused, error). Sign-out
 * and survey answers are also reported. UnlockWithKey and UnlockWithAccount return an
 * ActivationErrorCode from the licensing enum.
 */
using Identity.Product.Services.Model;
using SnagitCommonDotNet.Licensing;

namespace SnagitCommonDotNet.IdentityIntegration
{
    public interface IIdentityController
    {
        void OnInitialized();
        bool IsInitialized { get; }

        void OnTrialWelcomeShown();
        void OnTrialStarted();
        void NotifySignInRefresh(string userDisplayName, string userAvatarUrl);
        void RefuseTrialSurveyCompletion();
        void OnSignedIn(string userDisplayName, string userAvatarUrl, bool refresh);
        void OnSignedOut();
        void OnSignInAuthenticated();
        void OnSignInCanceled();
        void OnSignInError(string message);
        void OnSignInRefused();
        void OnSurveysReceived(string answerText);
        ActivationErrorCode UnlockWithKey(string key, bool fromServer);
        ActivationErrorCode UnlockWithAccount(string obsadexId, string accessToken, bool isOnStartup);
    }
}
