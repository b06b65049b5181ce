/*
 * Code-behind that only loads the licensing diagnostics dialog's XAML layout.
 */
using System.Windows;

namespace SupportTool.Main
{
    public partial class LicensingDiagnosticsDialog : Window
    {
        public LicensingDiagnosticsDialog()
        {
            InitializeComponent();
        }
    }
}
