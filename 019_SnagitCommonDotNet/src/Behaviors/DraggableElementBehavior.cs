/*
 * Lets an element be dragged while the left button is held, in one of two modes. If an
 * ItemsControl host is set, or is found up the visual tree through the IsDraggableElementHost
 * attached property, the host captures the mouse. A floating snapshot window then follows the
 * pointer, and moves and the release are reported to the bound commands along with the host and
 * payload. With no host, a system DoDragDrop runs instead, and a floating snapshot is shown only
 * when DraggingVisual is set. The snapshot window is a single static field shared by all
 * instances, and IsDragging reflects the drag state.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Effects;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Microsoft.Xaml.Behaviors;
using SnagitCommonDotNet.Utilities;
using ObsaDex.Win32;
using WPFCommonControls.Views;
using Point = System.Windows.Point;
using Vector = System.Windows.Vector;

namespace SnagitCommonDotNet.Behaviors {
    /// <summary>
    /// Argument for both commands: the host that captured the mouse and the payload captured when
    /// the drag started.
    /// </summary>
    public sealed class DraggableElementMouseCaptureCommandParameters {

        public DraggableElementMouseCaptureCommandParameters(ItemsControl draggingHost,
            object dragData) {
            DraggingHost = draggingHost;
            DragData = dragData;
        }

        public ItemsControl DraggingHost { get; }

        public object DragData { get; }
    }

    public sealed class DraggableElementBehavior : Behavior<FrameworkElement> {
        /// <summary>
        /// Win32 extended-style bit added to the snapshot window so that, as a layered transparent
        /// window, it lets mouse input pass to what lies beneath.
        /// </summary>
        private const int WS_EX_TRANSPARENT = 0x20;

        public static readonly DependencyProperty DraggingHostPanelProperty =
            DependencyProperty.Register("DraggingHostPanel", typeof(ItemsControl), typeof(DraggableElementBehavior), new PropertyMetadata(null));

        public static readonly DependencyProperty MouseCaptureMouseMoveCommandProperty =
            DependencyProperty.Register("MouseCaptureMouseMoveCommand", typeof(ICommand), typeof(DraggableElementBehavior), new PropertyMetadata(null));

        public static readonly DependencyProperty DragCompletedCommandProperty =
            DependencyProperty.Register("DragCompletedCommand", typeof(ICommand), typeof(DraggableElementBehavior), new PropertyMetadata(null));

        public static readonly DependencyProperty DragDataProperty =
            DependencyProperty.Register("DragData", typeof(Object), typeof(DraggableElementBehavior), new PropertyMetadata(null));

        public static readonly DependencyProperty DragDropEffectsProperty =
            DependencyProperty.Register("DragDropEffects", typeof(DragDropEffects), typeof(DraggableElementBehavior), new PropertyMetadata(DragDropEffects.None));

        public static readonly DependencyProperty DraggingVisualProperty =
            DependencyProperty.Register("DraggingVisual", typeof(FrameworkElement), typeof(DraggableElementBehavior), new PropertyMetadata(null));

        /// <summary>
        /// Binds two-way by default, so a bound source sees the value change when a drag starts and
        /// ends.
        /// </summary>
        public static readonly DependencyProperty IsDraggingProperty =
            DependencyProperty.Register("IsDragging", typeof(bool), typeof(DraggableElementBehavior), new FrameworkPropertyMetadata(false) { BindsTwoWayByDefault = true });

        /// <summary>
        /// This is the behavior's own switch, separate from the element's IsEnabled. When false,
        /// every mouse move is ignored.
        /// </summary>
        public static readonly DependencyProperty IsEnabledProperty =
            DependencyProperty.Register("IsEnabled", typeof(bool), typeof(DraggableElementBehavior), new PropertyMetadata(true));

        /// <summary>
        /// When true, the payload is cloned, but only if it implements ICloneable; otherwise the
        /// same object is passed.
        /// </summary>
        public static readonly DependencyProperty CloneDataProperty =
            DependencyProperty.Register("CloneData", typeof(bool), typeof(DraggableElementBehavior), new PropertyMetadata(false));

        /// <summary>
        /// Marks an ItemsControl as a drag host for the visual-tree search in the mouse-move
        /// handler.
        /// </summary>
        public static readonly DependencyProperty IsDraggableElementHostProperty =
            DependencyProperty.RegisterAttached("IsDraggableElementHost", typeof(bool), typeof(DraggableElementBehavior), new FrameworkPropertyMetadata(false));
        /// <summary>
        /// Static, so only one snapshot window exists at a time. A non-null value also means a
        /// host-mode drag is in progress, which blocks a restart.
        /// </summary>
        private static Window _draggingWindow;
        /// <summary>
        /// Payload captured at the start of a host-mode drag, handed to both commands, and cleared
        /// after the release.
        /// </summary>
        private Object _draggingData;

        public ItemsControl DraggingHostPanel {
            get => (ItemsControl)GetValue(DraggingHostPanelProperty);
            set => SetValue(DraggingHostPanelProperty, value);
        }

        public ICommand MouseCaptureMouseMoveCommand {
            get => (ICommand)GetValue(MouseCaptureMouseMoveCommandProperty);
            set => SetValue(MouseCaptureMouseMoveCommandProperty, value);
        }

        public ICommand DragCompletedCommand {
            get => (ICommand)GetValue(DragCompletedCommandProperty);
            set => SetValue(DragCompletedCommandProperty, value);
        }

        public Object DragData {
            get => GetValue(DragDataProperty);
            set => SetValue(DragDataProperty, value);
        }

        public DragDropEffects DragDropEffects {
            get => (DragDropEffects)GetValue(DragDropEffectsProperty);
            set => SetValue(DragDropEffectsProperty, value);
        }

        public FrameworkElement DraggingVisual {
            get => (FrameworkElement)GetValue(DraggingVisualProperty);
            set => SetValue(DraggingVisualProperty, value);
        }

        public bool IsDragging {
            get => (bool)GetValue(IsDraggingProperty);
            set => SetValue(IsDraggingProperty, value);
        }

        public bool IsEnabled {
            get => (bool)GetValue(IsEnabledProperty);
            set => SetValue(IsEnabledProperty, value);
        }

        public bool CloneData {
            get => (bool)GetValue(CloneDataProperty);
            set => SetValue(CloneDataProperty, value);
        }

        protected override void OnAttached() {
            AssociatedObject.MouseMove += AssociatedObjectMouseMove;
            AssociatedObject.GiveFeedback += AssociatedObjectGiveFeedback;
        }

        protected override void OnDetaching() {
            AssociatedObject.MouseMove -= AssociatedObjectMouseMove;
            AssociatedObject.GiveFeedback -= AssociatedObjectGiveFeedback;
        }

        private void AssociatedObjectMouseMove(Object sender, MouseEventArgs mouseEventArgs) {
            if (IsEnabled == false) {
                return;
            }

            if (!(sender is FrameworkElement) || mouseEventArgs.LeftButton != MouseButtonState.Pressed) {
                return;
            }

            // The host found here is stored in DraggingHostPanel, so later moves skip the search.
            if (DraggingHostPanel == null) {
                DraggingHostPanel = VisualTree.Instance.FindVisualAncestor<ItemsControl>(AssociatedObject, IsControlDraggableElementHost);
            }

            if (DraggingHostPanel != null) {
                // Further moves during a host-mode drag land here with the window already set and
                // do nothing, so capture and handlers are added only once.
                if (_draggingWindow == null) {
                    CreateDraggingVisual(DraggingVisual ?? AssociatedObject);

                    // Capture sends the host every move and the release, even when the pointer
                    // leaves its bounds.
                    DraggingHostPanel.CaptureMouse();

                    IsDragging = true;

                    DraggingHostPanel.MouseMove += CaptureElementMouseMove;
                    DraggingHostPanel.MouseUp += CaptureElementMouseUp;

                    _draggingData = GetDragData();
                }
            }
            else {
                if (DraggingVisual != null) {
                    CreateDraggingVisual(DraggingVisual);

                    IsDragging = true;

                    // DoDragDrop doesn't return until the drop or cancel, so the lines after it
                    // run when the drag has ended.
                    DragDrop.DoDragDrop(AssociatedObject, GetDragData(), DragDropEffects);

                    IsDragging = false;

                    StopFloatingVisual();
                }
                else {
                    IsDragging = true;
                    DragDrop.DoDragDrop(AssociatedObject, GetDragData(), DragDropEffects);

                    IsDragging = false;
                }
            }
        }

        private object GetDragData() {
            // Falls back to the element's DataContext when DragData is null; a null result is
            // passed on as null.
            var data = DragData ?? AssociatedObject.DataContext;

            if (CloneData) {
                if (data is ICloneable cand) {
                    return cand.Clone();
                }
            }

            return data;
        }

        private void CaptureElementMouseMove(Object sender, MouseEventArgs args) {
            // Executes without checking CanExecute, on every move while the host holds capture.
            MouseCaptureMouseMoveCommand?.Execute(new DraggableElementMouseCaptureCommandParameters(DraggingHostPanel, _draggingData));
            RenderDraggingVisualUnderMouse();
        }

        /// <summary>
        /// Ends a host-mode drag. The handlers are removed and capture is released before
        /// DragCompletedCommand runs, and the payload is cleared only afterwards so that the
        /// command still receives it.
        /// </summary>
        private void CaptureElementMouseUp(Object sender, EventArgs args) {
            IsDragging = false;
            StopFloatingVisual();
            DraggingHostPanel.MouseMove -= CaptureElementMouseMove;
            DraggingHostPanel.MouseUp -= CaptureElementMouseUp;
            DraggingHostPanel.ReleaseMouseCapture();

            if (DragCompletedCommand != null) {
                DragCompletedCommand.Execute(new DraggableElementMouseCaptureCommandParameters(DraggingHostPanel, _draggingData));
            }

            _draggingData = null;
        }

        /// <summary>
        /// GiveFeedback is raised repeatedly during DoDragDrop. When a dragging visual exists, the
        /// snapshot window is moved to the pointer and the default drag cursors are suppressed.
        /// </summary>
        private void AssociatedObjectGiveFeedback(Object sender, GiveFeedbackEventArgs e) {
            if (DraggingVisual != null) {
                RenderDraggingVisualUnderMouse();
                e.UseDefaultCursors = false;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Renders the element to a bitmap at its own DPI and fills a same-size, non-hit-testable
        /// rectangle with it, adding a soft drop shadow. The rectangle is hosted in a borderless,
        /// transparent, topmost window that doesn't appear in the taskbar.
        /// </summary>
        private static void CreateDraggingVisual(FrameworkElement frameworkElement) {
            var dpi = UtilityMethods.GetDpiOfVisual(frameworkElement);
            var brush =
                new ImageBrush(UtilityMethods.RenderVisualAsBitmap(frameworkElement, dpi.DpiX, dpi.DpiY));
            var rect = new Rectangle {
                Width = frameworkElement.ActualWidth,
                Height = frameworkElement.ActualHeight,
                IsHitTestVisible = false,
                Fill = brush,
                Effect = new DropShadowEffect {
                    Direction = 270,
                    ShadowDepth = 2,
                    BlurRadius = 10,
                    Opacity = .5
                }
            };

            _draggingWindow = new Window {
                SizeToContent = SizeToContent.WidthAndHeight,
                Content = rect,
                WindowStyle = WindowStyle.None,
                ResizeMode = ResizeMode.NoResize,
                AllowsTransparency = true,
                ShowInTaskbar = false,
                Topmost = true,
                Background = Brushes.Transparent,
                IsHitTestVisible = false
            };
            // Shown before the handle is read, because the window has no native handle until it is
            // shown.
            _draggingWindow.Show();
            var hwnd = new System.Windows.Interop.WindowInteropHelper(_draggingWindow).Handle;
            var currentWindowStyle = NativeMethods.GetWindowLong(hwnd, NativeMethods.GWL_EXSTYLE);
            NativeMethods.SetWindowLong(hwnd, NativeMethods.GWL_EXSTYLE,
                currentWindowStyle | WS_EX_TRANSPARENT);
            RenderDraggingVisualUnderMouse();
        }

        private static void RenderDraggingVisualUnderMouse() {
            if (_draggingWindow == null) {
                return;
            }

            // The pointer position is converted from pixels to points before positioning the
            // window in WPF units.
            var position = MouseUtils.GetMousePosition();
            ScaleUI.ConvertPixelsToPoints(ref position);
            // Left and Top become the pointer minus half the window size, which centres the window
            // on the pointer. For example, a 120×40 window with the pointer at (500, 300) gets
            // Left 440 and Top 280.
            var offset = OffsetFromCenterOfWindowToPoint(_draggingWindow, position);
            _draggingWindow.Left = offset.X;
            _draggingWindow.Top = offset.Y;
        }

        private static Vector OffsetFromCenterOfWindowToPoint(Window window, Point point) {
            var center = new Point(window.ActualWidth / 2.0d, window.ActualHeight / 2.0d);
            return new Vector(point.X - center.X, point.Y - center.Y);
        }

        /// <summary>
        /// Setting the field to null after Close lets the next drag create a new window and clears
        /// the in-progress guard.
        /// </summary>
        private static void StopFloatingVisual() {
            if (_draggingWindow != null) {
                _draggingWindow.Close();
                _draggingWindow = null;
            }
        }

        public static bool GetIsDraggableElementHost(DependencyObject d) {
            return (bool)d.GetValue(IsDraggableElementHostProperty);
        }

        public static void SetIsDraggableElementHost(DependencyObject d, bool value) {
            d.SetValue(IsDraggableElementHostProperty, value);
        }

        /// <summary>
        /// Predicate for FindVisualAncestor: an ancestor counts as a host only when its
        /// IsDraggableElementHost is true.
        /// </summary>
        private static bool IsControlDraggableElementHost(DependencyObject d) {
            return GetIsDraggableElementHost(d);
        }
    }
}
