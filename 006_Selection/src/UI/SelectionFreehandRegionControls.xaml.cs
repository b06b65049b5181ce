/*
 * Code-behind for the freehand region controls; the constructor only loads the XAML-defined
 * content and adds no further logic.
 */
namespace Selection.UI
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for SelectionFreehandRegionControls.xaml
    /// </summary>
    public partial class SelectionFreehandRegionControls : UserControl
    {
        public SelectionFreehandRegionControls()
        {
            InitializeComponent();
        }
    }
}
