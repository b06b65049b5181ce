namespace PluginCommon.UI
{
    /// <summary>
    /// How a plug-in dialog ended: closed without a button (the default), or by its first, second
    /// or third button (in the order the buttons were added).
    /// </summary>
    public enum PluginDialogResult
    {
        DialogClosed,
        FirstButtonPressed,
        SecondButtonPressed,
        ThirdButtonPressed
    }
}
