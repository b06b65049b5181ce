/*
 * Shows one progress window per instance and keeps its view model, the taskbar button's progress
 * and a cancel flag in step. Show must come first: it builds the window and a fresh ProgressBarVm
 * wired to the caller's controller, and sets _closed to false. UpdateProgressPercent and the Set
 * methods then write into that view model. Cancel and close commands route back through
 * CloseProgressWindow and the controller. _window, _closed and _canceled are the state every
 * method shares.
 */
using System.Windows;
using Microsoft.WindowsAPICodePack.Taskbar;
using SnagitCommonDotNet.Utilities;
using static ObsaDex.DependencyInjection.Dependency;
using WPFCommonViewModel.Command;
using WPFCommonViewModel.ViewModel;

namespace SnagitCommonDotNet.Progress
{
    public class ProgressBar : IProgressBar
    {
        private const int _maxValue = 100;
        /// <summary>
        /// Replaced on every Show, so Set calls made before Show change a view model that is then
        /// discarded.
        /// </summary>
        private ProgressBarVm _viewModel = new ProgressBarVm();
        private ProgressBarContent _window;
        /// <summary>
        /// True until Show runs and again after CloseProgressWindow; taskbar updates are skipped
        /// while it is true.
        /// </summary>
        private bool _closed = true;
        private bool _canceled;

        public void Show(IProgressBarController controller, string title, bool modal, string message = "", bool bigText = false, bool cancelButton = true,
                         bool isMinimizable = false, bool indeterminate = false, bool closeOnCancel = true, bool cancelOnClose = true, int progressPercent = 0)
        {
            // A second Show while a window exists only brings it forward and restores it from
            // minimized; the new title, controller and options are ignored.
            if (_window != null)
            {
                _window.Activate(); 
                if (_window.WindowState == WindowState.Minimized) 
                {
                    _window.WindowState = WindowState.Normal;
                }
                return;
            }

            _window = new ProgressBarContent();
            // Clearing the reference on close lets the next Show build a new window instead of
            // reusing a closed one.
            _window.Closed += (sender, args) =>
            {
                _window = null;
            };

            _canceled = false;

            _viewModel = new ProgressBarVm
            {
                Title = title,
                Message = message,
                BigText = bigText,
                ProgressPercent = progressPercent,
                CancelButton = cancelButton,
                IsMinimizeable = isMinimizable,
                Indeterminate = indeterminate,

                CancelCommand = new RelayCommand(() =>
                {
                    // The window closes before the controller hears of the cancel, and _canceled
                    // is set only afterwards, so inside ProgressCanceled IsProgressCanceled still
                    // returns false.
                    if(closeOnCancel)
                    {
                        CloseProgressWindow();
                    }
                    controller.ProgressCanceled();
                    _canceled = true;
                }),
                CloseCommand = new RelayCommand(() =>
                {
                    CloseProgressWindow();
                    if(cancelOnClose)
                    {
                        controller.ProgressCanceled();
                        _canceled = true;                        
                    }
                })
            };

            // Setting the view model's Cancel to true also reports a cancel to the controller, but
            // leaves _canceled unchanged; only the two commands set that flag.
            _viewModel.PropertyChanged += (sender, args) =>
             {
                 var cancelName = "Cancel";
                 var vm = (ProgressBarVm)sender;
                 //If we told the progress bar to cancel the actual action
                 if (string.Compare(args.PropertyName, cancelName) == 0 && vm != null && vm.Cancel)
                     controller.ProgressCanceled();
             };

            _window.DataContext = _viewModel;
            _closed = false;
            if (modal)
            {
                _window.ShowDialog(DependencyContainer.Resolve<IParentWindowWrapper>().Handle);
            }
            else
            {
                _window.Show(DependencyContainer.Resolve<IParentWindowWrapper>().Handle);
            }
        }

        /// <summary>
        /// Marks the bar closed, closes any window and clears the taskbar progress; an
        /// InvalidOperationException from the taskbar is ignored so closing still completes.
        /// </summary>
        public void CloseProgressWindow()
        {
            _closed = true;
            _window?.Close();
            try
            {
                TaskbarManager.Instance?.SetProgressState(TaskbarProgressBarState.NoProgress);
            }
            catch (System.InvalidOperationException)
            {

            }
        }

        /// <summary>
        /// Update the progress and returns if it has canceled.
        /// </summary>
        /// <param name="newValue">Between 0 to 100. If -1, then set to indeterminate.</param>
        /// <param name="autoHide">Automatically closes the window when new value == 100</param>
        /// <param name="force">Force parameter to block UI messages after updating the value. This allows the UI to immediately show it.</param>
        /// <returns>Returns _canceled indicating if the user canceled the progress bar.</returns>
        public bool UpdateProgressPercent(int newValue, bool autoHide = true, bool force = false)
        {
            // -1 switches to indeterminate and returns at once, skipping auto-hide and the
            // close-on-cancel check. A later percentage does not turn Indeterminate off again;
            // SetIndeterminate(false) does.
            if(newValue == -1)
            {
                _viewModel.Indeterminate = true;
                if (!_closed)
                {
                    try
                    {
                        TaskbarManager.Instance?.SetProgressState(TaskbarProgressBarState.Indeterminate);
                    }
                    catch (System.InvalidOperationException)
                    {

                    }
                }
                return _canceled;
            }
            else
            {
                _viewModel.ProgressPercent = newValue;
                if (force)
                {
                    // Pumps pending UI messages so the new value is drawn before returning; the
                    // 500 is passed straight to ProcessUIMessages.
                    UIMessageProcessor.ProcessUIMessages(500);
                }

                if (!_closed)
                {
                    try
                    {
                        TaskbarManager.Instance?.SetProgressState(TaskbarProgressBarState.Normal);
                        TaskbarManager.Instance?.SetProgressValue(newValue, _maxValue);
                    }
                    catch (System.InvalidOperationException)
                    {

                    }
                }
            }

            // Example: UpdateProgressPercent(100) with autoHide left true closes the window; 99
            // does not, unless the user has canceled.
            if ((newValue == _maxValue && autoHide) || _canceled)
            {
                if (_window == null)
                {
                    return _canceled;
                }
                // The window is closed only when called on its own dispatcher thread; from another
                // thread it stays open and only _canceled is returned.
                if (_window.Dispatcher != null && _window.Dispatcher.CheckAccess())
                {
                    CloseProgressWindow();
                }
            }

            return _canceled;
        }

        public void SetProgressTitle(string newTitle)
        {
            // Blank or whitespace text is ignored here and in SetMessageText, so neither title nor
            // message can be cleared this way.
            if (string.IsNullOrWhiteSpace(newTitle))
            {
                return;
            }
            _viewModel.Title = newTitle;
        }

        public void SetMessageText(string newMessageText)
        {
            if (string.IsNullOrWhiteSpace(newMessageText))
            {
                return;
            }
            _viewModel.Message = newMessageText;
        }

        public void SetCancel(bool cancelButton)
        {
            _viewModel.CancelButton = cancelButton;
        }

        public void SetIndeterminate(bool indeterminate)
        {
            _viewModel.Indeterminate = indeterminate;
        }

        public bool IsProgressCanceled()
        {
            return _canceled;
        }
        
        public bool IsVisibile()
        {
            return _window?.IsVisible ?? false;
        }
    }
}
