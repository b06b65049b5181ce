/*
 * Code-behind that only loads the upload progress dialog's XAML layout.
 */
using System.Windows;

namespace SupportTool
{
    public partial class UploadDialog : Window
    {
        public UploadDialog()
        {
            InitializeComponent();
        }
    }
}
