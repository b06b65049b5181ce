/*
 * Keeps a help panel in the corner of a screen rectangle away from a tracked point. Changes to
 * Point or Screen both call UpdatePoint, and a Screen change also resizes and moves this control
 * on its Canvas to cover the whole rectangle. The corner is switched by setting the alignments of
 * the first visual child inside this full-screen control. The chosen corner is remembered in
 * _position, so it changes only when the point enters the other corner's zone.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Selection.UI
{
    /// <summary>
    /// Interaction logic for Help.xaml
    /// </summary>
    public partial class Help : UserControl
    {
        private enum HelpPosition
        {
            LowerLeft, UpperRight
        };

        public static readonly DependencyProperty IsExpandedProperty = DependencyProperty.Register("IsExpanded", typeof(bool), typeof(Help), new PropertyMetadata(false));
        /// <summary>
        /// The default of positive infinity marks Point as unset, and UpdatePoint does nothing
        /// until real coordinates arrive.
        /// </summary>
        public static readonly DependencyProperty PointProperty = DependencyProperty.Register("Point", typeof(Point), typeof(Help), new FrameworkPropertyMetadata(new Point(double.PositiveInfinity, double.PositiveInfinity), FrameworkPropertyMetadataOptions.AffectsRender, new PropertyChangedCallback(OnUpdatePoint)));
        public static readonly DependencyProperty ScreenProperty = DependencyProperty.Register("Screen", typeof(Rect), typeof(Help), new FrameworkPropertyMetadata(new Rect(0, 0, 0, 0), FrameworkPropertyMetadataOptions.None, new PropertyChangedCallback(OnUpdateScreen)));
        /// <summary>
        /// Null until the first placement, which then starts from UpperRight.
        /// </summary>
        private HelpPosition? _position;

        public Help()
        {
            InitializeComponent();
        }

        public bool IsExpanded
        {
            get { return (bool)GetValue(IsExpandedProperty); }
            set { SetValue(IsExpandedProperty, value); }
        }

        public Point Point
        {
            get { return (Point)GetValue(PointProperty); }
            set { SetValue(PointProperty, value); }
        }

        public Rect Screen
        {
            get { return (Rect)GetValue(ScreenProperty); }
            set { SetValue(ScreenProperty, value); }
        }

        private static void OnUpdatePoint(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var Help = (Help)d;
            Help.UpdatePoint(false);
        }

        private static void OnUpdateScreen(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var Help = (Help)d;
            Help.UpdatePoint(true);
        }

        private void UpdatePoint(bool screenChanged)
        {
            if (Screen.Width == 0 || Screen.Height == 0 || double.IsPositiveInfinity(Point.X) || double.IsPositiveInfinity(Point.Y))
            {
                return;
            }

            // Uses the first visual child as the panel. Its ActualWidth and ActualHeight define
            // the corner zones tested below.
            var helpControl = VisualTreeHelper.GetChildrenCount(this) > 0 ? VisualTreeHelper.GetChild(this, 0) as FrameworkElement : null;
            if (helpControl == null)
            {
                return;
            }

            // Starting from the last position means that a point outside both zones leaves the
            // panel where it is.
            HelpPosition position = _position ?? HelpPosition.UpperRight;

            // A point in the upper-right zone moves the panel to the lower left. For example, with
            // screen 0,0,1920,1080, a 300x200 panel and point (1800,100): 1800 > 1620 and 100 <
            // 200.
            if (Point.X > (Screen.Right - helpControl.ActualWidth) && Point.Y < (Screen.Top + helpControl.ActualHeight))
            {
                position = HelpPosition.LowerLeft;
            }

            // A point in the lower-left zone moves the panel back to the upper right. If both
            // tests pass, this later one wins.
            if (Point.X < (Screen.Left + helpControl.ActualWidth) && Point.Y > (Screen.Bottom - helpControl.ActualHeight))
            {
                position = HelpPosition.UpperRight;
            }

            // Also covers the first run, when Width or Height is NaN (unset) or zero.
            // Canvas.SetLeft and SetTop take effect only when the parent is a Canvas.
            if (screenChanged || double.IsNaN(Width) || double.IsNaN(Height) || Width == 0 || Height == 0)
            {
                Canvas.SetLeft(this, Screen.Left);
                Canvas.SetTop(this, Screen.Top);
                Width = Screen.Width;
                Height = Screen.Height;
            }

            // The alignments are reassigned only when the corner actually changes.
            if (position != _position)
            {
                _position = position;
                if (_position == HelpPosition.LowerLeft)
                {
                    helpControl.HorizontalAlignment = HorizontalAlignment.Left;
                    helpControl.VerticalAlignment = VerticalAlignment.Bottom;
                }
                else
                {
                    helpControl.HorizontalAlignment = HorizontalAlignment.Right;
                    helpControl.VerticalAlignment = VerticalAlignment.Top;
                }
            }
        }
    }
}
