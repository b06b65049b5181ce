/*
 * Exposes the guideline resolution currently matched to the selection, a rectangle for drawing it,
 * and a lock flag. IsVisible is derived from ClosestResolution being non-null, and IsLocked is
 * gated on IsVisible. The ClosestResolution setter therefore raises change notifications for both
 * when SetProperty reports a change.
 */
using WPFCommonControls.ViewModels;
using WPFCommonViewModel.ViewModel;

namespace Selection.UI
{
    public class GuidelinesViewModel : ViewModelBase
    {
        private RectangleViewModel _closestResolutionRect;
        private GuidelineResolution _closestResolution;
        private bool _isLocked;

        public RectangleViewModel ClosestResolutionRect
        {
            get
            {
                return _closestResolutionRect;
            }

            set
            {
                SetProperty(ref _closestResolutionRect, value);
            }
        }

        public GuidelineResolution ClosestResolution
        {
            get
            {
                return _closestResolution;
            }

            set
            {
                if(SetProperty(ref _closestResolution, value))
                {
                    OnPropertyChanged(nameof(IsVisible));
                    OnPropertyChanged(nameof(IsLocked));
                }
            }
        }

        public bool IsLocked
        {
            get
            {
                // The stored flag survives while no resolution is shown. It reads false then, and
                // turns true again once ClosestResolution is set, without a new IsLocked
                // assignment.
                return _isLocked && IsVisible;
            }

            set
            {
                SetProperty(ref _isLocked, value);
            }
        }

        public bool IsVisible
        {
            get
            {
                return _closestResolution != null;
            }
        }
    }
}
