/*
 * Hosts one coachmark step as a WPF popup. Once its four step properties have all been assigned,
 * it registers itself with the coachmark manager resolved from the dependency container. The
 * manager then drives it through PrepareToOpenCurrentStep, PrepareForNextStep, PrepareForExit and
 * Close. While alive, it forces the system menu-drop alignment to right-handed at construction, on
 * each open and on every SystemParameters change, and stops listening when closed. Closing the
 * last step ends the workflow, and after first opening it recenters itself on its target and sets
 * the pointer distance of its background shape.
 */
using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using SnagitCommonDotNet.IUE.Coachmarks;
using SnagitCommonDotNet.IUE.Interfaces;
using SnagitCommonDotNet.Utilities;
using static ObsaDex.DependencyInjection.Dependency;
using WPFCommonControls.CustomShapes;

namespace SnagitCommonDotNet.IUE
{
    /// <summary>
    /// Interaction logic for CoachmarkPopup.xaml
    /// </summary>
    public partial class CoachmarkPopup
    {
        /// <summary>
        /// Each flag turns true the first time its dependency property's change callback runs and
        /// is never reset, so registration waits until all four properties have changed from their
        /// defaults.
        /// </summary>
        private bool _isWalkthroughModeSet;
        private bool _isStepIndexSet;
        private bool _isStepTitleTextSet;
        private bool _isStepBodyTextSet;
        /// <summary>
        /// Resolved once in the constructor and used both for registration and for ending the
        /// workflow when the last step closes.
        /// </summary>
        private ICoachmarkManager _coachmarkManager;

        /// <summary>
        /// Raised by the matching Prepare method; handlers run synchronously before that method
        /// calls UIMessageProcessor.ProcessUIMessages and returns.
        /// </summary>
        public event EventHandler? PrepareForOpenEventHandler;
        public event EventHandler? PrepareForNextStepEventHandler;
        public event EventHandler? PrepareForExitEventHandler;

        public CoachmarkPopup()
        {
            InitializeComponent();
            _coachmarkManager = DependencyContainer.Resolve<ICoachmarkManager>();
            Closed += CoachmarkPopup_Closed;

            AlwaysAlignRightHanded();
            SystemParameters.StaticPropertyChanged += SystemParametersOnStaticPropertyChanged;
            // The handler removes before adding, so reopening after Closed (which unsubscribed)
            // restores exactly one subscription, and opening while already subscribed does not add
            // a second.
            Opened += (s, args) =>
            {
                AlwaysAlignRightHanded();
                SystemParameters.StaticPropertyChanged -= SystemParametersOnStaticPropertyChanged;
                SystemParameters.StaticPropertyChanged += SystemParametersOnStaticPropertyChanged;
            };
        }

        private void SystemParametersOnStaticPropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            AlwaysAlignRightHanded();
        }

        /// <summary>
        /// This is how the Coachmarks determine what direction they should point in. Changing this to always be false so that Coachmarks
        /// always align pointing right as expected even when Windows is set to be left handed.
        /// </summary>
        private void AlwaysAlignRightHanded()
        {
            // Only writes when the current value is true, so a right-handed system is left
            // untouched.
            if (SystemParameters.MenuDropAlignment)
            {
                var systemParameters = typeof(SystemParameters);
                // Reads the private static backing field by name; if it is not found, field is
                // null and the SetValue call below does nothing.
                var field = systemParameters.GetField("_menuDropAlignment", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);

                field?.SetValue(null, false);
            }
        }

        private void CoachmarkPopup_Closed(object? sender, EventArgs e)
        {
            SystemParameters.StaticPropertyChanged -= SystemParametersOnStaticPropertyChanged;
            // Expects DataContext to be a CoachmarkVm; only closing the final step calls
            // ExitWorkflow(false), while earlier steps close without ending the workflow.
            if (((CoachmarkVm)this.DataContext).IsLastStep)
            {
                _coachmarkManager.ExitWorkflow(false);
            }
        }

        #region DependencyProperties

        /// <summary>
        /// Property-changed callbacks run only when the new value differs from the old one, so
        /// assigning OnboardingEnum.Default never marks the mode as set.
        /// </summary>
        public static readonly DependencyProperty WalkthroughModeEnumProperty =
            DependencyProperty.Register(nameof(WalkthroughModeEnum), typeof(OnboardingEnum), typeof(CoachmarkPopup),
                new PropertyMetadata(OnboardingEnum.Default, OnWalkthroughModePropertyChanged));

        public OnboardingEnum WalkthroughModeEnum
        {
            get => (OnboardingEnum) GetValue(WalkthroughModeEnumProperty);
            set => SetValue(WalkthroughModeEnumProperty, value);
        }


        private static void OnWalkthroughModePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var coachmarkPopup = (CoachmarkPopup) d;
            coachmarkPopup._isWalkthroughModeSet = true;
            coachmarkPopup.CheckAllPropertiesSet();
        }

        /// <summary>
        /// Defaults to int.MinValue, which acts as the unassigned marker: only a different value
        /// triggers OnStepIndexPopertyChanged.
        /// </summary>
        public static readonly DependencyProperty StepIndexPoperty =
            DependencyProperty.Register(nameof(StepIndex), typeof(int), typeof(CoachmarkPopup),
                new PropertyMetadata(int.MinValue, OnStepIndexPopertyChanged));

        public int StepIndex
        {
            get => (int) GetValue(StepIndexPoperty);
            set => SetValue(StepIndexPoperty, value);
        }

        private static void OnStepIndexPopertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var coachmarkPopup = (CoachmarkPopup) d;
            coachmarkPopup._isStepIndexSet = true;
            coachmarkPopup.CheckAllPropertiesSet();
        }

        /// <summary>
        /// The default is null, so leaving the title unbound or null never counts as set; the body
        /// text property below follows the same rule.
        /// </summary>
        public static readonly DependencyProperty StepTitleTextProperty =
            DependencyProperty.Register(nameof(StepTitleText), typeof(string), typeof(CoachmarkPopup),
                new PropertyMetadata(null, OnStepTitleTextPropertyChanged));

        public string StepTitleText
        {
            get => (string) GetValue(StepTitleTextProperty);
            set => SetValue(StepTitleTextProperty, value);
        }

        private static void OnStepTitleTextPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var coachmarkPopup = (CoachmarkPopup) d;
            coachmarkPopup._isStepTitleTextSet = true;
            coachmarkPopup.CheckAllPropertiesSet();
        }

        public static readonly DependencyProperty StepBodyTextProperty =
            DependencyProperty.Register(nameof(StepBodyText), typeof(string), typeof(CoachmarkPopup),
                new PropertyMetadata(null, OnStepBodyTextPropertyChanged));

        public string StepBodyText
        {
            get => (string) GetValue(StepBodyTextProperty);
            set => SetValue(StepBodyTextProperty, value);
        }

        private static void OnStepBodyTextPropertyChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var coachmarkPopup = (CoachmarkPopup) d;
            coachmarkPopup._isStepBodyTextSet = true;
            coachmarkPopup.CheckAllPropertiesSet();
        }

        #endregion

        /// <summary>
        /// Once all four flags are true, every later change to any of the four properties calls
        /// RegisterCoachMark again with this popup.
        /// </summary>
        private void CheckAllPropertiesSet()
        {
            if (_isWalkthroughModeSet && _isStepIndexSet && _isStepTitleTextSet && _isStepBodyTextSet)
            {
                _coachmarkManager?.RegisterCoachMark(this);
            }
        }

        /// <summary>
        /// Subscribers to PrepareForOpenEventHandler finish before ProcessUIMessages(200) is
        /// called, so their work precedes whatever the caller does next.
        /// </summary>
        public void PrepareToOpenCurrentStep()
        {
            PrepareForOpenEventHandler?.Invoke(this, EventArgs.Empty);
            UIMessageProcessor.ProcessUIMessages(200);
        }

        public void PrepareForNextStep()
        {
            PrepareForNextStepEventHandler?.Invoke(this, EventArgs.Empty);
            UIMessageProcessor.ProcessUIMessages(200);
        }

        public void PrepareForExit()
        {
            PrepareForExitEventHandler?.Invoke(this, EventArgs.Empty);
            UIMessageProcessor.ProcessUIMessages(200);
        }

        /// <summary>
        /// Setting IsOpen to false raises Closed, which runs CoachmarkPopup_Closed and so ends the
        /// workflow if this is the last step.
        /// </summary>
        public void Close()
        {
            IsOpen = false;
        }

        /// <summary>
        /// WPF should handle this for us but in some cases Popup Window sizes don't get evaluated until they are loaded.
        /// So, we recheck our placement after open to make sure everything is correct.
        /// </summary>
        private void CoachmarkPopup_OnOpened(object? sender, EventArgs e)
        {
            // only need to do this once
            Opened -= CoachmarkPopup_OnOpened;

            // Twice the background shape's left margin, subtracted from the half-size when
            // PointDistance is computed below.
            var margins = (PopupBackgroundRectangle.Margin.Left * 2);

            switch (Placement)
            {
                case PlacementMode.Center:
                case PlacementMode.Left:
                case PlacementMode.Right:
                    // The exact-type check skips the offset when the target is a plain Popup, but
                    // subclasses of Popup still get it. Example: a child 120 high over a target 40
                    // high gives VerticalOffset -(60 - 20) = -40, centering the popup vertically
                    // on the target.
                    if (PlacementTarget.GetType() != typeof(Popup))
                        VerticalOffset = -((((FrameworkElement)Child).ActualHeight / 2) - (((FrameworkElement)PlacementTarget).ActualHeight / 2));

                    // With a child 120 high and a left margin of 8, PointDistance is 60 - 16 = 44.
                    PopupBackgroundRectangle.PointDistance = ((FrameworkElement)Child).ActualHeight / 2 - margins;

                    break;
                case PlacementMode.Bottom:
                case PlacementMode.Top:
                    {
                        // Same centering along the horizontal axis: a child 300 wide over a target
                        // 100 wide gives HorizontalOffset -(150 - 50) = -100.
                        if (PlacementTarget.GetType() != typeof(Popup))
                            HorizontalOffset = -((((FrameworkElement)Child).ActualWidth / 2) - (((FrameworkElement)PlacementTarget).ActualWidth / 2));

                        PopupBackgroundRectangle.PointDistance = ((FrameworkElement)Child).ActualWidth / 2 - margins;
                    }
                    break;
                default:
                    break;
            }
        }
    }
}
