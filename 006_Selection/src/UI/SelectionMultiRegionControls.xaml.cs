/*
 * Code-behind for the multi region controls; the constructor only loads the XAML-defined content
 * and adds no further logic.
 */
namespace Selection.UI
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for SelectionMultiRegionControls.xaml
    /// </summary>
    public partial class SelectionMultiRegionControls : UserControl
    {
        public SelectionMultiRegionControls()
        {
            InitializeComponent();
        }
    }
}
