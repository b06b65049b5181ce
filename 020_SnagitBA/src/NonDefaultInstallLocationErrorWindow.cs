/*
 * Modal notice whose only button closes it and then raises ChooseLocationRequested for the owner.
 */
using SnagitBA.Properties;
using System;
using System.Windows;
using System.Windows.Input;

namespace SnagitBA
{
    public partial class NonDefaultInstallLocationErrorWindow : Window
    {
        public event EventHandler ChooseLocationRequested;

        public NonDefaultInstallLocationErrorWindow()
        {
            this.InitializeComponent();
        }

        private void Background_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void ChooseButton_Click(object sender, RoutedEventArgs e)
        {
            // Closing first lets the owner's folder picker appear without this dialog on top. The
            // owner still receives the event, because ShowDialog has not yet returned and removed
            // its handler.
            Close();
            this.ChooseLocationRequested?.Invoke(this, EventArgs.Empty);
        }
    }
}
