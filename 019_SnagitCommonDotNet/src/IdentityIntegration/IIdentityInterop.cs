/*
 * Declares the calls made into the identity layer. Startup returns a bool and Shutdown pairs with
 * it. The remaining calls start sign-in, authentication, refresh, survey and key polling, open or
 * raise its windows, or read sign-in state and user profile strings such as the access token and
 * display name.
 */
namespace SnagitCommonDotNet.IdentityIntegration
{
    public interface IIdentityInterop
    {
        bool Startup();
        void Shutdown();
        void CompleteAuthentication(string authorizationCode);
        void GetSurveyAsync();
        void SignInAsync();
        void RetrySignIn();
        void RefreshUserProfile();
        void RefreshSignIn();
        void RefreshIdentityWindow();
        void ShowRegistrationWindow();
        void ShowTrialReminderWindow();
        void ShowKeyEntryWindow();
        void ShowStartupWindow();
        void KeyPollingAsync();
        void Purchase();
        bool IsOffline { get; }
        bool IsSignedIn { get; }
        bool SignInActive { get; }
        bool HasAccount { get; }
        string AccessToken { get; }
        string UserDisplayName { get; }
        string UserFullName { get; }
        string UserEmail { get; }
        string UserSOLVOFENId { get; }
        string UserProfilePictureUrl { get; }
        void BringIdentityWindowToFront();
    }
}
