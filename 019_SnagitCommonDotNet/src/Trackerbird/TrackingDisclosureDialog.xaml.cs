using SnagitCommonDotNet.Controls;

namespace SnagitCommonDotNet.Trackerbird;

/// <summary>
///     Interaction logic for TrackingDisclosureDialog.xaml.
/// </summary>
internal partial class TrackingDisclosureDialog : CommonWindow
{
    /// <summary>
    /// Owner and modal behaviour come from CommonWindow's ShowDialog taking a parent handle.
    /// </summary>
    public TrackingDisclosureDialog()
    {
        InitializeComponent();
    }
}
