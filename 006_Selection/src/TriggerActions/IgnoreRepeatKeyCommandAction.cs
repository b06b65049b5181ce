/*
 * Provides a XAML trigger action that runs a bound command with its bound parameter. Key events
 * marked as auto-repeat are dropped, so holding a key down executes the command once.
 */
using System.Windows;
using System.Windows.Input;
using Microsoft.Xaml.Behaviors;
using ICommand = System.Windows.Input.ICommand;

namespace Selection.TriggerActions
{ // https://stackoverflow.com/a/14998948
    public class IgnoreRepeatKeyCommandAction : TriggerAction<UIElement>
    {
        /// <summary>
        /// Command and CommandParameter are dependency properties so they can be data-bound in the
        /// trigger markup; both default to null.
        /// </summary>
        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register(
            nameof(Command), typeof(ICommand), typeof(IgnoreRepeatKeyCommandAction), new PropertyMetadata(default(ICommand)));

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public static readonly DependencyProperty CommandParameterProperty = DependencyProperty.Register(
            nameof(CommandParameter), typeof(object), typeof(IgnoreRepeatKeyCommandAction), new PropertyMetadata(default(object)));

        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        protected override void Invoke(object parameter)
        {
            // Non-key triggers always pass through, and with no command bound nothing runs. The
            // trigger's own argument is not forwarded, only CommandParameter.
            if (parameter is KeyEventArgs eventArgs && eventArgs.IsRepeat)
            {
                return;
            }
            Command?.Execute(CommandParameter);
        }
    }
}
