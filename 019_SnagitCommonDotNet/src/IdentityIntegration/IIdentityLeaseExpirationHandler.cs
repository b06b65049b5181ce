namespace SnagitCommonDotNet.IdentityIntegration
{
    /// <summary>
    /// Watches how long a leased license has gone without sign-in.
    /// </summary>
    public interface IIdentityLeaseExpirationHandler
    {
        /// <summary>
        /// Pair each start with ClearExpiredLeaseTimers so timers do not outlive the session.
        /// </summary>
        void StartExpiredLeaseTimers();
        void ClearExpiredLeaseTimers();
        /// <summary>
        /// Checks to see if the user's lease license is about to expire
        /// due to being logged out of Snagit for too long. If they are,
        /// shows the Software Key window so the user can even renew their
        /// lease license by re-authenticating with their ObsaDex ID.
        /// </summary>
        /// <returns>
        /// True if the window is about to expire and the user is not signed in,
        /// which means we should show the window. False otherwise.
        /// </returns>
        bool ShowExpiredLeaseWindowIfNeeded();

        /// <summary>
        /// Shown once the lease can no longer be renewed by signing in.
        /// </summary>
        void ShowHardExpirationWindow();
    }
}
