// Stand-in (part of the Microsoft.Xaml.Behaviors replacement): a trigger that runs its actions,
// with the KeyEventArgs, when a key with the given modifiers goes down (or up) on its element.
using System.Windows;
using System.Windows.Input;

namespace Microsoft.Xaml.Behaviors.Input
{
    public enum KeyTriggerFiredOn
    {
        KeyDown,
        KeyUp
    }

    public class KeyTrigger : TriggerBase<UIElement>
    {
        public static readonly DependencyProperty KeyProperty =
            DependencyProperty.Register("Key", typeof(Key), typeof(KeyTrigger));

        public static readonly DependencyProperty ModifiersProperty =
            DependencyProperty.Register("Modifiers", typeof(ModifierKeys), typeof(KeyTrigger));

        public static readonly DependencyProperty FiredOnProperty =
            DependencyProperty.Register("FiredOn", typeof(KeyTriggerFiredOn), typeof(KeyTrigger));

        public Key Key
        {
            get => (Key)GetValue(KeyProperty);
            set => SetValue(KeyProperty, value);
        }

        public ModifierKeys Modifiers
        {
            get => (ModifierKeys)GetValue(ModifiersProperty);
            set => SetValue(ModifiersProperty, value);
        }

        public KeyTriggerFiredOn FiredOn
        {
            get => (KeyTriggerFiredOn)GetValue(FiredOnProperty);
            set => SetValue(FiredOnProperty, value);
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            // Subscribes on the associated element itself. The library's KeyTrigger hooks the key
            // events of the element's root, usually its window, so keys pressed anywhere in that
            // window reach it.
            if (FiredOn == KeyTriggerFiredOn.KeyDown)
                AssociatedObject.KeyDown += OnKey;
            else
                AssociatedObject.KeyUp += OnKey;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.KeyDown -= OnKey;
            AssociatedObject.KeyUp -= OnKey;
            base.OnDetaching();
        }

        private void OnKey(object sender, KeyEventArgs e)
        {
            Key key = e.Key == Key.System ? e.SystemKey : e.Key;
            if (key == Key && Keyboard.Modifiers == Modifiers)
                InvokeActions(e);
        }
    }
}
