// Stand-in for Microsoft.WindowsAPICodePack.Taskbar (not served): progress on the taskbar
// button, handed on to WPF's TaskbarItemInfo of the application's main window.
using System;
using System.Windows;
using System.Windows.Shell;

namespace Microsoft.WindowsAPICodePack.Taskbar
{
    public enum TaskbarProgressBarState
    {
        NoProgress = 0,
        Indeterminate = 1,
        Normal = 2
    }

    public class TaskbarManager
    {
        private static readonly Lazy<TaskbarManager> _instance = new Lazy<TaskbarManager>(() => new TaskbarManager());

        private TaskbarManager() { }

        public static TaskbarManager Instance => _instance.Value;

        /// <summary>Taskbar progress exists from Windows 7 (NT 6.1) on.</summary>
        public static bool IsPlatformSupported =>
            Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version >= new Version(6, 1);

        public void SetProgressState(TaskbarProgressBarState state)
        {
            var info = GetTaskbarItemInfo();
            if (info == null)
                return;
            switch (state)
            {
                case TaskbarProgressBarState.Indeterminate: info.ProgressState = TaskbarItemProgressState.Indeterminate; break;
                case TaskbarProgressBarState.Normal: info.ProgressState = TaskbarItemProgressState.Normal; break;
                default: info.ProgressState = TaskbarItemProgressState.None; break;
            }
        }

        public void SetProgressValue(int currentValue, int maximumValue)
        {
            var info = GetTaskbarItemInfo();
            if (info != null && maximumValue > 0)
                info.ProgressValue = (double)currentValue / maximumValue;
        }

        private static TaskbarItemInfo GetTaskbarItemInfo()
        {
            // Without a WPF application or main window, both setters silently do nothing. The real
            // manager writes to the taskbar button of the process's main window handle.
            Window window = Application.Current?.MainWindow;
            if (window == null)
                return null;
            return window.TaskbarItemInfo ?? (window.TaskbarItemInfo = new TaskbarItemInfo());
        }
    }
}
