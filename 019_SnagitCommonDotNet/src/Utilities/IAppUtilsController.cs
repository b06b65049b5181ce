/*
 * Host-application queries on capture state, registration and auto-update permission, visibility
 * and open native child windows, plus recording a trial reminder and a file-name timestamp string.
 */
namespace SnagitCommonDotNet.Utilities
{
    public interface IAppUtilsController
    {
        bool IsCaptureActive();
        bool AllowRegistrationDialog(bool allowDialogForMultiUserKeys);
        bool AllowUserToRegister();
        bool AllowAutoUpdateSupport();
        void SetLastTrialReminder();
        bool IsHidden();
        bool IsNativeChildWindowOpen();
        string GetFileNameTimestamp();
    }
}
