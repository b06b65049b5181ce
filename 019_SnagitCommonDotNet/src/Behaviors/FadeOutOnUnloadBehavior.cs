/*
 * Delays closing the window that contains the attached element until the element has faded out.
 * After the element loads, the behavior finds its Window ancestor and handles Closing. The first
 * close request is cancelled and an opacity animation from FromValue to ToValue starts, 1 to 0
 * over one second by default. When it completes, the element is collapsed and the window is closed
 * again, this time without being cancelled.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media.Animation;
using Microsoft.Xaml.Behaviors;
using WPFCommonControls.ExtensionMethods;

namespace SnagitCommonDotNet.Behaviors
{
   public class FadeOutOnUnloadBehavior : Behavior<FrameworkElement>
   {
      public double FromValue
      {
         get => (double) GetValue(FromValueProperty);
         set => SetValue(FromValueProperty, value);
      }

      public double ToValue
      {
         get => (double) GetValue(ToValueProperty);
         set => SetValue(ToValueProperty, value);
      }

      public Duration FadeOutDuration
      {
         get => (Duration) GetValue(FadeOutDurationProperty);
         set => SetValue(FadeOutDurationProperty, value);
      }

      protected override void OnAttached()
      {
         base.OnAttached();
         _associatedElement = AssociatedObject;
         if (_associatedElement != null)
         {
            _associatedElement.Loaded += OnLoaded;
         }
      }

      protected override void OnDetaching()
      {
         if (_associatedElement != null)
         {
            _associatedElement.Loaded -= OnLoaded;
         }

         if (_parentWindow != null)
         {
            _parentWindow.Closing -= OnClosing;
         }

         base.OnDetaching();
      }

      private void OnLoaded(object sender, RoutedEventArgs e)
      {
         // The ancestor is looked up at Loaded, once the element is part of a window's visual
         // tree.
         _parentWindow = _associatedElement.FindVisualAncestor<Window>();
         if (_parentWindow != null)
         {
            _parentWindow.Closing += OnClosing;
         }
      }

      private void OnClosing(object sender, CancelEventArgs e)
      {
         // An element that is missing or not visible has nothing to fade, so the close proceeds
         // immediately.
         if (_associatedElement == null || !_associatedElement.IsVisible)
         {
            return;
         }

         if (_parentWindow != null)
         {
            // Unsubscribing before the fade means the second Close, issued when the animation
            // completes, is not cancelled again.
            _parentWindow.Closing -= OnClosing;
            _parentWindow = null;
         }

         StartFadeOutAnimation();
         if (e != null)
         {
            // Cancelling keeps the window open while the animation runs.
            e.Cancel = true;
         }
      }

      private void StartFadeOutAnimation()
      {
         DoubleAnimation? animation = new DoubleAnimation(FromValue, ToValue, FadeOutDuration);
         animation.Completed += (_, _) =>
         {
            if (_associatedElement != null)
            {
               _associatedElement.Visibility = Visibility.Collapsed;
            }
            // _parentWindow was set to null in OnClosing before the animation started, so the
            // window is looked up again to close it for real.
            _associatedElement?.FindVisualAncestor<Window>()?.Close();
         };
         _associatedElement?.BeginAnimation(UIElement.OpacityProperty, animation);
      }

      /// <summary>
      /// Cleared on the first handled close so that the handler acts only once per subscription.
      /// </summary>
      private Window? _parentWindow;

      private FrameworkElement? _associatedElement;

      public static readonly DependencyProperty FromValueProperty = DependencyProperty.Register(
         nameof(FromValue),
         typeof(double),
         typeof(FadeOutOnUnloadBehavior),
         new PropertyMetadata(1.0));

      public static readonly DependencyProperty ToValueProperty = DependencyProperty.Register(
         nameof(ToValue),
         typeof(double),
         typeof(FadeOutOnUnloadBehavior),
         new PropertyMetadata(0.0));

      public static readonly DependencyProperty FadeOutDurationProperty = DependencyProperty.Register(
         nameof(FadeOutDuration),
         typeof(Duration),
         typeof(FadeOutOnUnloadBehavior),
         new PropertyMetadata(new Duration(TimeSpan.FromSeconds(1.0))));
   }
}
