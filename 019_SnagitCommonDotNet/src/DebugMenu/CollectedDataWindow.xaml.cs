/*
 * Code-behind for the debug window that lists the collected log records.
 */
using SnagitCommonDotNet.Controls;

namespace SnagitCommonDotNet.DebugMenu;

public partial class CollectedDataWindow : CommonWindow
{
    public CollectedDataWindow()
    {
        InitializeComponent();
    }
}
