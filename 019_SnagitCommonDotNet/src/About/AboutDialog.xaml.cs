/*
 * Defines a dialog window whose layout and content come entirely from its markup.
 */
namespace SnagitCommonDotNet.About
{
    /// <summary>
    /// Interaction logic for AboutDialog.xaml
    /// </summary>
    public partial class AboutDialog : System.Windows.Window
    {
        public AboutDialog()
        {
            // Loads the markup layout; named elements are unusable before this call.
            InitializeComponent();
        }
    }
}
