/*
 * Shows the screencast terms-of-service dialog and passes each target string given to
 * HyperlinkClickedCommand, unchanged, to the injected redirect service to launch.
 */
using System.Windows;
using SnagitCommonDotNet.Redirect;
using WPFCommonViewModel.Command;

namespace SnagitCommonDotNet.Outputs.Dialogs
{
    /// <summary>
    /// Interaction logic for ScreencastTermsOfServiceDialog.xaml
    /// </summary>
    public partial class ScreencastTermsOfServiceDialog
    {
        private readonly IRedirect _redirect;
        private RelayCommand<string> _hyperlinkClickedCommand;

        public ScreencastTermsOfServiceDialog(IRedirect redirect)
        {
            _redirect = redirect;
            InitializeComponent();
        }

        /// <summary>
        /// The command is created on first read and then cached, so every binding receives the same
        /// instance.
        /// </summary>
        public RelayCommand<string> HyperlinkClickedCommand => _hyperlinkClickedCommand ?? (_hyperlinkClickedCommand = new RelayCommand<string>(HyperlinkClicked));

        private void HyperlinkClicked(string target)
        {
            _redirect.LaunchRedirect(target);
        }
    }
}
