using System;
using static System.Environment;
using System.IO;
using System.Windows;
using System.Windows.Input;
using SnagitBA.Properties;

namespace SnagitBA
{
    public partial class NonDefaultInstallLocationWarningWindow : Window
    {
        public event EventHandler ChooseLocationRequested;

        public NonDefaultInstallLocationWarningWindow()
        {
            this.InitializeComponent();
            // The suggested folder is built from the Program Files folder of the current process.
            DescriptionTextBlock.Text = string.Format(SnagitBA.Properties.Resources.NonDefaultInstallLocationWarningWindow_Description, Path.Combine(GetFolderPath(SpecialFolder.ProgramFiles), "ObsaDex", "Snagit"));
        }

        private void Background_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void ChooseButton_Click(object sender, RoutedEventArgs e)
        {
            // The dialog closes before the event is raised; Continue only closes and does not
            // raise the event.
            Close();
            this.ChooseLocationRequested?.Invoke(this, EventArgs.Empty);
        }

        private void ContinueButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
