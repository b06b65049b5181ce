using System;
using System.Threading.Tasks;

namespace SnagitCommonDotNet.IdentityIntegration
{
    /// <summary>
    /// Selects how sign-in runs; the order and values are shared across applications, so add new
    /// members only at the end.
    /// </summary>
    public enum SignInType
    {
        //Editor sign-in using passive sign-in at startup
        None,

        //All applications use this so users can sign-in 
        //and continue working while it completes sign-in. 
        //This was formerly known as Asynchronous
        //Active - Does a midstream refresh. For instance, getting a new SLT token or just checking expiration.
        Async,

        //Active - Only Snagit When a user changes their profile, Snag-It will actively sign-in and generate a new access token. 
        //This was formerly known as Async with Window
        //Midstream
        Refresh,

        //Used for welcome window for trial
        //Only used in Snagit 
        //Used by editor after trial expires or during registration
        //Not needed by any other application
        //This was formerly known as Registration;
        Welcome
    }

    /// <summary>
    /// Identifies the identity window to show or hide; None means no window.
    /// </summary>
    public enum WindowEnum
    {
        //No Window
        None,
        //Account window - used to sign in for Snagit, Camtasia and Screencast
        Account,
        //Registration window - Only needed by Snagit
        Registration,//registration window 
        SoftwareKey,//enter software key
        TrialReminder, //During trial warn 7 days before it is over until it is over - Editor
        TrialWelcome, //Displayed only in editor after an install and during trial - Editor
        SignedInWelcome,//can be used by any application - shown for a short period of time
        LeaseExpiration, // show when the lease will expire if not signed in for a time.
        SubscriptionExpired // show when the subscription has expired
    }

    /// <summary>
    /// Owns tokens, sign-in state and the identity windows of one application.
    /// </summary>
    public interface IIdentityService
    {
        /// <summary>
        /// Call Initialize before any other member.
        /// </summary>
        void Initialize();
        bool HasAccount();

        bool IsOffline();

        string GetAccessToken();

        string GetSignInToken();

        string GetRefreshToken();

        /// <summary>
        /// Together with GetTokenCreationTime this gives the expiry time; for example, a token
        /// created at 10:00 with a value of 3600, if that is in seconds, expires at 11:00.
        /// </summary>
        int GetTokenExpiresIn();

        DateTime GetTokenCreationTime();

        /// <summary>
        /// Marks the cached access token as expired so the next check asks for a refresh.
        /// </summary>
        void ExpireAccessToken();

        void CheckAutoUpdateSupport(bool noAutoUpdateSupport);
        Task SignInAsync();

        Task RefreshSignInAsync();
        /// <summary>
        /// When signOutOfBrowser is true, the browser session is signed out as well.
        /// </summary>
        bool SignOut(bool signOutOfBrowser);
        bool SignInNeedsRefresh();
        bool IsSignedIn();

        void ShowWindow(WindowEnum wnd);
        
        void HideWindow(WindowEnum wnd);
        void CloseIdentityWindow();
        void ShowStartupWindow();
        void RefreshIdentityWindow();
        /// <summary>
        /// Returns true when a lease expiry was found and handled.
        /// </summary>
        bool HandleLeaseExpirationIfNeeded();
        Task SendKeyAsync();
        Task KeyPollingAsync();
        Task GetSurveysWantedAsync();
        Task<bool> SendSurveyAsync();
        /// <summary>
        /// Finishes sign-in with the authorization code sent back by the browser.
        /// </summary>
        Task CompleteAuthenticationAsync(string authCode);

        /// <summary>
        /// Load, Save and Delete keep the profile copy on disk in step with the signed-in state.
        /// </summary>
        void LoadUserProfile();//for disk caching
        void SaveUserProfile();//for disk caching
        void DeleteUserProfile();

        void BringIdentityWindowToFront();

        void Purchase();

    }
}
