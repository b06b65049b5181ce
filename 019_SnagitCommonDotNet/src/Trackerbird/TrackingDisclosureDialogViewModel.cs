/*
 * Bindable state for the disclosure dialog: which variant is shown and the commands its buttons
 * and links call, all assigned by TrackingDisclosure.
 */
using WPFCommonViewModel.Command;
using WPFCommonViewModel.ViewModel;

namespace SnagitCommonDotNet.Trackerbird;

internal sealed class TrackingDisclosureDialogViewModel : ViewModelBase
{
    public bool ShowingVariantA { get; set; }
    public RelayCommand CloseButtonClickedCommand { get; set; }
    public RelayCommand SendUsageDataCommand { get; set; }
    public RelayCommand SendAnonymousUsageDataCommand { get; set; }
    public RelayCommand OkButtonClickedCommand { get; set; }
    public RelayCommand<string> HyperlinkClickedCommand { get; set; }
}
