/*
 * Forwards taskbar progress calls to the Windows API Code Pack's TaskbarManager singleton behind
 * ITaskbarManager; GetIsPlatformSupported lets callers check support before setting progress.
 */
using Microsoft.WindowsAPICodePack.Taskbar;

namespace SnagitCommonDotNet.Utilities.Wrappers
{
    public class TaskbarManagerWrapper : ITaskbarManager
    {
        public TaskbarManager GetInstance()
        {
            return TaskbarManager.Instance;
        }

        public bool GetIsPlatformSupported()
        {
           return TaskbarManager.IsPlatformSupported;
        }

        public void SetProgressState(TaskbarProgressBarState state)
        {
            TaskbarManager.Instance.SetProgressState(state);
        }

        public void SetProgressValue(int currentValue, int maximumValue)
        {
            // The bar shows currentValue as a fraction of maximumValue, so 25 and 100 fill a
            // quarter.
            TaskbarManager.Instance.SetProgressValue(currentValue, maximumValue);
        }
    }
}
