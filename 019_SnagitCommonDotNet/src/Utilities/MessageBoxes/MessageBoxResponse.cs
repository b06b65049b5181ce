/*
 * Enumerates the three possible answers to a message box prompt.
 */
namespace SnagitCommonDotNet.Utilities.MessageBoxes
{
    public enum MessageBoxResponse
    {
        Yes,
        No,
        Cancel
    }
}
