/*
 * Notification data codes start at 1, so the default value 0 matches no member.
 */
namespace SnagitCommonDotNet.Utilities
{
    public enum IPCNotificationData
    {
        IpcSignInNotificationData = 1,
        IpcSignOutNotificationData = 2,
        IpcSurveysNotificationData = 3
    }
}
