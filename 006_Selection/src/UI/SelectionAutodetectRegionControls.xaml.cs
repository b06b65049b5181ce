/*
 * Code-behind for the autodetect region controls, a UserControl whose constructor only loads its
 * XAML content and adds no behavior.
 */
namespace Selection.UI
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for SelectionAutodetectRegionControls.xaml
    /// </summary>
    public partial class SelectionAutodetectRegionControls : UserControl
    {
        public SelectionAutodetectRegionControls()
        {
            InitializeComponent();
        }
    }
}
