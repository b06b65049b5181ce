/*
 * Results of ShowOfflineActivationDialog: SUCCESS is 0, followed by CANCEL and INVALID_INPUT.
 */
namespace SnagitCommonDotNet.OfflineActivation.UI
{
    public enum OfflineActivationDialogResult
    {
        SUCCESS,
        CANCEL,
        INVALID_INPUT
    };

}
