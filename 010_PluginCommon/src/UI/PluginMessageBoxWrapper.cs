/*
 * Shows a modal message box from any thread. With no WPF Application it returns DialogClosed
 * without showing anything. Off the UI thread it re-invokes itself on the dispatcher, and
 * otherwise it builds the message box content and returns the result of
 * PluginDialog.ShowPluginDialog.
 */
using System.Windows;
using PluginCommon.DataTypes;

namespace PluginCommon.UI
{
    public static class PluginMessageBoxWrapper
    {
        public static PluginDialogResult ShowModal(System.IntPtr owner, string title, string header, string message, MessageBoxImageType image, string primaryButtonText, 
            string secondaryButtonText = null, string thirdButtonText = null, string hyperlinkUrl = null)
        {
            if (Application.Current == null)
            {
                return PluginDialogResult.DialogClosed;
            }

            if (!Application.Current.CheckAccess())
            {
                return Application.Current.Dispatcher.Invoke(() => ShowModal(owner, title, header, message, image, primaryButtonText, secondaryButtonText, thirdButtonText, hyperlinkUrl));
            }

            var dialogContent = new MessageBoxContent(new MessageBoxViewModel(title, header, message, image, primaryButtonText, secondaryButtonText, thirdButtonText, hyperlinkUrl));
            return PluginDialog.ShowPluginDialog(dialogContent, owner);
        }
    }
}
