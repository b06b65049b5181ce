/*
 * Each value is a target name, not an address; RedirectLauncher passes such names to
 * IRedirectUrl.FromTarget to build the address it opens.
 */
namespace SnagitCommonDotNet.UI.Constants
{
    /// <summary>
    /// Redirect targets named by the identity windows' links.
    /// </summary>
    public static class RedirectConstants
    {
        public const string LearnWhereToFindYourSoftwareKeyTarget = "findsoftwarekey";
        public const string GetMoreOutOfYourTrialTutorialTarget = "trialtutorial";
        public const string RenewSubscriptionTarget = "renewsubscription";
        public const string TscLicenseKeyHelpTarget = "licensekeyhelp";
        public const string LeaseExpiredHelpTarget = "leaseexpiredhelp";
    }
}
