using System;

namespace PluginCommon.UI
{
    /// <summary>
    /// A view model that asks its window to close or to come to the front.
    /// </summary>
    public interface IRequestWindowOperation
    {
        event Action<PluginDialogResult> RequestClose;
        event Action RequestForeground;
    }
}
