using System.Windows;
using System.Windows.Input;


namespace SnagitBA
{
    /// <summary>
    /// Interaction logic for RestartWindow.xaml
    /// </summary>
    public partial class RestartWindow : Window
    {
        /// <summary>
        /// RestartWindow constructor
        /// </summary>
        public RestartWindow()
        {
            this.InitializeComponent();

            Title = Properties.Resources.ApplicationName;
        }

        /// <summary>
        /// BackgroundMouseLeftButtonDown event handler.
        /// </summary>
        /// <param name="sender">Sender Object.</param>
        /// <param name="e">MouseButtonEventArgs.</param>
        private void BackgroundMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove lets the user move the window by dragging its background, and it must only
            // run while the left button is down.
            this.DragMove();
        }

        /// <summary>
        /// NowClick event handler.
        /// </summary>
        /// <param name="sender">Sender Object.</param>
        /// <param name="e"> RoutedEventArg.</param>
        private void NowClick(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult only works when the window was opened with ShowDialog, and then
            // it already closes the window, so ShowDialog returns true here to mean restart now.
            DialogResult = true;

            Close();
        }

        /// <summary>
        /// LaterClick event handler.
        /// </summary>
        /// <param name="sender">Sender Object.</param>
        /// <param name="e">RoutedEventArg.</param>
        private void LaterClick(object sender, RoutedEventArgs e)
        {
            // A false result tells the caller to restart later; this line throws if the window was
            // opened with Show instead of ShowDialog.
            DialogResult = false;

            Close();
        }
    }
}
