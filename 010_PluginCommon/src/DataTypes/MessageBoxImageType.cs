namespace PluginCommon.DataTypes
{
    /// <summary>
    /// The picture a plug-in message box shows beside its header.
    /// </summary>
    public enum MessageBoxImageType
    {
        Warning
    }
}
