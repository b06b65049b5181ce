/*
 * A user control for one onboarding path button, holding its image, title, body text, enabled
 * state, disabled tooltip, popular flag, walkthrough mode and tab index as dependency properties
 * that callers set or bind. When loaded, it moves keyboard focus to its PopularStartTourButton. A
 * click reads the data context as an OnboardingWindowVm and runs that view model's
 * StartTourCommand with this control's WalkthroughMode, so the view model knows which path to
 * start.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace SnagitCommonDotNet.IUE.Controls
{
   public partial class OnboardingButtonContentControl : UserControl
    {
        /// <summary>
        /// InitializeComponent must run first so named elements such as PopularStartTourButton
        /// exist; focus waits for Loaded because an element outside the visual tree cannot take
        /// focus.
        /// </summary>
        public OnboardingButtonContentControl()
        {
            InitializeComponent();
            Loaded += OnboardingButtonContentControlOnLoaded;
        }

        private void OnboardingButtonContentControlOnLoaded(object sender, RoutedEventArgs e)
        {
            // Each instance focuses its own button, so with several instances on one window the
            // last successful call keeps focus.
            PopularStartTourButton.Focus();
        }

        /// <summary>
        /// Registered without metadata, so the value is null until a caller sets it.
        /// </summary>
        public static readonly DependencyProperty PathImageSourceProperty =
            DependencyProperty.Register(
                nameof(PathImageSource),
                typeof(ImageSource),
                typeof(OnboardingButtonContentControl));

        public ImageSource PathImageSource
        {
            get => (ImageSource)GetValue(PathImageSourceProperty);
            set => SetValue(PathImageSourceProperty, value);
        }

        public static readonly DependencyProperty PathTitleTextProperty =
            DependencyProperty.Register(
                nameof(PathTitleText),
                typeof(string),
                typeof(OnboardingButtonContentControl));

        public string PathTitleText
        {
            get => (string)GetValue(PathTitleTextProperty);
            set => SetValue(PathTitleTextProperty, value);
        }

        public static readonly DependencyProperty PathBodyTextProperty =
            DependencyProperty.Register(
                nameof(PathBodyText),
                typeof(string),
                typeof(OnboardingButtonContentControl));

        public string PathBodyText
        {
            get => (string)GetValue(PathBodyTextProperty);
            set => SetValue(PathBodyTextProperty, value);
        }

        /// <summary>
        /// Defaults to true, so the path counts as enabled unless a caller sets it to false.
        /// </summary>
        public static readonly DependencyProperty PathIsEnabledProperty =
            DependencyProperty.Register(
                nameof(PathIsEnabled),
                typeof(bool),
                typeof(OnboardingButtonContentControl), new PropertyMetadata(true));

        public bool PathIsEnabled
        {
            get => (bool)GetValue(PathIsEnabledProperty);
            set => SetValue(PathIsEnabledProperty, value);
        }

        /// <summary>
        /// Defaults to an empty string rather than null.
        /// </summary>
        public static readonly DependencyProperty PathDisabledToolTipProperty =
            DependencyProperty.Register(
                nameof(PathDisabledToolTip),
                typeof(string),
                typeof(OnboardingButtonContentControl), new PropertyMetadata(""));

        public string PathDisabledToolTip
        {
            get => (string)GetValue(PathDisabledToolTipProperty);
            set => SetValue(PathDisabledToolTipProperty, value);
        }

        /// <summary>
        /// Defaults to false.
        /// </summary>
        public static readonly DependencyProperty IsPopularProperty =
            DependencyProperty.Register(
                nameof(IsPopular),
                typeof(bool),
                typeof(OnboardingButtonContentControl), new PropertyMetadata(default(bool)));

        public bool IsPopular
        {
            get => (bool)GetValue(IsPopularProperty);
            set => SetValue(IsPopularProperty, value);
        }

        /// <summary>
        /// Defaults to OnboardingEnum.None until a caller picks a path.
        /// </summary>
        public static readonly DependencyProperty WalkthroughModeProperty =
            DependencyProperty.Register(
                nameof(WalkthroughMode),
                typeof(OnboardingEnum),
                typeof(OnboardingButtonContentControl), new PropertyMetadata(OnboardingEnum.None));

        public OnboardingEnum WalkthroughMode
        {
            get => (OnboardingEnum)GetValue(WalkthroughModeProperty);
            set => SetValue(WalkthroughModeProperty, value);
        }

        /// <summary>
        /// Defaults to 0.
        /// </summary>
        public static readonly DependencyProperty ButtonTabIndexProperty =
            DependencyProperty.Register(
                nameof(ButtonTabIndex),
                typeof(int),
                typeof(OnboardingButtonContentControl), new PropertyMetadata(0));

        public int ButtonTabIndex
        {
            get => (int)GetValue(ButtonTabIndexProperty);
            set => SetValue(ButtonTabIndexProperty, value);
        }

        private void StartTourButtonOnClick(object sender, RoutedEventArgs e)
        {
           // A null DataContext casts to null and the call below is skipped; a DataContext of any
           // other type throws InvalidCastException.
           var vm = (OnboardingWindowVm)DataContext;
            vm?.StartTourCommand.Execute(WalkthroughMode);
        }
    }
}
