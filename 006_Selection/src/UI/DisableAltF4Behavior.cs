/*
 * Intercepts Alt+F4 at the window. On each preview key-down where F4 and either Alt key are down,
 * the event is marked handled so later handlers of that key press see it as already dealt with.
 */
using System.Windows;
using System.Windows.Input;
using Microsoft.Xaml.Behaviors;

namespace Selection.UI
{
    public class DisableAltF4Behavior : Behavior<Window>
    {
        protected override void OnAttached()
        {
            if (AssociatedObject == null) { return; }

            AssociatedObject.PreviewKeyDown += AssociatedObject_PreviewKeyDown;
        }

        protected override void OnDetaching()
        {
            if (AssociatedObject == null) { return; }

            AssociatedObject.PreviewKeyDown -= AssociatedObject_PreviewKeyDown;
        }

        private void AssociatedObject_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // The live keyboard state is read instead of e.Key, because while Alt is held WPF
            // reports the pressed key as Key.System.
            if (Keyboard.IsKeyDown(Key.LeftAlt) || Keyboard.IsKeyDown(Key.RightAlt))
            {
                if (Keyboard.IsKeyDown(Key.F4))
                {
                    e.Handled = true;
                }
            }
        }
    }
}
