/*
 * Code-behind for the program list editing window; it only loads its XAML.
 */
using SnagitCommonDotNet.Controls;
using WPFCommonControls;

namespace SnagitCommonDotNet.ProgramOutput
{
    public partial class ManageProgramsWindow : CommonWindow
    {
        public ManageProgramsWindow()
        {
            InitializeComponent();
        }
    }
}
