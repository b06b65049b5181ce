/*
 * Shows a modal warning that the chosen destination is a previous version's install folder.
 * DialogResult is true when the user picks another folder, and false for Escape, the close button
 * or the keep button. Setting DialogResult requires the window to have been opened with
 * ShowDialog.
 */
using System;
using System.Windows;
using System.Windows.Input;
using SnagitBA.Properties;

namespace SnagitBA
{
    public partial class InvalidDestinationWindow : Window
    {
        public InvalidDestinationWindow(string previousDestination)
        {
            this.InitializeComponent();
            // Use non-breaking spaces and a word joiner after the colon so the path does not wrap
            var nonBreakingPath = previousDestination.Replace(" ", "\u00A0").Replace(":", ":\u2060");
            // The adjusted path fills the placeholder in the resource message; a null
            // previousDestination would already fail in the Replace calls above.
            this.MessageTextBlock.Text = string.Format(SnagitBA.Properties.Resources.Error_SelectedPreviousVersionInstallFolder, nonBreakingPath);
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                // Escape is marked handled so it goes no further and counts as keeping the
                // previous folder; every other key takes the normal path.
                e.Handled = true;
                KeepPrevious();
            }
            else
            {
                base.OnPreviewKeyDown(e);
            }
        }

        private void Background_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            KeepPrevious();
        }

        private void KeepPreviousButton_Click(object sender, RoutedEventArgs e)
        {
            KeepPrevious();
        }

        private void ChooseOtherButton_Click(object sender, RoutedEventArgs e)
        {
            ChooseOther();
        }

        private void KeepPrevious()
        {
            this.DialogResult = false;
            Close();
        }

        private void ChooseOther()
        {
            this.DialogResult = true;
            Close();
        }
    }
}
