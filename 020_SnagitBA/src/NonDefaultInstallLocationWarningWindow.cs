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
            // The suggested folder is the default one in the 64-bit Program Files folder (ProgramW6432),
            // even when this process runs as 32-bit; the process's own folder is used without it.
            DescriptionTextBlock.Text = string.Format(SnagitBA.Properties.Resources.NonDefaultInstallLocationWarningWindow_Description, Path.Combine(GetEnvironmentVariable("ProgramW6432") ?? GetFolderPath(SpecialFolder.ProgramFiles), "ObsaDex", "Snagit"));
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
