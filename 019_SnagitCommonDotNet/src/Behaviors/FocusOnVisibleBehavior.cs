/*
 * Gives the attached element keyboard focus each time it becomes visible, setting Focusable first
 * so the focus request can take effect. Becoming hidden does nothing, and Focusable stays true
 * afterwards.
 */
using System.Windows;
using System.Windows.Input;
using Microsoft.Xaml.Behaviors;

namespace SnagitCommonDotNet.Behaviors
{
   public class FocusOnVisibleBehavior : Behavior<FrameworkElement>
   {
      protected override void OnAttached()
      {
         AssociatedObject.IsVisibleChanged += OnIsVisibleChanged;
         base.OnAttached();
      }

      protected override void OnDetaching()
      {
         AssociatedObject.IsVisibleChanged -= OnIsVisibleChanged;
         base.OnDetaching();
      }

      private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
      {
         if (e.NewValue is bool newValue && newValue)
         {
            AssociatedObject.Focusable = true;
            Keyboard.Focus(AssociatedObject);
         }
      }
   }
}
