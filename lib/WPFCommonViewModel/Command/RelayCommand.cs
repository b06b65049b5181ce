/*
 * ICommand that relays Execute and CanExecute to delegates.
 */
using System;
using System.Windows.Input;

namespace WPFCommonViewModel.Command
{
    public class RelayCommand : ICommand
    {
        private readonly Action _execute;
        private readonly Func<bool> _canExecute;

        public RelayCommand(Action execute, Func<bool> canExecute = null)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        /// <summary>
        /// Raised when WPF asks the commands to check again (CommandManager.InvalidateRequerySuggested).
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { if (_canExecute != null) RequeryHook.Add(value); }
            remove { if (_canExecute != null) RequeryHook.Remove(value); }
        }

        public bool CanExecute(object parameter)
        {
            return _canExecute == null || _canExecute();
        }

        public void Execute(object parameter)
        {
            _execute();
        }
    }

    public class RelayCommand<T> : ICommand
    {
        private readonly Action<T> _execute;
        private readonly Predicate<T> _canExecute;

        public RelayCommand(Action<T> execute, Predicate<T> canExecute = null)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { if (_canExecute != null) RequeryHook.Add(value); }
            remove { if (_canExecute != null) RequeryHook.Remove(value); }
        }

        public bool CanExecute(object parameter)
        {
            return _canExecute == null || _canExecute(Convert(parameter));
        }

        public void Execute(object parameter)
        {
            _execute(Convert(parameter));
        }

        /// <summary>
        /// A binding may hand in null for a value type (before it is ready): that becomes default(T).
        /// </summary>
        private static T Convert(object parameter)
        {
            return parameter is T value ? value : default(T);
        }
    }

    /// <summary>
    /// Kept apart so that the commands load without PresentationCore until a view subscribes.
    /// </summary>
    internal static class RequeryHook
    {
        public static void Add(EventHandler handler) { CommandManager.RequerySuggested += handler; }
        public static void Remove(EventHandler handler) { CommandManager.RequerySuggested -= handler; }
    }
}
