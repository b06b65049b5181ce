/*
 * Hosts the selection UI in a WPF window and converts rectangles, points and sizes between
 * virtual-screen pixels and window-relative WPF points. After the window loads, the first layout
 * pass sends one capture-window-shown timing notification. The selection-window interface is met
 * by forwarding Show, Close and DataContext to the Window's own members.
 */
namespace Selection.UI
{
    using System;
    using System.Windows;

    /// <summary>
    /// Interaction logic for SelectionWindow.xaml
    /// </summary>
    public partial class SelectionWindow : Window, ISelectionWindow
    {
        /// <summary>
        /// Latches after the first layout pass following Loaded, so the timing notification is sent
        /// once even if LayoutUpdated is raised again.
        /// </summary>
        private bool _captureWindowShown;

        public SelectionWindow()
        {
            InitializeComponent();
            this.Loaded += SelectionWindow_Loaded;
        }
        private void SelectionWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // LayoutUpdated is hooked only after Loaded, so layout passes before the window has
            // loaded do not count as it being shown.
            this.LayoutUpdated += SelectionWindow_LayoutUpdated;
        }
        // We need to know when the capture window is visible for timings
        // Unfortunately this fires multiple times.
        private void SelectionWindow_LayoutUpdated(object sender, EventArgs e)
        {
            if (!_captureWindowShown)
            {
                _captureWindowShown = true;
                this.LayoutUpdated -= SelectionWindow_LayoutUpdated;

                // notify parent that capture window is shown
                CaptureTiming.FireCaptureWindowShown();
            }
        }

        /// <summary>converts a rectangle in virtual screen pixels to have its coordiantes relative to this window (ie in WPF points</summary>
        public Rect ScreenToWindow(Rect rectScreen)
        {
            Rect rectWindow = rectScreen;
            // Pixels are scaled to points before the virtual-screen origin is subtracted, so the
            // subtraction is in points; WindowToScreen undoes this in reverse order.
            rectWindow = ObsaDex.Win32.ScaleUI.ConvertPixelsToPoints(rectWindow);
            rectWindow.Offset(-ObsaDex.Win32.VirtualScreen.Left, -ObsaDex.Win32.VirtualScreen.Top);

            return rectWindow;
        }

        public Point ScreenToWindow(Point ptScreen)
        {
            Point ptWindow = ptScreen;
            ObsaDex.Win32.ScaleUI.ConvertPixelsToPoints(ref ptWindow);
            ptWindow.Offset(-ObsaDex.Win32.VirtualScreen.Left, -ObsaDex.Win32.VirtualScreen.Top);

            return ptWindow;
        }

        public System.Windows.Size ScreenToWindow(System.Windows.Size ptScreen)
        {
            // Sizes are only scaled, never offset, because moving the origin does not change a
            // width or height.
            Point pt = new Point(ptScreen.Width, ptScreen.Height);
            ObsaDex.Win32.ScaleUI.ConvertPixelsToPoints(ref pt);
            return new System.Windows.Size(pt.X, pt.Y);
        }


        public Rect WindowToScreen(Rect rectWindow)
        {
            Rect rectScreen = rectWindow;
            // The origin is added back while still in points, then the result is scaled to pixels,
            // reversing ScreenToWindow.
            rectScreen.Offset(ObsaDex.Win32.VirtualScreen.Left, ObsaDex.Win32.VirtualScreen.Top);
            ObsaDex.Win32.ScaleUI.ConvertPointsToPixels(ref rectScreen);

            return rectScreen;
        }

        public Point WindowToScreen(Point ptWindow)
        {
            Point ptScreen = ptWindow;
            ptScreen.Offset(ObsaDex.Win32.VirtualScreen.Left, ObsaDex.Win32.VirtualScreen.Top);
            ptScreen = ObsaDex.Win32.ScaleUI.ConvertPointsToPixels(ptScreen);

            return ptScreen;
        }

        public System.Windows.Size WindowToScreen(System.Windows.Size sizeWindow)
        {
            Point pt = new Point(sizeWindow.Width, sizeWindow.Height);
            pt = ObsaDex.Win32.ScaleUI.ConvertPointsToPixels(pt);
            return new System.Windows.Size(pt.X, pt.Y);
        }

        /// <summary>
        /// These explicit interface members forward to the Window's own Show, DataContext and
        /// Close.
        /// </summary>
        void ISelectionWindow.Show()
        {
            Show();
        }

        object ISelectionWindow.DataContext
        {
            get { return DataContext; }
            set { DataContext = value; }
        }

        void ISelectionWindow.Close()
        {
            Close();
        }
    }
}
