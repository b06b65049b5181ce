/*
 * Code-behind for a window that only loads its XAML. It derives from CommonWindow and carries the
 * IgnoreWindowForParenting attribute.
 */
using SnagitCommonDotNet.Controls;
using SnagitCommonDotNet.Utilities;

namespace SnagitCommonDotNet.IUE.Coachmarks
{
    /// <summary>
    /// Interaction logic for PreparingForTourWindow.xaml
    /// </summary>
    [IgnoreWindowForParenting]
    public partial class PreparingForTourWindow : CommonWindow
    {
        public PreparingForTourWindow()
        {
            InitializeComponent();
        }
    }
}
