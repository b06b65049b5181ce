/*
 * Lets XAML run an ICommand from a trigger such as an event. The four dependency properties can be
 * bound, and Invoke picks the parameter, then runs the command only if it accepts that parameter.
 */
using System.Windows;
using System.Windows.Input;
using Microsoft.Xaml.Behaviors;

namespace WPFCommonControls.Triggers
{
    /// <summary>
    /// Runs a command when its trigger fires. The parameter is CommandParameter when set, else the trigger's
    /// argument, passed through EventArgsConverter (with EventArgsConverterParameter) when one is set.
    /// </summary>
    public class InvokeCommandAction : TriggerAction<DependencyObject>
    {
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register("Command", typeof(ICommand), typeof(InvokeCommandAction));

        public static readonly DependencyProperty CommandParameterProperty =
            DependencyProperty.Register("CommandParameter", typeof(object), typeof(InvokeCommandAction));

        public static readonly DependencyProperty EventArgsConverterProperty =
            DependencyProperty.Register("EventArgsConverter", typeof(IEventArgsConverter), typeof(InvokeCommandAction));

        public static readonly DependencyProperty EventArgsConverterParameterProperty =
            DependencyProperty.Register("EventArgsConverterParameter", typeof(object), typeof(InvokeCommandAction));

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        public IEventArgsConverter EventArgsConverter
        {
            get { return (IEventArgsConverter)GetValue(EventArgsConverterProperty); }
            set { SetValue(EventArgsConverterProperty, value); }
        }

        public object EventArgsConverterParameter
        {
            get { return GetValue(EventArgsConverterParameterProperty); }
            set { SetValue(EventArgsConverterParameterProperty, value); }
        }

        protected override void Invoke(object parameter)
        {
            // A CommandParameter bound to null counts as unset, so the trigger's argument is used
            // instead. The converter sees the raw trigger argument and its own parameter, and
            // whatever it returns, null included, goes to the command.
            object commandParameter = CommandParameter ?? (EventArgsConverter != null ? EventArgsConverter.Convert(parameter, EventArgsConverterParameter) : parameter);
            // With no Command bound, the trigger does nothing. CanExecute is asked with the same
            // parameter that Execute would get, so a command that refuses is skipped silently.
            if (Command != null && Command.CanExecute(commandParameter))
            {
                Command.Execute(commandParameter);
            }
        }
    }
}
