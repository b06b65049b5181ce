/*
 * Code-behind for a CommonWindow-derived spotlight window that only loads its XAML-defined
 * content.
 */
using SnagitCommonDotNet.Controls;

namespace SnagitCommonDotNet.FeatureSpotlight
{
    /// <summary>
    /// Interaction logic for FeatureSpotlightWindow.xaml
    /// </summary>
    public partial class FeatureSpotlightWindow : CommonWindow
    {
        public FeatureSpotlightWindow()
        {
            InitializeComponent();
        }
    }
}
