// Stand-in for Microsoft.WindowsAPICodePack.Shell (not served): only the window handle that
// owns the shell's dialogs; the parts declare the shell's COM interfaces they use themselves.
using System;
using System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Shell
{
    /// <summary>A native window handle as the owner of a dialog.</summary>
    internal sealed class ShellWindow : IWin32Window
    {
        public ShellWindow(IntPtr handle)
        {
            Handle = handle;
        }

        public IntPtr Handle { get; }
    }
}
