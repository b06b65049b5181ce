/*
 * Reports whether the current WPF application shows any visible window and whether the thread is
 * modal.
 */
using System.Linq;
using System.Windows;
using System.Windows.Interop;

namespace SnagitCommonDotNet.Utilities
{
    /// <summary>
    /// Answers about this process's WPF windows.
    /// </summary>
    public class WindowUtil : IWindowUtil
    {
        public bool AreWindowsOpen()
        {
            // Null Application.Current, as outside WPF, yields false.
            return Application.Current?.Windows.Cast<Window>().Any(window => window.IsVisible) ?? false;
        }

        public bool IsModalWindowActive()
        {
            return ComponentDispatcher.IsThreadModal;
        }
    }
}
