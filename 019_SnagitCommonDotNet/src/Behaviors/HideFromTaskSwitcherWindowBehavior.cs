/*
 * Calls ExtendedWindowStylesHelper.SetToolWindow on the attached window once it has loaded, by
 * which point its native window handle exists.
 */
using System.Windows;
using Microsoft.Xaml.Behaviors;
using WPFCommonControls.Utilities;

namespace SnagitCommonDotNet.Behaviors
{
   public class HideFromTaskSwitcherWindowBehavior : Behavior<Window>
   {
      protected override void OnAttached()
      {
         AssociatedObject.Loaded += AssociatedObject_Loaded;
      }

      protected override void OnDetaching()
      {
         AssociatedObject.Loaded -= AssociatedObject_Loaded;
      }

      private void AssociatedObject_Loaded(object sender, RoutedEventArgs e)
      {
         ExtendedWindowStylesHelper.SetToolWindow(AssociatedObject, true);
      }
   }
}
