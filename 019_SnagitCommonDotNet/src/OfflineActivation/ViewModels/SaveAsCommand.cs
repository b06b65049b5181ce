using System;
using System.Windows.Input;

using SnagitCommonDotNetRes;

using SnagitCommonDotNet.OfflineActivation.Wrappers;

namespace SnagitCommonDotNet.OfflineActivation.ViewModels
{
    /// <summary>
    /// Saves a parameter's text to a file the user picks and shows an error callback if writing
    /// fails.
    /// </summary>
    public class SaveAsCommand : ICommand
    {
        /// <inheritdoc cref="ICommand.CanExecuteChanged"/>
        public event EventHandler CanExecuteChanged;

        /// <inheritdoc cref="ICommand.CanExecuteChanged"/>
        protected virtual void OnCanExecuteChanged(object sender, EventArgs e)
        {
            CanExecuteChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// Creates a new instance of <see cref="SaveAsCommand"/>.
        /// </summary>
        public SaveAsCommand(ISaveFileDialogWrapper saveFileDialogWrapper, WriteAllTextFunction writeAllTextFunction, ShowDialogFunction showDialogFunction)
        {
            _saveFileDialogWrapper = saveFileDialogWrapper ?? throw new ArgumentNullException(nameof(saveFileDialogWrapper));
            _writeAllTextFunction = writeAllTextFunction ?? throw new ArgumentNullException(nameof(writeAllTextFunction));
            _showDialogFunction = showDialogFunction ?? throw new ArgumentNullException(nameof(showDialogFunction));
        }

        /// <summary>
        /// Determines whether or not the execution can operate.
        /// </summary>
        /// <param name="parameter">Not used.</param>
        /// <returns>Always true.</returns>
        public bool CanExecute(object parameter)
        {
            // This always returns true, so CanExecuteChanged is never needed by the code shown.
            return true;
        }

        /// <summary>
        /// Executes the command to save a file to a given path. Will show a save dialog.
        /// </summary>
        /// <param name="parameter">The object whose text is saved.</param>
        public void Execute(object parameter)
        {
            // A null parameter throws before any dialog appears. Otherwise the parameter's
            // ToString text is what gets saved.
            if (parameter == null) { throw new ArgumentNullException(nameof(parameter)); }

            // A fresh dialog is created on every execution, so the filter must be set after this
            // line.
            _saveFileDialogWrapper.CreateFileDialog();
            // "*.txt" is inserted into the localized filter format string.
            _saveFileDialogWrapper.Filter = string.Format(Resources.IDS_License_Save_As_Filter, "*.txt");
            if (_saveFileDialogWrapper.ShowDialog())
            {
                try
                {
                    // Any write exception is swallowed after the error callback runs, so callers
                    // never see it.
                    _writeAllTextFunction(_saveFileDialogWrapper.FileName, parameter.ToString());
                }
                catch (Exception)
                {
                    _showDialogFunction();
                }
            }
        }

        private readonly ISaveFileDialogWrapper _saveFileDialogWrapper;
        private readonly WriteAllTextFunction _writeAllTextFunction;
        private readonly ShowDialogFunction _showDialogFunction;
    }
}
