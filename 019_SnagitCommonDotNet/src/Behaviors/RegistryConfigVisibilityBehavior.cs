/*
 * Shows or collapses the attached element once, at attach time, depending on whether a boolean
 * registry item equals VisibleValue, which defaults to true. Later registry changes are not picked
 * up.
 */
using System.Windows;
using System.Windows.Media.Animation;
using Microsoft.Xaml.Behaviors;
using SnagitCommonDotNet.Registry;

namespace SnagitCommonDotNet.Behaviors
{
   public class RegistryConfigVisibilityBehavior : Behavior<UIElement>
   {
      public BoolItem RegistryItem { get; set; }

      public bool VisibleValue { get; set; }

      public RegistryConfigVisibilityBehavior()
      {
         VisibleValue = true;
      }

      protected override void OnAttached()
      {
         var isVisible = RegistryConfig.GetValue(RegistryItem) == VisibleValue;
         AssociatedObject.Visibility = isVisible ? Visibility.Visible : Visibility.Collapsed;
      }
   }
}
