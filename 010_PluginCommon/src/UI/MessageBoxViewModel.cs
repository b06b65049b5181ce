/*
 * Builds the view model behind a generic message box, holding a title, header, message and icon,
 * up to three buttons and an optional hyperlink. Each button's command closes the dialog through
 * RequestCloseDialog. The result it passes names the constructor argument that created the button,
 * and the hosting PluginDialog turns that request into its Result.
 */
using System.Diagnostics;
using System.Windows;
using WPFCommonViewModel.Command;
using PluginResources = CommonManagedRes.PluginResources;
using PluginCommon.DataTypes;

namespace PluginCommon.UI
{
    internal sealed class MessageBoxViewModel : PluginDialogViewModel
    {
        public MessageBoxViewModel(string title, string header, string message, MessageBoxImageType messageImage,
            string primaryButtonText, string secondaryButtonText = null, string thirdButtonText = null, string hyperlinkUrl = null)
        {
            WindowTitle = title;
            Header = header;
            Message = message;
            ImageSource = messageImage;

            // A null or empty text skips that button. The result therefore tells which argument
            // was pressed, not the button's position: with no primary text, the lone button shown
            // still reports SecondButtonPressed.
            if (!string.IsNullOrEmpty(primaryButtonText))
            {
                Buttons.Add(new PluginButtonViewModel(primaryButtonText, isPrimary: true, buttonCommand: new RelayCommand(() =>
                {
                    RequestCloseDialog(PluginDialogResult.FirstButtonPressed);
                })));
            }

            if (!string.IsNullOrEmpty(secondaryButtonText))
            {
                Buttons.Add(new PluginButtonViewModel(secondaryButtonText, false, new RelayCommand(() => 
                {
                    RequestCloseDialog(PluginDialogResult.SecondButtonPressed);
                })));
            }

            if (!string.IsNullOrEmpty(thirdButtonText))
            {
                Buttons.Add(new PluginButtonViewModel(thirdButtonText, false, new RelayCommand(() => 
                {
                    RequestCloseDialog(PluginDialogResult.ThirdButtonPressed);
                })));
            }

            // Without a URL, ShowHyperlink stays false and LaunchHyperlinkCommand stays null.
            if (!string.IsNullOrEmpty(hyperlinkUrl))
            {
                ShowHyperlink = true;
                HyperlinkUrl = hyperlinkUrl;
                LaunchHyperlinkCommand = new RelayCommand(() =>
                {
                    // UseShellExecute lets the shell open the URL with its registered handler;
                    // without it Process.Start would try to run the URL as an executable.
                    Process.Start(new ProcessStartInfo(HyperlinkUrl)
                    {
                        UseShellExecute = true
                    });
                });
            }
        }

        public MessageBoxImageType ImageSource { get; }

        public string Header { get; }

        public string Message { get; }

        public bool ShowHyperlink { get; }

        public string HyperlinkUrl { get; }

        public RelayCommand LaunchHyperlinkCommand { get; }

        /// <summary>
        /// These margins are narrower than the base dialog defaults of 40 for content and 12/24 for
        /// buttons.
        /// </summary>
        public override Thickness ContentMargin { get; } = new Thickness(10, 0, 10, 0);
        public override Thickness ButtonMargin { get; } = new Thickness(10, 12, 10, 12);
    }
}
