/*
 * Modal progress window that starts a background operation when it loads and acts as that
 * operation's callback. It sets the bar's maximum, shows "Processed i of max" on each report, and
 * closes when the operation finishes. If the operation failed, it first shows an error box.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Classification {
    /// <summary>
    /// Interaction logic for ProgressWindow.xaml
    /// </summary>
    public partial class ProgressWindow : Window, ILongOperationCallback {
        IBackgroundOperation operation;

        public ProgressWindow(IBackgroundOperation _operation) {
            operation = _operation;
            InitializeComponent();
        }

        private void cancelButton_Click(object sender, RoutedEventArgs e) {
            // Only asks the operation to stop. The window stays open until OnFinished arrives.
            operation.Cancel();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e) {
            // Starting from Loaded means the controls exist before the first callback updates
            // them.
            operation.Run(this);
        }

        public void OnFinished(bool isSuccess, string errorMessage) {
            if (!isSuccess) {
                MessageBox.Show(errorMessage, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            // Closes in both the success and the failure case.
            Close();
        }

        public void OnProgress(int i) {
            processingLabel.Content = string.Format("Processed {0} of {1}", i, processingProgressBar.Maximum);
            processingProgressBar.Value = i;
        }

        public void OnInitMaxValue(int maxValue) {
            processingProgressBar.Maximum = maxValue;
        }
    }
}
