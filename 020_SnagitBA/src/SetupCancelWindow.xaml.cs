using System.Windows;
using System.Windows.Input;

namespace SnagitBA
{
    /// <summary>
    /// Interaction logic for SetupCancelWindow.xaml
    /// </summary>
    public partial class SetupCancelWindow : Window
    {
        /// <summary>
        /// Setup Cancel Window constructor
        /// </summary>
        public SetupCancelWindow()
        {
            this.InitializeComponent();

            Title = Properties.Resources.ApplicationName;
            
            InformationTextBlock.Text = Properties.Resources.InformationDialog_Message_TextBlock_Cancelling;
        }
        /// <summary>
        /// Allows the ui to add an exit setup handler to the exit setup button.
        /// </summary>
        /// <param name="handler"></param>
        public void SetExitSetupHandler(RoutedEventHandler handler)
        {
            // The exit button has no click handler in XAML, so clicking it does nothing until the
            // caller attaches one here. Each call adds another handler instead of replacing the
            // last.
            ExitSetupButton.Click += handler;
        }

        /// <summary>
        /// Background_MouseLeftButtonDown event handler.
        /// </summary>
        /// <param name="sender">Sender Object.</param>
        /// <param name="e">MouseButtonEventArgs.</param>
        private void Background_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        /// <summary>
        /// Close button click event handler.
        /// </summary>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // The close button also just closes the window, so the caller cannot tell it apart
            // from resume.
            this.Close();
        }

        /// <summary>
        /// Resume button click event handler.
        /// </summary>
        /// <param name="sender">ResumeButton.</param>
        /// <param name="e">RoutedEventArg.</param>
        private void ResumeButton_Click(object sender, RoutedEventArgs e)
        {
            // Resuming only closes the dialog, which leaves the window's DialogResult unset.
            Close();
        }
    }
}
