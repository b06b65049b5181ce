/*
 * Fades the attached element's opacity from FromValue to ToValue over FadeInDuration, starting as
 * soon as the behavior attaches; with the defaults that is 0 to 1 over one second.
 */
using System.Windows;
using System.Windows.Media.Animation;
using Microsoft.Xaml.Behaviors;

namespace SnagitCommonDotNet.Behaviors
{
   public class FadeInOnLoadBehavior : Behavior<FrameworkElement>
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

      public Duration FadeInDuration
      {
         get => (Duration) GetValue(FadeInDurationProperty);
         set => SetValue(FadeInDurationProperty, value);
      }

      protected override void OnAttached()
      {
         // The property values are read once here, so changes made after attaching do not affect
         // the fade. The element keeps ToValue when the fade ends, because DoubleAnimation holds
         // its final value by default.
         AssociatedObject?.BeginAnimation(UIElement.OpacityProperty, new DoubleAnimation(FromValue, ToValue, FadeInDuration));
      }

      public static readonly DependencyProperty FromValueProperty = DependencyProperty.Register
      (
         nameof(FromValue),
         typeof(double),
         typeof(FadeInOnLoadBehavior),
         new PropertyMetadata(0.0)
      );

      public static readonly DependencyProperty ToValueProperty = DependencyProperty.Register
      (
         nameof(ToValue),
         typeof(double),
         typeof(FadeInOnLoadBehavior),
         new PropertyMetadata(1.0)
      );

      public static readonly DependencyProperty FadeInDurationProperty = DependencyProperty.Register
      (
         nameof(FadeInDuration),
         typeof(Duration),
         typeof(FadeInOnLoadBehavior),
         new PropertyMetadata(new Duration(System.TimeSpan.FromSeconds(1.0)))
      );
   }
}
