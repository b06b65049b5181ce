/*
 * Closes an open popup immediately when it becomes disabled. The popup animation is switched off
 * only for that close and then restored, so later openings animate as configured.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using Microsoft.Xaml.Behaviors;

namespace SnagitCommonDotNet.Behaviors {
    public sealed class ClosePopupIfDisabledBehavior : Behavior<Popup> {
        protected override void OnAttached() {
            AssociatedObject.IsEnabledChanged += OnAssociatedObjectIsEnabledChanged;
        }

        protected override void OnDetaching() {
            AssociatedObject.IsEnabledChanged -= OnAssociatedObjectIsEnabledChanged;
        }

        private void OnAssociatedObjectIsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e) {
            if (!AssociatedObject.IsEnabled && AssociatedObject.IsOpen) {
                var animation = AssociatedObject.PopupAnimation;
                // With no animation, IsOpen = false hides the popup at once instead of letting it
                // fade or slide out.
                AssociatedObject.PopupAnimation = PopupAnimation.None;
                AssociatedObject.IsOpen = false;
                AssociatedObject.PopupAnimation = animation;
            }
        }
    }
}
