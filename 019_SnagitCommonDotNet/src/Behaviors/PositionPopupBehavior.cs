/*
 * Re-anchors a Popup to the attached element whenever a button inside it is clicked, and nudges an
 * already open popup so it recomputes its position.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Microsoft.Xaml.Behaviors;

namespace SnagitCommonDotNet.Behaviors
{
   public class PositionPopupBehavior : Behavior<FrameworkElement>
   {
      public Popup Popup
      {
         get => (Popup) GetValue(PopupProperty);
         set => SetValue(PopupProperty, value);
      }

      public static readonly DependencyProperty PopupProperty = DependencyProperty.Register(
         nameof(Popup),
         typeof(Popup),
         typeof(PositionPopupBehavior),
         new PropertyMetadata(null));

      protected override void OnAttached()
      {
         // Handling the routed ButtonBase.ClickEvent here catches clicks that bubble up from any
         // button within the element.
         AssociatedObject.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(AssociatedObjectButtonClick));
      }

      private void AssociatedObjectButtonClick(object sender, RoutedEventArgs e)
      {
         if (Popup == null)
         {
            return;
         }

         Popup.PlacementTarget = AssociatedObject;
         if (Popup.IsOpen)
         {
            // redraw popup
            var offset = Popup.HorizontalOffset;
            // Moving the offset by one and back makes the popup reposition against the new
            // PlacementTarget while ending at the same offset.
            Popup.HorizontalOffset = offset + 1;
            Popup.HorizontalOffset = offset;
         }
      }
   }
}
