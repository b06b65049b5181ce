/*
 * Lists icon choices for a custom message box, with None as the zero default.
 */
namespace SnagitCommonDotNet.Utilities.MessageBoxes
{
    public enum CustomMessageBoxIconType
    {
        None,
        Information,
        Question,
        Alert,
        Error,
        Success
    }
}
