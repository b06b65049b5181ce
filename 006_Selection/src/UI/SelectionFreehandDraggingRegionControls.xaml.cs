/*
 * Code-behind for the freehand dragging region controls, whose constructor only loads the
 * XAML-defined content and adds no logic.
 */
namespace Selection.UI
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for SelectionFreehandDraggingRegionControls.xaml
    /// </summary>
    public partial class SelectionFreehandDraggingRegionControls : UserControl
    {
        public SelectionFreehandDraggingRegionControls()
        {
            InitializeComponent();
        }
    }
}
