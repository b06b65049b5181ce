/*
 * Choices from the uninstall dialog: Cancel is 0, followed by Uninstall and UninstallAndRestart.
 */
namespace SnagitCommonDotNet.Outputs.Dialogs
{
    public enum UninstallOutputDialogResult
    {
        Cancel,
        Uninstall,
        UninstallAndRestart
    }
}
