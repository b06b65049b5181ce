/*
 * Merges the shared resource dictionary before loading the XAML of this otherwise empty
 * error-message control.
 */
using System.Windows.Controls;

namespace SnagitBA
{
    public partial class ErrorMessageUserControl : UserControl
    {
        public ErrorMessageUserControl()
        {
            Resources.MergedDictionaries.Add(SharedDictionaryManager.SharedDictionary);
            InitializeComponent();
        }
    }
}
