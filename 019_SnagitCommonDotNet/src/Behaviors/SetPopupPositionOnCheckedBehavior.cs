/*
 * When the attached toggle button is checked, it is scrolled into view and Popup is anchored to
 * it. HorizontalOffset is nudged down and back up so the popup recomputes its placement and ends
 * at the same offset.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using Microsoft.Xaml.Behaviors;

namespace SnagitCommonDotNet.Behaviors
{
   public class SetPopupPositionOnCheckedBehavior : Behavior<ToggleButton>
   {
      public Popup Popup
      {
         get => (Popup) GetValue(PopupProperty);
         set => SetValue(PopupProperty, value);
      }

      public static readonly DependencyProperty PopupProperty = DependencyProperty.Register
      (
         nameof(Popup),
         typeof(Popup),
         typeof(SetPopupPositionOnCheckedBehavior),
         new PropertyMetadata(null)
      );

      protected override void OnAttached()
      {
         // Kept so that detaching unsubscribes from the same button that was subscribed.
         _attachedButton = AssociatedObject;
         _attachedButton.Checked += OnAttachedButtonChecked;

         base.OnAttached();
      }

      protected override void OnDetaching()
      {
         _attachedButton.Checked -= OnAttachedButtonChecked;
         base.OnDetaching();
      }

      private void OnAttachedButtonChecked(object sender, RoutedEventArgs routedEventArgs)
      {
         AssociatedObject.BringIntoView();

         // Requires Popup to be set before the button is first checked.
         Popup.PlacementTarget = _attachedButton;
         Popup.HorizontalOffset -= 1;
         Popup.HorizontalOffset += 1;
      }

      private ToggleButton _attachedButton;
   }
}
