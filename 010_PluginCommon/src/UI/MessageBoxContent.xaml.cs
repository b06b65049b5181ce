/*
 * Code-behind that loads the message box layout and binds it to the given view model.
 */
using System.Windows;

namespace PluginCommon.UI
{
    internal sealed partial class MessageBoxContent : PluginDialogContent
    {
        public MessageBoxContent(MessageBoxViewModel viewModel)
        {
            InitializeComponent();
            ViewModel = viewModel;
        }
    }
}
