using System.Windows;
using System.Windows.Controls;

namespace SnagitBA
{
    /// <summary>
    /// Interaction logic for SnagitIsRunningUserControl.xaml
    /// </summary>
    public partial class SnagitIsRunningUserControl : UserControl
    {
        public SnagitIsRunningUserControl()
        {
            // Add the shared waiting dialog text to the resources cache
            Resources.MergedDictionaries.Add(SharedDictionaryManager.SharedDictionary);

            InitializeComponent();
        }

        #region Event Handlers
        /// <summary>
        /// Empty on purpose; the cancel action runs through the binding, not through this handler.
        /// </summary>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Handled by the binding
        }
        #endregion Event Handlers
    }
}
