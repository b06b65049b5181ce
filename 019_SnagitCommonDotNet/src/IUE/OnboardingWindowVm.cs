/*
 * View model for the welcome window. ShowWindow records that the welcome was shown, then either
 * opens a feature-spotlight window or shows the onboarding window modally, owned by the spotlight
 * or the parent window. StartTourCommand closes that window and starts the chosen coachmark
 * workflow through the manager.
 */
using System;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using SnagitCommonDotNet.FeatureSpotlight;
using SnagitCommonDotNet.IUE.Interfaces;
using SnagitCommonDotNet.Registry;
using SnagitCommonDotNet.Utilities;
using WPFCommonViewModel.Command;
using WPFCommonViewModel.ViewModel;

namespace SnagitCommonDotNet.IUE
{
    public class OnboardingWindowVm : ViewModelBase, IOnboardingWindowVm
    {
        /// <summary>
        /// Pack URI prefix, joined with ASSET_PATH to address the welcome illustrations in the
        /// resource assembly.
        /// </summary>
        private const string BASE_URI = "pack://application:,,,/";
        private const string ASSET_PATH = @"SnagitCommonDotNetRes;component/Images";

        private readonly ICoachmarkManager _manager;
        private readonly IRegistryConfig _registry;
        private readonly ISpotlightVm _spotlight;
        private readonly IDotNetAppUtils _utils;
        private readonly IParentWindowWrapper _parentWindowWrapper;
        private readonly ICaptureRestriction _captureRestriction;
        private readonly IIPCNotifyController _ipcController;
        private System.Windows.Window _onboardingWindow;

        /// <summary>
        /// Each read builds a new BitmapImage from the pack URI.
        /// </summary>
        public ImageSource ScreenshotsPathPngImageSource => new BitmapImage(new Uri($"{BASE_URI}{ASSET_PATH}/welcomeIllustration-Image.png"));
        public ImageSource TemplatePathPngImageSource => new BitmapImage(new Uri($"{BASE_URI}{ASSET_PATH}/welcomeIllustration-Template.png"));
        public ImageSource VideoPathPngImageSource => new BitmapImage(new Uri($"{BASE_URI}{ASSET_PATH}/welcomeIllustration-Video.png"));
        public ICommand StartTourCommand { get; }
        /// <summary>
        /// Plain auto-properties with no change notification, so ShowWindow sets them before
        /// creating the window that binds to them.
        /// </summary>
        public bool ImageEnabled { get; set; } = true;
        public bool VideoEnabled { get; set; } = true;

        public OnboardingWindowVm(ICoachmarkManager manager,
            IRegistryConfig registry,
            ISpotlightVm spotlight,
            IDotNetAppUtils utils,
            IParentWindowWrapper parentWindowWrapper,
            ICaptureRestriction captureRestriction,
            IIPCNotifyController ipcController)
        {
            _manager = manager;
            _registry = registry;
            _spotlight = spotlight;
            _utils = utils;
            _parentWindowWrapper = parentWindowWrapper;
            _captureRestriction = captureRestriction;
            _ipcController = ipcController;

            StartTourCommand = new RelayCommand<OnboardingEnum>(StartTour);
        }

        /// <summary>
        /// Shows the window, waits for input to close down, and returns
        /// </summary>
        public void ShowWindow()
        {
            ImageEnabled = _captureRestriction.IsCaptureModeAvailable(CaptureRestrictionMode.Image);
            VideoEnabled = _captureRestriction.IsCaptureModeAvailable(CaptureRestrictionMode.Video);
            _manager?.StartOtherAppIfNotRunning();

            // Written before any window appears, so the flag is set even if the user closes
            // without starting a tour.
            _registry.SetValue(BoolItem.OnboardingWelcomeShown, true);

            // Created in every branch but shown only in the editor and default branches.
            _onboardingWindow = new OnboardingWindow(this);

            // When the stored previous version string starts with "25", the modeless
            // FeatureSpotlightWindow is shown instead and the method returns without waiting.
            if (_registry.GetValue(StringItem.PreviousSnagitVersion).StartsWith("25"))
            {
                var featureSpotlight = new FeatureSpotlightWindow();
                new System.Windows.Interop.WindowInteropHelper(featureSpotlight).Owner = _parentWindowWrapper.Handle;

                if (_utils?.ApplicationType() == ApplicationType.Capture)
                {
                    featureSpotlight.Topmost = true;
                }

                featureSpotlight.Show();
            }
            else if (_utils?.ApplicationType() == ApplicationType.Editor)
            {
                // The spotlight overlay is shown first so that the dialog can be owned by it.
                _spotlight.ShowSpotlight(false);
                _onboardingWindow.ShowDialog(_spotlight.GetSpotlight());
            }
            else
            {
                _onboardingWindow.ShowDialog(_parentWindowWrapper.Handle);
            }

            // Reached after the modal dialog closes, or right away in the feature-spotlight
            // branch; once cleared, a later StartTour skips Close.
            _onboardingWindow = null;
        }

        /// <summary>
        /// Closing first ends the ShowDialog call in ShowWindow; the workflow is then started as
        /// launched from the welcome window.
        /// </summary>
        public void StartTour(OnboardingEnum walkthroughMode)
        {
            _onboardingWindow?.Close();
            _manager.StartWorkflow(walkthroughMode, WorkflowStartedFrom.WelcomeWindow);
        }
    }
}
