/*
 * Code-behind for the program picker window; it only loads the XAML, and ProgramOutputManager
 * supplies its data context.
 */
using System.Windows;
using System.Windows.Controls;
using SnagitCommonDotNet.Controls;
using WPFCommonControls;

namespace SnagitCommonDotNet.ProgramOutput
{
    public partial class SelectProgramOutputWindow : CommonWindow
    {
        public SelectProgramOutputWindow()
        {
            InitializeComponent();
        }
    }
}
