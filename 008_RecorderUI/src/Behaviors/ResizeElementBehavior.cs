/*
 * Lets the user resize an element placed on a Canvas by dragging with the mouse. The behavior is
 * an adapter: it forwards mouse down, move, up and leave to a ResizeElementLogic instance. Through
 * IResizeElementBehavior it also exposes the mouse position, the element's rectangle, mouse
 * capture, the cursor, modifier-driven aspect ratios and the drag commands. Rectangles and the
 * mouse position cross that boundary in device pixels, and FireDragCompleted converts back to
 * points before running its command. Mouse handlers are attached only while CanResize is true.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Xaml.Behaviors;
using RecorderUI.Utilities;
using ObsaDex.Win32;

namespace RecorderUI.Behaviors
{
   /// <summary>
   /// Element that allows a resizable element on a canvas to be resized.
   /// To override the default max and min sizes, they can be passed in as a binding.
   /// Defaults will be 64x64 as the min width/height, and 1920x1200 as the max.
   /// </summary>
   class ResizeElementBehavior : Behavior<FrameworkElement>, IResizeElementBehavior
   {
      private readonly ResizeElementLogic _logic;

      public ResizeElementBehavior()
      {
         // The logic object is created once per behavior instance and receives this instance as
         // its view of the element, plus helpers for screen bounds and system parameters.
         _logic = new ResizeElementLogic(this, new ScreenBoundsHelper(), new SystemParametersWrapper());
      }

      protected override void OnAttached()
      {
         if (AssociatedObject == null)
            return;

         // Subscribes only if resizing is enabled at attach time; later changes to CanResize add
         // or remove the handlers through OnCanResizeChanged.
         SetMouseActivity(listen: CanResize);
         AssociatedObject.Unloaded += AssociatedObject_Unloaded;
      }

      private void AssociatedObject_Unloaded(object sender, RoutedEventArgs e)
      {
         OnDetaching();
      }

      protected override void OnDetaching()
      {
         if (AssociatedObject == null)
            return;

         // Resets the application-wide override cursor, so a cursor set during a drag does not
         // remain after detach.
         CursorOverride = null;
         SetMouseActivity(listen: false);
         AssociatedObject.Unloaded -= AssociatedObject_Unloaded;
      }

      /// <summary>
      /// Tracks whether the mouse handlers are attached, so repeated calls with the same value
      /// neither subscribe twice nor unsubscribe twice. For example, OnDetaching after CanResize
      /// has already gone false removes nothing.
      /// </summary>
      private bool _listeningToMouseActivity = false;
      private void SetMouseActivity(bool listen)
      {
         if (listen && !_listeningToMouseActivity)
         {
            AssociatedObject.MouseDown += AssociatedObject_MouseDown;
            AssociatedObject.MouseMove += AssociatedObject_MouseMove;
            AssociatedObject.MouseUp += AssociatedObject_MouseUp;
            AssociatedObject.MouseLeave += AssociatedObject_MouseLeave;
            _listeningToMouseActivity = true;
         }
         else if (!listen && _listeningToMouseActivity)
         {
            AssociatedObject.MouseDown -= AssociatedObject_MouseDown;
            AssociatedObject.MouseMove -= AssociatedObject_MouseMove;
            AssociatedObject.MouseUp -= AssociatedObject_MouseUp;
            AssociatedObject.MouseLeave -= AssociatedObject_MouseLeave;
            _listeningToMouseActivity = false;
         }
      }

      /// <summary>
      /// The mouse handlers pass no event data to the logic object; it gets only what this behavior
      /// exposes, such as GetMousePostion and ElementPosition.
      /// </summary>
      private void AssociatedObject_MouseDown(object sender, MouseButtonEventArgs e)
      {
         _logic.MouseDown();
      }

      private void AssociatedObject_MouseLeave(object sender, MouseEventArgs e)
      {
         _logic.MouseLeave();
      }

      private void AssociatedObject_MouseUp(object sender, MouseButtonEventArgs e)
      {
         _logic.MouseUp();
      }

      private void AssociatedObject_MouseMove(object sender, MouseEventArgs e)
      {
         _logic.MouseMove();
      }

      public static readonly DependencyProperty MinWidthProperty = DependencyProperty.Register(nameof(MinWidth), typeof(int), typeof(ResizeElementBehavior), new PropertyMetadata(64));
      public int MinWidth
      {
         get { return this.GetValue<int>(MinWidthProperty); }
         set { SetValue(MinWidthProperty, value); }
      }

      public static readonly DependencyProperty MinHeightProperty = DependencyProperty.Register(nameof(MinHeight), typeof(int), typeof(ResizeElementBehavior), new PropertyMetadata(64));
      public int MinHeight
      {
         get { return this.GetValue<int>(MinHeightProperty); }
         set { SetValue(MinHeightProperty, value); }
      }

      public static readonly DependencyProperty MaxWidthProperty = DependencyProperty.Register(nameof(MaxWidth), typeof(int), typeof(ResizeElementBehavior), new PropertyMetadata(1920));
      public int MaxWidth
      {
         get { return this.GetValue<int>(MaxWidthProperty); }
         set { SetValue(MaxWidthProperty, value); }
      }

      public static readonly DependencyProperty MaxHeightProperty = DependencyProperty.Register(nameof(MaxHeight), typeof(int), typeof(ResizeElementBehavior), new PropertyMetadata(1200));
      public int MaxHeight
      {
         get { return this.GetValue<int>(MaxHeightProperty); }
         set { SetValue(MaxHeightProperty, value); }
      }

      public static readonly DependencyProperty ResizeMarginProperty = DependencyProperty.Register(nameof(ResizeMargin), typeof(int), typeof(ResizeElementBehavior), new PropertyMetadata(15));
      public int ResizeMargin
      {
         get { return this.GetValue<int>(ResizeMarginProperty); }
         set { SetValue(ResizeMarginProperty, value); }
      }

      /// <summary>
      /// Optional command, run when a drag starts with a null parameter; if no command is bound,
      /// nothing runs.
      /// </summary>
      public static readonly DependencyProperty DragStartedCommandProperty = DependencyProperty.Register(nameof(DragStartedCommand), typeof(ICommand), typeof(ResizeElementBehavior), new PropertyMetadata(null));
      public ICommand DragStartedCommand
      {
         get { return (ICommand)GetValue(DragStartedCommandProperty); }
         set { SetValue(DragStartedCommandProperty, value); }
      }

      /// <summary>
      /// Optional command, run when a drag ends with the final rectangle converted to points.
      /// </summary>
      public static readonly DependencyProperty DragCompletedCommandProperty = DependencyProperty.Register(nameof(DragCompletedCommand), typeof(ICommand), typeof(ResizeElementBehavior), new PropertyMetadata(null));
      public ICommand DragCompletedCommand
      {
         get { return (ICommand)GetValue(DragCompletedCommandProperty); }
         set { SetValue(DragCompletedCommandProperty, value); }
      }

      public static readonly DependencyProperty SnapToRoundedDimensionsProperty = DependencyProperty.Register(nameof(SnapToRoundedDimensions), typeof(bool), typeof(ResizeElementBehavior), new PropertyMetadata(true));
      public bool SnapToRoundedDimensions
      {
         get { return this.GetValue<bool>(SnapToRoundedDimensionsProperty); }
         set { SetValue(SnapToRoundedDimensionsProperty, value); }
      }

      /// <summary>
      /// The default comes from the ROUND_TO_2 constant declared below. As a compile-time constant
      /// it is already known when this static field is initialized, so the order of declarations
      /// does not matter.
      /// </summary>
      public static readonly DependencyProperty RoundDimensionsToProperty = DependencyProperty.Register(nameof(RoundDimensionsTo), typeof(int), typeof(ResizeElementBehavior), new PropertyMetadata(ROUND_TO_2));
      public int RoundDimensionsTo
      {
         get { return this.GetValue<int>(RoundDimensionsToProperty); }
         set { SetValue(RoundDimensionsToProperty, value); }
      }

      const int ROUND_TO_2 = 2;

      public static readonly DependencyProperty IsResizingProperty = DependencyProperty.Register(nameof(IsResizing), typeof(bool), typeof(ResizeElementBehavior), new PropertyMetadata(false));
      public bool IsResizing
      {
         get { return this.GetValue<bool>(IsResizingProperty); }
         set { SetValue(IsResizingProperty, value); }
      }

      /// <summary>
      /// Defaults to true. Its change callback attaches or removes the mouse handlers to match the
      /// new value.
      /// </summary>
      public static readonly DependencyProperty CanResizeProperty = DependencyProperty.Register(nameof(CanResize), typeof(bool), typeof(ResizeElementBehavior), new PropertyMetadata(true, OnCanResizeChanged));
      public bool CanResize
      {
         get { return this.GetValue<bool>(CanResizeProperty); }
         set { SetValue(CanResizeProperty, value); }
      }
      private static void OnCanResizeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
      {
         ((ResizeElementBehavior)d)?.SetMouseActivity((bool)e.NewValue);
      }

      /// <summary>
      /// Wraps Mouse.OverrideCursor, which applies to the whole application rather than this
      /// element, so a value set here shows everywhere until it is set back to null.
      /// </summary>
      public Cursor CursorOverride
      {
         get { return System.Windows.Input.Mouse.OverrideCursor; }
         set { System.Windows.Input.Mouse.OverrideCursor = value; }
      }

      /// <summary>
      /// Each of the three ratio modifier properties defaults to None, which keeps its forced ratio
      /// from ever applying.
      /// </summary>
      public static readonly DependencyProperty Force1X1ModifiersProperty = DependencyProperty.Register(nameof(Force1X1Modifiers), typeof(ModifierKeys), typeof(ResizeElementBehavior), new PropertyMetadata(ModifierKeys.None));
      public ModifierKeys Force1X1Modifiers
      {
         get { return this.GetValue<ModifierKeys>(Force1X1ModifiersProperty); }
         set { SetValue(Force1X1ModifiersProperty, value); }
      }

      public static readonly DependencyProperty Force16X9ModifiersProperty = DependencyProperty.Register(nameof(Force16X9Modifiers), typeof(ModifierKeys), typeof(ResizeElementBehavior), new PropertyMetadata(ModifierKeys.None));
      public ModifierKeys Force16X9Modifiers
      {
         get { return this.GetValue<ModifierKeys>(Force16X9ModifiersProperty); }
         set { SetValue(Force16X9ModifiersProperty, value); }
      }

      public static readonly DependencyProperty Force4X3ModifiersProperty = DependencyProperty.Register(nameof(Force4X3Modifiers), typeof(ModifierKeys), typeof(ResizeElementBehavior), new PropertyMetadata(ModifierKeys.None));
      public ModifierKeys Force4X3Modifiers
      {
         get { return this.GetValue<ModifierKeys>(Force4X3ModifiersProperty); }
         set { SetValue(Force4X3ModifiersProperty, value); }
      }

      public static readonly DependencyProperty EnableScalingRestrictionProperty = DependencyProperty.Register(nameof(EnableScalingRestriction), typeof(bool), typeof(ResizeElementBehavior), new PropertyMetadata(false));

      public bool EnableScalingRestriction
      {
         get { return this.GetValue<bool>(EnableScalingRestrictionProperty); }
         set { SetValue(EnableScalingRestrictionProperty, value); }
      }

      public bool Force1X1Ratio => ModifiersPressed(Force1X1Modifiers);

      public bool Force16X9Ratio => ModifiersPressed(Force16X9Modifiers);

      public bool Force4X3Ratio => ModifiersPressed(Force4X3Modifiers);

      /// <summary>
      /// Requires an exact match with the modifiers currently held, and None never matches. For
      /// example, with Control | Shift configured, holding only Control gives false, and holding
      /// Control, Shift and Alt also gives false.
      /// </summary>
      private static bool ModifiersPressed(ModifierKeys keys)
      {
         return keys != ModifierKeys.None && Keyboard.Modifiers == keys;
      }

      /// <summary>
      /// PointToScreen returns screen coordinates in device pixels, the same space ElementPosition
      /// reports in.
      /// </summary>
      public Point GetMousePostion()
      {
         return AssociatedObject.PointToScreen(Mouse.GetPosition(AssociatedObject));
      }

      /// <summary>
      /// The getter builds the rectangle from Canvas.Left, Canvas.Top and the actual size, in
      /// points, then scales it to pixels; the setter reverses that scaling. For example, under a
      /// 1.5 scale a 100-point width reads as 150 pixels.
      /// </summary>
      public Rect ElementPosition
      {
         get
         {
            // An unset Canvas.Left or Canvas.Top reads as NaN, so the element is expected to have
            // both set.
            var left = AssociatedObject.GetValue<double>(Canvas.LeftProperty);
            var top = AssociatedObject.GetValue<double>(Canvas.TopProperty);
            var currentRect = new Rect(left, top, AssociatedObject.ActualWidth, AssociatedObject.ActualHeight);
            return ObsaDex.Win32.ScaleUI.PointToPixelTransform.TransformBounds(currentRect);
         }
         set
         {
            var pointRect = ObsaDex.Win32.ScaleUI.PixelToPointTransform.TransformBounds(value);
            // SetCurrentValue changes the values without replacing any bindings on these
            // properties.
            AssociatedObject.SetCurrentValue(Canvas.LeftProperty, pointRect.Left);
            AssociatedObject.SetCurrentValue(Canvas.TopProperty, pointRect.Top);
            AssociatedObject.SetCurrentValue(FrameworkElement.WidthProperty, pointRect.Width);
            AssociatedObject.SetCurrentValue(FrameworkElement.HeightProperty, pointRect.Height);
         }
      }

      /// <summary>
      /// The null-conditional calls make capture and release do nothing when no element is
      /// attached.
      /// </summary>
      public void CaptureMouse()
      {
         AssociatedObject?.CaptureMouse();
      }

      public void ReleaseMouseCapture()
      {
         AssociatedObject?.ReleaseMouseCapture();
      }

      public void FireDragStarted()
      {
         DragStartedCommand?.Execute(null);
      }

      /// <summary>
      /// Converted back to points so that the command receives the same units as the element's
      /// layout properties.
      /// </summary>
      public void FireDragCompleted(Rect rect)
      {
         DragCompletedCommand?.Execute(ObsaDex.Win32.ScaleUI.PixelToPointTransform.TransformBounds(rect));
      }
   }
}
