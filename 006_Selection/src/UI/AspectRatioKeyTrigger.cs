/*
 * Watches the modifier keys anywhere in the window that holds the associated element, and fires
 * the trigger's actions with an AspectRatio chosen from the Shift and Ctrl state. Hooking waits
 * for Loaded, because only then does the element sit in a visual tree whose root can be found;
 * Unloaded and OnDetaching remove the root handlers again. Every key down or key up, for any key,
 * re-reads both modifiers and invokes the actions. Releasing a modifier therefore also sends a new
 * ratio, ending at AspectRatioNone when neither key is held.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Xaml.Behaviors;

namespace Selection.UI
{
    public class AspectRatioKeyTrigger : TriggerBase<DependencyObject>
    {
        private FrameworkElement _associatedElement;
        private UIElement _associatedElementRoot;

        /// <summary>
        /// Switches the Shift-based mappings. When true, Shift with Ctrl yields AspectRatioNone and
        /// Shift alone yields 4:3. When false, they yield 4:3 and 1:1.
        /// </summary>
        public bool IsVideoLocking
        {
            get
            {
                return (bool)GetValue(IsVideoLockingProperty);
            }
            set
            {
                SetValue(IsVideoLockingProperty, value);
            }
        }

        public static readonly DependencyProperty IsVideoLockingProperty =
            DependencyProperty.Register("IsVideoLocking",
                typeof(bool),
                typeof(AspectRatioKeyTrigger),
                new PropertyMetadata(false));

        protected override void OnAttached()
        {
            if (AssociatedObject == null)
            {
                return;
            }

            // A target that is not a FrameworkElement gets no Loaded hook, so it never listens to
            // keys.
            _associatedElement = AssociatedObject as FrameworkElement;

            if (_associatedElement != null)
            {
                _associatedElement.Loaded += _associatedElement_Loaded;
                _associatedElement.Unloaded += _associatedElement_Unloaded;
            }

            base.OnAttached();
        }

        /// <summary>
        /// Climbs VisualTreeHelper parents to the topmost ancestor. result is overwritten at every
        /// step, so it ends as that ancestor cast to UIElement, or null if the top is not a
        /// UIElement.
        /// </summary>
        private static UIElement GetRoot(DependencyObject current)
        {
            UIElement result = null;
            while (current != null)
            {
                result = current as UIElement;
                current = VisualTreeHelper.GetParent(current);
            }

            return result;
        }

        private void _associatedElement_Loaded(object sender, RoutedEventArgs e)
        {
            // The key handlers go on the tree root, so key presses are seen even when focus is on
            // another element. The root is kept so that the same instance can be unhooked later.
            _associatedElementRoot = GetRoot(_associatedElement);
            _associatedElementRoot.PreviewKeyDown += _associatedElement_PreviewKeyPress;
            _associatedElementRoot.PreviewKeyUp += _associatedElement_PreviewKeyPress;
        }

        private void _associatedElement_Unloaded(object sender, RoutedEventArgs e)
        {
            _associatedElementRoot.PreviewKeyDown -= _associatedElement_PreviewKeyPress;
            _associatedElementRoot.PreviewKeyUp -= _associatedElement_PreviewKeyPress;
        }

        private void UpdateAspectRatioFromKeyState()
        {
            // Keyboard.IsKeyDown reads the current keyboard state, so the result reflects what is
            // held after this event, not which key caused it.
            bool isShiftDown = Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift);
            bool isCtrlDown = Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl);

            if (isShiftDown && isCtrlDown)
            {
                // InvokeActions passes the chosen AspectRatio as the parameter to every action
                // attached to this trigger.
                InvokeActions(IsVideoLocking ? AspectRatio.AspectRatioNone : AspectRatio.AspectRatio4x3);
            }
            else if (isShiftDown && !isCtrlDown)
            {
                InvokeActions(IsVideoLocking ? AspectRatio.AspectRatio4x3 : AspectRatio.AspectRatio1x1);
            }
            else if (isCtrlDown && !isShiftDown)
            {
                InvokeActions(AspectRatio.AspectRatio16x9);
            }
            else
            {
                InvokeActions(AspectRatio.AspectRatioNone);
            }
        }

        private void _associatedElement_PreviewKeyPress(object sender, KeyEventArgs e)
        {
            UpdateAspectRatioFromKeyState();
        }

        protected override void OnDetaching()
        {
            if (AssociatedObject == null)
            {
                return;
            }

            if (_associatedElement != null)
            {
                _associatedElement.Loaded -= _associatedElement_Loaded;
                _associatedElement.Unloaded -= _associatedElement_Unloaded;
            }

            // Root handlers exist only after a Loaded. The field is cleared so that a repeated
            // detach does nothing more.
            if (_associatedElementRoot != null)
            {
                _associatedElementRoot.PreviewKeyDown -= _associatedElement_PreviewKeyPress;
                _associatedElementRoot.PreviewKeyUp -= _associatedElement_PreviewKeyPress;
                _associatedElementRoot = null;
            }

            base.OnDetaching();
        }
    }
}
