/*
 * Notification kinds numbered explicitly 0 through 13, passed as the notify argument of
 * IIPCNotifyController.SendIPCNotify alongside string or int data; the explicit numbers keep each
 * value fixed if members are reordered.
 */
namespace SnagitCommonDotNet.Utilities
{
    public enum IPCNotifyWhich
    {
        ipcColorPickerReloadMyColors = 0,
        ipcGoPreviousImage = 1,
        ipcGoNextImage = 2,
        ipcChangeVfiBackgroundColor = 3,
        ipcSetEnableOneClick = 4,
        ipcIdentitySignInStatusChanged = 5,
        ipcContinueCoachMarkWorkflow = 6,
        ipcEndCoachMarkWorkflow = 7,
        ipcIsCoachmarkWorkflowActive = 8,
        ipcRegisterCMQuickVideoWorkflow = 9,
        ipcRegisterCMEnhancedScreenshotsWorkflow = 10,
        ipcForegroundEditor = 11,
        ipcUpdateAppSettings = 12,
        ipcNewStepCapture = 13
    }
}
