/*
 * Code-behind for the fixed region controls; the constructor only loads the XAML-defined content
 * and adds no further logic.
 */
namespace Selection.UI
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for SelectionFixedRegionControls.xaml
    /// </summary>
    public partial class SelectionFixedRegionControls : UserControl
    {
        public SelectionFixedRegionControls()
        {
            InitializeComponent();
        }
    }
}
