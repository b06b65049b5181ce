using System.Windows;

namespace SnagitBA
{
    /// <summary>
    /// Shows the licence agreement that the install page asks the user to accept.
    /// </summary>
    public partial class EulaWindow : Window
    {
        public EulaWindow()
        {
            Resources.MergedDictionaries.Add(SharedDictionaryManager.SharedDictionary);
            InitializeComponent();
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
