/*
 * Maintains the attached property IsActive on the attached window, true by default. Minimizing
 * sets it to false and any other window state sets it to true. A hook added to the window's
 * message procedure once the window loads also sets it from window message 134. Detaching removes
 * both event handlers and the hook.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using Microsoft.Xaml.Behaviors;

namespace SnagitCommonDotNet.Behaviors
{
   public class NonClientStateWatcherBehavior : Behavior<Window>
   {
      public static readonly DependencyProperty IsActiveProperty = DependencyProperty.RegisterAttached
      (
         "IsActive",
         typeof(bool),
         typeof(NonClientStateWatcherBehavior),
         new FrameworkPropertyMetadata
         (
            true
         )
      );

      public static bool GetIsActive(DependencyObject d)
      {
         return (bool) d.GetValue(IsActiveProperty);
      }

      public static void SetIsActive(DependencyObject d, bool value)
      {
         d.SetValue(IsActiveProperty, value);
      }

      protected override void OnAttached()
      {
         AssociatedObject.Loaded         += OnAssociatedObjectLoaded;
         AssociatedObject.StateChanged   += OnAssociatedObjectStateChanged;
      }

      protected override void OnDetaching()
      {
         AssociatedObject.Loaded         -= OnAssociatedObjectLoaded;
         AssociatedObject.StateChanged   -= OnAssociatedObjectStateChanged;
         HwndSource? hwndSource = HwndSource.FromHwnd(new WindowInteropHelper(AssociatedObject).Handle);
         hwndSource?.RemoveHook(WndProc);
      }

      private void OnAssociatedObjectLoaded(object sender, RoutedEventArgs e)
      {
         // Added at Loaded, by which point the window has a native handle for HwndSource.FromHwnd
         // to find.
         HwndSource? hwndSource = HwndSource.FromHwnd(new WindowInteropHelper(AssociatedObject).Handle);
         hwndSource?.AddHook(WndProc);
      }

      private void OnAssociatedObjectStateChanged(object sender, EventArgs e)
      {
         AssociatedObject.SetValue(IsActiveProperty, AssociatedObject.WindowState != WindowState.Minimized);
      }

      private nint WndProc(nint hwnd, int msg, nint wParam, nint lParam, ref bool handled)
      {
         if (msg == 134)
         {
            // A wParam of 1 sets IsActive to true; any other value sets it to false.
            AssociatedObject.SetValue(IsActiveProperty, ((IntPtr)wParam).ToInt32() == 1);
         }

         // Leaves handled false, so the message still gets its normal processing.
         return IntPtr.Zero;
      }
   }
}
