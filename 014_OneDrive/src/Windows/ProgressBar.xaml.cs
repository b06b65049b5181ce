using System.Globalization;
using System.Windows;

namespace OneDrive.Windows
{
    /// <summary>
    /// Shows which of the chosen files is downloading and how far it has got; Cancel is passed on.
    /// </summary>
    internal sealed partial class ProgressBar : Window
    {
        private readonly int _fileCount;

        public ProgressBar(int fileCount)
        {
            InitializeComponent();
            _fileCount = fileCount;
        }

        public event RoutedEventHandler Cancel;

        public void UpdateCountLabel(int fileNumber)
        {
            CountLabel.Text = string.Format(CultureInfo.CurrentCulture, "{0} / {1}", fileNumber, _fileCount);
        }

        public void ReportProgress(int percent)
        {
            Progress.Value = percent;
        }

        private void OnCancel(object sender, RoutedEventArgs e)
        {
            Cancel?.Invoke(this, e);
        }
    }
}
