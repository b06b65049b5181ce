/*
 * Marks an element that the spotlight should highlight, registering itself on Loaded with the
 * ISpotlightVm resolved at construction. GetRect returns the target's bounds in spotlight-window
 * coordinates and picks between two raw measurements. One is the on-screen bounds of the target;
 * the other, when SpotlightAsImage is set, is where popup content sits next to its anchor. The
 * result is widened by margin minus padding and clipped to the window. CustomRect is the fallback
 * when nothing can be measured and an offset-and-size override in the default measurement.
 * GetPlacementTargetAsImage supplies a rendered image of the target.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using SnagitCommonDotNet.IUE.Interfaces;
using SnagitCommonDotNet.Utilities;
using static ObsaDex.DependencyInjection.Dependency;

namespace SnagitCommonDotNet.IUE
{
    /// <summary>
    /// Interaction logic for CoachmarkSpotlightMarker.xaml
    /// </summary>
    public partial class CoachmarkSpotlightMarker
    {
        /// <summary>
        /// Resolved once in the constructor and used here only to register this marker when it
        /// loads.
        /// </summary>
        private ISpotlightVm _spotlightVm;

        public static readonly DependencyProperty WalkthroughModeEnumProperty =
            DependencyProperty.Register(nameof(WalkthroughModeEnum), typeof(OnboardingEnum),
                typeof(CoachmarkSpotlightMarker),
                new PropertyMetadata(OnboardingEnum.Default));

        public OnboardingEnum WalkthroughModeEnum
        {
            get => (OnboardingEnum) GetValue(WalkthroughModeEnumProperty);
            set => SetValue(WalkthroughModeEnumProperty, value);
        }

        /// <summary>
        /// Defaults to int.MinValue and has no change callback, so nothing in this class reacts
        /// when it is set.
        /// </summary>
        public static readonly DependencyProperty StepIndexProperty =
            DependencyProperty.Register(nameof(StepIndex), typeof(int), typeof(CoachmarkSpotlightMarker),
                new PropertyMetadata(int.MinValue));

        public int StepIndex
        {
            get => (int) GetValue(StepIndexProperty);
            set => SetValue(StepIndexProperty, value);
        }
        /// <summary>
        /// Zero means no override, and GetRect then clamps the bottom edge to the window height;
        /// any other value replaces the bottom edge as is, unclamped.
        /// </summary>
        public static readonly DependencyProperty BottomOverrideProperty =
            DependencyProperty.Register(nameof(BottomOverride), typeof(double), typeof(CoachmarkSpotlightMarker),
                new PropertyMetadata(0.0));

        public double BottomOverride
        {
            get => (double) GetValue(BottomOverrideProperty);
            set => SetValue(BottomOverrideProperty, value);
        }

        /// <summary>
        /// Zero means no override, and the top edge is clamped to at least 0; any non-zero value
        /// becomes the top edge directly, so an override of exactly 0 cannot be expressed.
        /// </summary>
        public static readonly DependencyProperty TopOverrideProperty =
            DependencyProperty.Register(nameof(TopOverride), typeof(double), typeof(CoachmarkSpotlightMarker),
                new PropertyMetadata(0.0));

        public double TopOverride
        {
            get => (double) GetValue(TopOverrideProperty);
            set => SetValue(TopOverrideProperty, value);
        }

        /// <summary>
        /// May be a Popup, a Window or another UIElement; each raw-rect method branches on which it
        /// is.
        /// </summary>
        public static readonly DependencyProperty PlacementTargetProperty =
            DependencyProperty.Register(nameof(PlacementTarget), typeof(UIElement), typeof(CoachmarkSpotlightMarker),
                new PropertyMetadata());

        public UIElement PlacementTarget
        {
            get => (UIElement) GetValue(PlacementTargetProperty);
            set => SetValue(PlacementTargetProperty, value);
        }
        
        /// <summary>
        /// When true, GetRect measures with GetRawElementAsImageRect instead of GetRawElementRect.
        /// </summary>
        public static readonly DependencyProperty SpotlightAsImageProperty =
            DependencyProperty.Register(nameof(SpotlightAsImage), typeof(bool), typeof(CoachmarkSpotlightMarker),
                new PropertyMetadata(false));

        public bool SpotlightAsImage
        {
            get => (bool) GetValue(SpotlightAsImageProperty);
            set => SetValue(SpotlightAsImageProperty, value);
        }

        /// <summary>
        /// This is only a last-ditch solution, if you're not sure you should use it, odds are you can find another way to achieve the results.
        /// </summary>
        public Rect CustomRect { get; set; }

        public CoachmarkSpotlightMarker()
        {
            InitializeComponent();
            _spotlightVm = DependencyContainer.Resolve<ISpotlightVm>();
        }

        /// <summary>
        /// Loaded can fire again when the element leaves and re-enters the visual tree, and each
        /// time RegisterSpotlightMarker is called again.
        /// </summary>
        private void SpotlightMarkerLoaded(object sender, RoutedEventArgs e)
        {
            _spotlightVm.RegisterSpotlightMarker(this);
        }

        /// <summary>
        /// Calculates the spotlight rect of the placement target relative to the spotlight window,
        /// clamped to the window bounds unless top or bottom overrides are set.
        /// </summary>      
        public Rect GetRect(Window spotlightWindow)
        {
            // With no window or no target there is nothing to translate against, so CustomRect is
            // returned without inflation or clamping.
            if (spotlightWindow == null || PlacementTarget == null)
            {
                return CustomRect;
            }

            Rect calculatedElementSize;
            if (SpotlightAsImage)
            {
                calculatedElementSize =
                    GetRawElementAsImageRect(spotlightWindow); // this one breaks the popup element into an image first
            }
            else
            {
                calculatedElementSize = GetRawElementRect(spotlightWindow); // the default way
            }

            // add in the margins manually, they are not part of the DesiredSize, but require adjustments to consider.
            calculatedElementSize.Inflate(Margin.Left - Padding.Left, Margin.Top - Padding.Top);

            // calc the final coordinates
            double topBound = TopOverride == 0 ? Math.Max(0, calculatedElementSize.TopLeft.Y) : TopOverride;
            // Inflate grows each side by margin minus padding: (100,50,200,40) with margin 10 and
            // padding 4 becomes (94,44,212,52). The left edge is then clamped to at least 0, and
            // the top uses topBound.
            var topLeftPoint = new Point(Math.Max(0, calculatedElementSize.TopLeft.X), topBound);

            // Clamping uses the window's Width and Height rather than ActualWidth and
            // ActualHeight; a right edge of 1300 in a window 1280 wide becomes 1280.
            double bottomBound = BottomOverride == 0? Math.Min(spotlightWindow.Height, calculatedElementSize.BottomRight.Y) : BottomOverride;
            var bottomRightPoint = new Point(Math.Min(spotlightWindow.Width, calculatedElementSize.BottomRight.X),
                bottomBound);

            // Rect(Point, Point) spans the two corners in either order, so an override that puts
            // the bottom above the top still yields a rect, with the two edges swapped.
            var result = new Rect(topLeftPoint, bottomRightPoint);

            return result;
        }

        /// <summary>
        /// Tries to calculate the element's proper rect relative to the passed in spotlightWindow. Will cast to a popup, then a frameworkElement confirms.
        /// Some broken cases if you're trying to pass in nested popups or non-window-descendent elements.
        /// But that's an entirely different can of worms to figure out what we should be doing there.
        /// </summary>      
        private Rect GetRawElementRect(Window spotlightWindow)
        {
            if (spotlightWindow == null || PlacementTarget == null)
            {
                return CustomRect;
            }

            // For a Popup, the measured element is its Child, the content it displays, rather than
            // the Popup itself.
            var element = PlacementTarget is Popup ? (PlacementTarget as Popup).Child as FrameworkElement : PlacementTarget as FrameworkElement;

            // Also covers a target that is neither a FrameworkElement nor a Popup whose Child is
            // one.
            if (element == null)
            {
                return CustomRect;
            }

            // The element's top-left corner expressed in the spotlight window's coordinate space.
            var topLeftCenter = element.TranslatePoint(new Point(0, 0), spotlightWindow);
            Rect calculatedElementSize;
            // A non-zero CustomRect is relative to the element: its X and Y offset the element's
            // origin and its size replaces the element's. An element at (200,100) with CustomRect
            // (10,5,50,20) gives (210,105,50,20).
            if (CustomRect != new Rect(0, 0, 0, 0))
            {
                calculatedElementSize = new Rect(topLeftCenter.X+CustomRect.X, topLeftCenter.Y + CustomRect.Y, CustomRect.Width, CustomRect.Height);
            }
            else
            {
                calculatedElementSize = new Rect(topLeftCenter.X, topLeftCenter.Y, element.ActualWidth, element.ActualHeight);
            }

            return calculatedElementSize;
        }

        private Rect GetRawElementAsImageRect(Window spotlightWindow)
        {
            if (spotlightWindow == null || PlacementTarget == null)
            {
                return CustomRect;
            }

            // Unlike GetRawElementRect, a Popup here is measured from its own PlacementTarget, the
            // anchor it opens against, since the rect is built relative to that anchor below.
            var element = PlacementTarget is Popup
            ? (PlacementTarget as Popup).PlacementTarget as FrameworkElement
            : PlacementTarget as FrameworkElement;

            if (element == null)
            {
                return CustomRect;
            }

            // Convert element's local coordinates to spotlightWindow's
            var topLeftCenter = element.TranslatePoint(new Point(0, 0), spotlightWindow);

            var offset = 0.0;
            // Only Right alignment shifts the rect; Left and every other alignment leave offset at
            // 0.
            var currHA = HorizontalAlignment;

            switch (currHA)
            {
                case HorizontalAlignment.Left:
                    // no-op
                    break;
                case HorizontalAlignment.Right:
                {
#pragma warning disable CA1416 // Validate platform compatibility
                    // Expects PlacementTarget to be a Popup whenever HorizontalAlignment is Right.
                    // The offset lines up right edges: an anchor 100 wide with content 160 wide
                    // gives offset -60.
                    var child = (PlacementTarget as Popup).Child;
                    var childSize = child.DesiredSize;
    #pragma warning restore CA1416 // Validate platform compatibility
                    offset = element.ActualWidth- childSize.Width;
                }

                break;
            }

            // Popups are easy to get the rect from
            Rect elementRect;
#pragma warning disable CA1416 // Validate platform compatibility
            // The content rect starts directly below the anchor, shifted by the alignment offset,
            // pulled back by the padding, and sized from the Child's DesiredSize.
            if (PlacementTarget is Popup)
    #pragma warning restore CA1416 // Validate platform compatibility
            {
                topLeftCenter.Offset(offset- Padding.Left, element.ActualHeight-Padding.Top);
                elementRect = new Rect(topLeftCenter.X, topLeftCenter.Y,
#pragma warning disable CA1416 // Validate platform compatibility
                    (PlacementTarget as Popup).Child.DesiredSize.Width, (PlacementTarget as Popup).Child.DesiredSize.Height);
    #pragma warning restore CA1416 // Validate platform compatibility
            }
            else if (PlacementTarget is Window)
            {
                // the platformTarget is just a window, we can use it's ActualWidth/Height as a substitute for the popup desire size
                topLeftCenter.Offset(spotlightWindow.ActualWidth / 2 - element.ActualWidth / 2 - Padding.Left,
                    spotlightWindow.ActualHeight / 2 - element.ActualHeight / 2 - Padding.Top);
                // Centers a rect of the target window's desired size on the spotlight window: a
                // 1280x720 spotlight window and a 400x300 target move the origin by (440 -
                // Padding.Left, 210 - Padding.Top).
                elementRect = new Rect(topLeftCenter.X, topLeftCenter.Y, element.DesiredSize.Width,
                    element.DesiredSize.Height);
            }
            else
            {
                // Other targets keep their translated origin and use DesiredSize, not
                // ActualWidth/ActualHeight as GetRawElementRect does.
                elementRect = new Rect(topLeftCenter.X, topLeftCenter.Y, element.DesiredSize.Width,
                    element.DesiredSize.Height);
            }


            return elementRect;
        }

        /// <summary>
        /// For a Popup target, the size comes from its Child's DesiredSize, while the bitmap below
        /// is rendered from PlacementTarget itself without showing it.
        /// </summary>
        public Image GetPlacementTargetAsImage(DPI dpi)
        {
            FrameworkElement element;
            if (PlacementTarget is Popup)
            {
                element = (PlacementTarget as Popup).Child as FrameworkElement;
            } else
            {
                element = PlacementTarget as FrameworkElement;
            }

            var imageSource = PlacementTarget.RenderAsBitmapWithoutDisplaying(dpi);
            return new Image
            {
                Width = element.DesiredSize.Width,
                Height = element.DesiredSize.Height,
                Source = imageSource
            };
        }
    }
}
