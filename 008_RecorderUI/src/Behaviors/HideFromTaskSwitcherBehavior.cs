/*
 * Attaches to a Window, waits for its Loaded event, then passes the window to
 * ExtendedWindowStylesHelper.SetToolWindow with true, and unsubscribes when detached.
 */
namespace RecorderUI.Behaviors {
    using System.Windows;
    using Microsoft.Xaml.Behaviors;
    using WPFCommonControls.Utilities;

    /// <summary>
    /// Hides the window from the task switcher.
    /// </summary>
    public class HideFromTaskSwitcherBehavior : Behavior<Window> {
        protected override void OnAttached() {
            if (AssociatedObject == null) {
                return;
            }

            // The style is set from the Loaded handler rather than here, so it runs only once the
            // window has loaded.
            this.AssociatedObject.Loaded += this.AssociatedObject_Loaded;
        }

        protected override void OnDetaching() {
            if (AssociatedObject == null) {
                return;
            }

            // Unsubscribing stops a detached behavior from still changing this window.
            this.AssociatedObject.Loaded -= this.AssociatedObject_Loaded;
        }
        
        private void AssociatedObject_Loaded(object sender, RoutedEventArgs e) {
            if (AssociatedObject == null) {
                return;
            }

            ExtendedWindowStylesHelper.SetToolWindow(AssociatedObject, true);
        }
    }
}
