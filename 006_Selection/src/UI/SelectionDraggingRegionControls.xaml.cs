/*
 * Code-behind for the dragging region controls; the constructor only loads the XAML-defined
 * content and adds no further logic.
 */
namespace Selection.UI
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for SelectionDraggingRegionControls.xaml
    /// </summary>
    public partial class SelectionDraggingRegionControls : UserControl
    {
        public SelectionDraggingRegionControls()
        {
            InitializeComponent();
        }
    }
}
