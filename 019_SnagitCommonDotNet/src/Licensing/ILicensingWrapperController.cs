/*
 * Declares the licensing operations: reading license and trial info, refreshing license state, and
 * paired Has and Do calls for extending or resetting a trial. It also covers daily reminder
 * bookkeeping, the subscription-expired trial flag, buying and credential supply. ReturnLicense,
 * RefreshLicense and DeleteLicensingFiles report an ActivationErrorCode.
 */
namespace SnagitCommonDotNet.Licensing
{
    public interface ILicensingWrapperController
    {
        ActivationErrorCode ReturnLicense();
        SnagitLicenseInfo GetLicenseInfo();
        SnagitTrialInfo GetTrialInfo();
        void RefreshIsExpired();
        void RefreshLicenseData();
        bool UsePassiveLicensing();
        void Buy();
        bool HasTrialBeenExtended();
        bool ExtendTrial();
        bool HasTrialBeenReset();
        bool ResetTrial();
        bool HasReminderShownToday();
        void SetLastTrialReminderToRegistry();
        void StartTrial();
        ActivationErrorCode RefreshLicense(bool refreshSynchronously);
        void ExtendTrialSubscriptionExpired();
        bool GetSubscriptionExpiredTrialStarted();
        void SetSubscriptionExpiredTrialStarted(bool started);
        bool IsSubscriptionExpired();
        
        void ProvideABLCredentials(string username, string token);
        ActivationErrorCode DeleteLicensingFiles();
    }
}
