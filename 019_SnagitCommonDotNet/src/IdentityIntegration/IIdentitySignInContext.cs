namespace SnagitCommonDotNet.IdentityIntegration
{
    /// <summary>
    /// Per-application hooks that run after sign-in.
    /// </summary>
    public interface IIdentitySignInContext
    {
        void OnSignedIn();
        /*
         * After being signed in, depending on the application, this method can be implemented to make
         * sure that the user gets an app specific onboarding experience.
         * Returns true if we do show one of these onboarding windows, or if a survey is already
         * in progress. false otherwise.
         */
        bool ShowOnboardingWindowsIfNeeded(bool isRegistered);

        /// <summary>
        /// Lets callers avoid starting a second onboarding step while a survey is still open.
        /// </summary>
        bool IsSurveyInProgress();
    }
}
