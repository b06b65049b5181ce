/*
 * Code-behind for the multi dragging region controls, whose constructor only loads the
 * XAML-defined content and adds no logic.
 */
namespace Selection.UI
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for SelectionMultiDraggingRegionControls.xaml
    /// </summary>
    public partial class SelectionMultiDraggingRegionControls : UserControl
    {
        public SelectionMultiDraggingRegionControls()
        {
            InitializeComponent();
        }
    }
}
