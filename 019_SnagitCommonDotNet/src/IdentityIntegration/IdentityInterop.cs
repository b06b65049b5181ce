/*
 * Adapts the native host's calls to the three identity objects given at construction. Startup
 * returns whatever the startup object's Run decides. Shutdown saves the user profile and then
 * closes the identity window. Every other method and property hands off to the service or the
 * model with no logic of its own. The profile properties read the model's current user data
 * through null-conditional chains, so each yields null (the full name an empty string) until the
 * model holds a user.
 */
namespace SnagitCommonDotNet.IdentityIntegration
{
    /// <summary>
    /// What the native host calls for sign-in and the licence windows: start-up runs the licence
    /// decision of <see cref="IIdentityStartup"/>, the rest passes to the identity service and
    /// model.
    /// </summary>
    public class IdentityInterop : IIdentityInterop
    {
        private readonly IIdentityStartup _startup;
        private readonly IIdentityService _service;
        private readonly IIdentityModel _model;

        public IdentityInterop(IIdentityStartup startup, IIdentityService service, IIdentityModel model)
        {
            _startup = startup;
            _service = service;
            _model = model;
        }

        public bool Startup() => _startup.Run();

        public void Shutdown()
        {
            _service.SaveUserProfile();
            _service.CloseIdentityWindow();
        }

        /// <summary>
        /// Each of these lines makes one service or model call and waits for nothing itself;
        /// RetrySignIn starts the very same sign-in as SignInAsync.
        /// </summary>
        public void CompleteAuthentication(string authorizationCode) => _service.CompleteAuthenticationAsync(authorizationCode);
        public void GetSurveyAsync() => _service.GetSurveysWantedAsync();
        public void SignInAsync() => _service.SignInAsync();
        public void RetrySignIn() => _service.SignInAsync();
        public void RefreshUserProfile() => _model.RefreshUserData();
        public void RefreshSignIn() => _service.RefreshSignInAsync();
        public void RefreshIdentityWindow() => _service.RefreshIdentityWindow();
        /// <summary>
        /// The three window methods differ only in the WindowEnum value they pass to the same
        /// ShowWindow call.
        /// </summary>
        public void ShowRegistrationWindow() => _service.ShowWindow(WindowEnum.Registration);
        public void ShowTrialReminderWindow() => _service.ShowWindow(WindowEnum.TrialReminder);
        public void ShowKeyEntryWindow() => _service.ShowWindow(WindowEnum.SoftwareKey);
        public void ShowStartupWindow() => _service.ShowStartupWindow();
        public void KeyPollingAsync() => _service.KeyPollingAsync();
        public void Purchase() => _service.Purchase();
        public void BringIdentityWindowToFront() => _service.BringIdentityWindowToFront();

        public bool IsOffline => _service.IsOffline();
        public bool IsSignedIn => _service.IsSignedIn();
        /// <summary>
        /// True while any sign-in kind other than None is in progress; IdentityListener sets the
        /// model back to None on each sign-in outcome.
        /// </summary>
        public bool SignInActive => _model.ActiveSignInType != SignInType.None;
        public bool HasAccount => _service.HasAccount();
        public string AccessToken => _service.GetAccessToken();
        public string UserDisplayName => _model.UserData?.User?.DisplayName;
        /// <summary>
        /// Joins first and last name with a space, then trims, so a missing part leaves no stray
        /// space: a first name alone gives just that name, and both missing give an empty string
        /// rather than null.
        /// </summary>
        public string UserFullName => $"{_model.UserData?.User?.FirstName} {_model.UserData?.User?.LastName}".Trim();
        public string UserEmail => _model.UserData?.User?.EmailAddress;
        public string UserSOLVOFENId => _model.UserData?.Token?.ObsaDexId;
        public string UserProfilePictureUrl => _model.UserData?.User?.ProfilePictureUrl;
    }
}
