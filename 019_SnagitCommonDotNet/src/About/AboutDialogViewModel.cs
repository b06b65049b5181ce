using System;
using System.Windows.Interop;

namespace SnagitCommonDotNet.About
{
    /// <summary>
    /// Shows the about and licence details dialog.
    /// </summary>
    public interface IAboutDialog
    {
        void ShowAboutDialog(IntPtr owner);
    }

    /// <summary>
    /// Opens <see cref="AboutDialog"/> modally over the given native window.
    /// </summary>
    public class AboutDialogViewModel : IAboutDialog
    {
        public void ShowAboutDialog(IntPtr owner)
        {
            var dialog = new AboutDialog { DataContext = this };
            new WindowInteropHelper(dialog).Owner = owner;
            dialog.ShowDialog();
        }
    }
}
