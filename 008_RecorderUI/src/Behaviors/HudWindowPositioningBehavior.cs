/*
 * Keeps a HUD window placed next to a selection rectangle and lets the user drag it away from
 * there. Changes to the selection, display settings, HUD size, picture-in-picture corner, minimize
 * permission or custom position all lead into UpdatePosition. UpdatePosition either centers the
 * window on a user-chosen point or hands the selection, converted to pixels, to the window's
 * Positioner and moves the window to the result. The Positioner is shared state: the behavior
 * writes its flags and selection and reads back positions and placement. _updatingPosition stops
 * the behavior's own moves from being taken as user drags.
 */
using System;
using System.Windows;
using System.Windows.Data;
using Microsoft.Win32;
using Microsoft.Xaml.Behaviors;
using RecorderUI.Hud;
using WPFCommonControls.ExtensionMethods;
using WPFCommonControls.ViewModels;

namespace RecorderUI.Behaviors
{
   public sealed class HudWindowPositioningBehavior : Behavior<HudWindow>
   {
      /// <summary>
      /// Setting a new view model moves the PropertyChanged subscription from the old one to the
      /// new one and repositions at once, so any later property change on the selection triggers
      /// UpdatePosition. Setting null only unsubscribes and leaves the window where it is.
      /// </summary>
      public static readonly DependencyProperty SelectionRectProperty = DependencyProperty.Register(
      nameof(SelectionRect),
      typeof(RectangleViewModel),
      typeof(HudWindowPositioningBehavior),
      new PropertyMetadata(null, SelectionRectChanged));

      public RectangleViewModel SelectionRect
      {
         get { return (RectangleViewModel)GetValue(SelectionRectProperty); }
         set { SetValue(SelectionRectProperty, value); }
      }

      private static void SelectionRectChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
      {
         (sender as HudWindowPositioningBehavior)?.SelectionRectChanged(args.OldValue as RectangleViewModel, args.NewValue as RectangleViewModel);
      }

      private void SelectionRectChanged(RectangleViewModel oldValue, RectangleViewModel newValue)
      {
         if (oldValue != null)
            oldValue.PropertyChanged -= UpdatePositionHandler;

         if (newValue != null)
         {
            newValue.PropertyChanged += UpdatePositionHandler;
            UpdatePosition();
         }
      }

      /// <summary>
      /// UpdatePosition sets this true whenever the positioner asks to minimize. Because the
      /// minimize branch also tests it, it stays true on later updates until IsMinimizable turns
      /// false and clears it.
      /// </summary>
      public static readonly DependencyProperty ShowingMiniHudProperty = DependencyProperty.Register(
      nameof(ShowingMiniHud),
      typeof(bool),
      typeof(HudWindowPositioningBehavior),
      new PropertyMetadata(false));

      public bool ShowingMiniHud
      {
         get { return (bool)GetValue(ShowingMiniHudProperty); }
         set { SetValue(ShowingMiniHudProperty, value); }
      }

      public static readonly DependencyProperty IsMinimizableProperty = DependencyProperty.Register(
        nameof(IsMinimizable),
        typeof(bool),
        typeof(HudWindowPositioningBehavior),
        new PropertyMetadata(false, IsMinimizableChanged));

      /// <summary>
      /// True only while this behavior moves the window itself. During that time, location changes
      /// are not taken as a user drag and nested UpdatePosition calls return at once.
      /// </summary>
      private bool _updatingPosition;

      public bool IsMinimizable
      {
         get { return (bool)GetValue(IsMinimizableProperty); }
         set { SetValue(IsMinimizableProperty, value); }
      }

      private static void IsMinimizableChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
      {
         ((HudWindowPositioningBehavior)sender)?.MinimizeableChanged();
      }

      private void MinimizeableChanged()
      {
         // Clears the mini HUD only when minimizing is no longer allowed. If it is still allowed
         // the current value is kept, so true and false stays false.
         ShowingMiniHud = (IsMinimizable && ShowingMiniHud);
         if (AssociatedObject == null)
            return;
         AssociatedObject.Positioner.PrimaryHudMinimized = ShowingMiniHud;
         AssociatedObject.UpdateLayout();
         // Passing true skips the unchanged-selection shortcut in UpdatePosition, so the
         // positioner recomputes even though the selection did not move.
         UpdatePosition(true);
      }

      /// <summary>
      /// Center point of the HUD, recorded when the user drags it; while it is non-null it replaces
      /// the positioner's result.
      /// </summary>
      public static readonly DependencyProperty CustomPositionProperty = DependencyProperty.Register(
      nameof(CustomPosition),
      typeof(Point?),
      typeof(HudWindowPositioningBehavior),
      new PropertyMetadata(null, CustomPositionChanged));

      public Point? CustomPosition
      {
         get { return (Point?)GetValue(CustomPositionProperty); }
         set { SetValue(CustomPositionProperty, value); }
      }

      private static void CustomPositionChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
      {
         ((HudWindowPositioningBehavior)sender)?.UpdatePosition();
      }

      /// <summary>
      /// Only TopRight and BottomRight affect layout, by choosing whether the bottom-right area is
      /// reserved; any other value leaves the positioner's reserve setting as it was.
      /// </summary>
      public static readonly DependencyProperty PipPlacementProperty = DependencyProperty.Register(
         nameof(PipPlacement),
         typeof(PipPlacement),
         typeof(HudWindowPositioningBehavior),
         new PropertyMetadata(PipPlacement.BottomRight, PipPlacementChanged));

      public PipPlacement PipPlacement
      {
         get => (PipPlacement) GetValue(PipPlacementProperty);
            set => SetValue(PipPlacementProperty, value);
      }

      private static void PipPlacementChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
      {
           ((HudWindowPositioningBehavior)sender)?.UpdatePosition();
      }

      /// <summary>
      /// UpdatePosition writes the positioner's chosen placement onto the HUD window, and because
      /// the value inherits, elements inside the window can read it through GetHudPlacement.
      /// </summary>
      public static readonly DependencyProperty HudPlacementProperty =
        DependencyProperty.RegisterAttached(nameof(HudPlacement),
                                            typeof(HudPlacement),
                                            typeof(HudWindowPositioningBehavior),
                                            new FrameworkPropertyMetadata(HudPlacement.Inside, FrameworkPropertyMetadataOptions.Inherits));

      public static HudPlacement GetHudPlacement(UIElement target)
      {
         return (HudPlacement)target.GetValue(HudPlacementProperty);
      }

      public static void SetHudPlacement(UIElement target, HudPlacement value)
      {
         target.SetValue(HudPlacementProperty, value);
      }

      protected override void OnAttached()
      {
         if (AssociatedObject == null)
            return;

         // The positioner must know its window before the first UpdatePosition below computes
         // positions.
         AssociatedObject.Positioner.HudWindow = AssociatedObject;
         AssociatedObject.LocationChanged += OnAssociatedObjectLocationChanged;
         AssociatedObject.SizeChanged += OnSizeChanged;
         AssociatedObject.Unloaded += OnAssociatedObjectUnloaded;
         // This is a static event and keeps a reference to the behavior until it is removed.
         // OnDetaching removes it first, before checking for a window.
         SystemEvents.DisplaySettingsChanged += UpdatePositionHandler;
         UpdatePosition();
      }

      protected override void OnDetaching()
      {
         SystemEvents.DisplaySettingsChanged -= UpdatePositionHandler;

         if (AssociatedObject == null)
            return;

         AssociatedObject.Positioner.HudWindow = null;
         AssociatedObject.LocationChanged -= OnAssociatedObjectLocationChanged;
         AssociatedObject.SizeChanged -= OnSizeChanged;
         AssociatedObject.Unloaded -= OnAssociatedObjectUnloaded;
         // Removes the bindings on this behavior so bound sources stop feeding it after detach.
         BindingOperations.ClearAllBindings(this);
      }

      private void OnAssociatedObjectLocationChanged(object sender, EventArgs e)
      {
         var hud = AssociatedObject;

         // A move counts as a user drag only when the mouse is over the HUD, the left button is
         // down and the move did not come from UpdatePosition.
         if (!_updatingPosition && hud != null && hud.IsMouseOver && System.Windows.Input.Mouse.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
         {
            Point auxPoint = new Point(AssociatedObject.Left, AssociatedObject.Top);
            if (!double.IsNaN(AssociatedObject.ActualHeight) && !double.IsNaN(AssociatedObject.ActualWidth))
            {
               // Stores the center rather than the top-left corner. For example, Left 100, Top 50
               // and size 200x80 give (200, 90), and UpdatePosition later sets Left back to 200 -
               // 100 = 100.
               auxPoint += new Vector(AssociatedObject.ActualWidth / 2, AssociatedObject.ActualHeight / 2);
            }
            CustomPosition = auxPoint;
            AssociatedObject.Positioner.PrimaryHudManuallyPositioned = true;
         }
      }

      private void OnSizeChanged(object sender, SizeChangedEventArgs e)
      {
         // Size changes of one unit or less in both directions are ignored. For example, 300x100
         // to 300.5x100 does nothing, while 300x100 to 302x100 forces a reposition.
         if (Math.Abs(e.PreviousSize.Width - e.NewSize.Width) > 1 || Math.Abs(e.PreviousSize.Height - e.NewSize.Height) > 1)
         {
            UpdatePosition(hudSizeChanged: true);
         }
      }

      private void OnAssociatedObjectUnloaded(object sender, RoutedEventArgs e)
      {
         // Drops every subscription, including the static display-settings one, once the window
         // unloads.
         OnDetaching();
      }

      private void UpdatePositionHandler(object sender, EventArgs e)
      {
         UpdatePosition();
      }

      /// <summary>
      /// Holds the last selection rect the window was placed against. Together with the reserve
      /// flag, it lets UpdatePosition skip work when nothing relevant changed.
      /// </summary>
      private Rect _rectCurrentlyPositionedAgainst;
      private void UpdatePosition(bool hudSizeChanged = false)
      {

         // Returns before any computation while a move is in progress, before attach, without a
         // selection, or before the window has a measured size.
         if (_updatingPosition || AssociatedObject == null || SelectionRect == null || double.IsNaN(AssociatedObject.ActualWidth) || double.IsNaN(AssociatedObject.ActualHeight))
            return;

         var reserveBottomRight = AssociatedObject.Positioner.ReserveBottomRight;
         // For example, TopRight gives false and BottomRight gives true; any other placement keeps
         // the positioner's current value.
         if (PipPlacement is PipPlacement.TopRight or PipPlacement.BottomRight)
         {
            reserveBottomRight = PipPlacement == PipPlacement.BottomRight;
         }

         if (!hudSizeChanged && SelectionRect.Rect == _rectCurrentlyPositionedAgainst && reserveBottomRight == AssociatedObject.Positioner.ReserveBottomRight)
            return;
         // This is recorded before the custom-position branch, so a later call with the same rect
         // also returns early while a custom position is in use.
         _rectCurrentlyPositionedAgainst = SelectionRect.Rect;

         AssociatedObject.Positioner.ReserveBottomRight = reserveBottomRight;
         AssociatedObject.Positioner.PrimaryHudMinimizable = this.IsMinimizable;
         // A custom position takes priority: the positioner is told the HUD is manually placed and
         // not minimizable, and the window is centered on the point without asking the positioner.
         if (CustomPosition != null)
         {
            AssociatedObject.Positioner.PrimaryHudManuallyPositioned = true;
            AssociatedObject.Positioner.PrimaryHudMinimizable = false;
            _updatingPosition = true;
            AssociatedObject.Left = CustomPosition.Value.X - (AssociatedObject.ActualWidth / 2.0);
            AssociatedObject.Top = CustomPosition.Value.Y - (AssociatedObject.ActualHeight / 2.0);
            _updatingPosition = false;
            return;
         }

         var rect = SelectionRect.Rect;
         // The view model's rect is in points. It is converted to pixels for the positioner on a
         // local copy, since Rect is a struct, so the view model itself is unchanged.
         ObsaDex.Win32.ScaleUI.ConvertPointsToPixels(ref rect);
         AssociatedObject.Positioner.Selection = rect;

         var result = AssociatedObject.Positioner.UpdatePositions();
         var primaryHudPos = result.PrimaryHudPos;
         // Set on the window itself so that inheriting descendants receive the placement.
         AssociatedObject.SetValue(HudPlacementProperty, result.HudPlacement);

         // The window switches to the mini layout and is laid out first, so
         // UpdateMinimizedPositions works from the minimized size rather than the full one.
         if (result.ShouldMinimize || ShowingMiniHud)
         {
            ShowingMiniHud = true;
            AssociatedObject.Positioner.PrimaryHudMinimized = true;
            AssociatedObject.UpdateLayout();
            Dispatcher.Invoke(() => { /* ensure layout has updated before we check positions. */ }, System.Windows.Threading.DispatcherPriority.Normal);
            primaryHudPos = AssociatedObject.Positioner.UpdateMinimizedPositions().PrimaryHudPos;
         }

         // A NaN coordinate from the positioner leaves the window where it is.
         if (double.IsNaN(primaryHudPos.X) || double.IsNaN(primaryHudPos.Y))
            return;

         // The flag stays set across the move and the layout pass, so the LocationChanged raised
         // by MoveWindow is not saved as a CustomPosition.
         _updatingPosition = true;
         AssociatedObject.MoveWindow(primaryHudPos.X, primaryHudPos.Y);
         AssociatedObject.UpdateLayout();
         Dispatcher.Invoke(() => { /* ensure layout has updated before we check positions. */ }, System.Windows.Threading.DispatcherPriority.Normal);

         _updatingPosition = false;
      }
   }
}
