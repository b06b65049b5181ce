/*
 * Puts the Code Pack's TaskbarManager behind an interface: a platform-support check, plus setting
 * the taskbar button's progress state and value.
 */
using Microsoft.WindowsAPICodePack.Taskbar;

namespace SnagitCommonDotNet.Utilities.Wrappers
{
    /// <summary>
    /// The taskbar button's progress.
    /// </summary>
    public interface ITaskbarManager
    {
        TaskbarManager GetInstance();
        bool GetIsPlatformSupported();
        void SetProgressState(TaskbarProgressBarState state);
        void SetProgressValue(int currentValue, int maximumValue);
    }
}
