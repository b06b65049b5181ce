/*
 * Hosts a survey window bound to the given view model, with a forced close path: CloseForced sets
 * a flag, raises ClosingForced, then closes, and the Closing handler uses that flag to clear any
 * cancellation.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace SnagitCommonDotNet.Survey
{
    /// <summary>
    ///     Interaction logic for SurveyWindow.xaml
    /// </summary>
    public partial class SurveyWindow : Window
    {
        private bool ForceClose { get; set; }
        public event EventHandler? ClosingForced;

        public SurveyWindow(SurveyWindowVm viewModel)
        {
            InitializeComponent();

            DataContext = viewModel;

            Closing += WindowOnClosing;
        }

        public void CloseForced()
        {
            ForceClose = true;
            ClosingForced?.Invoke(this, EventArgs.Empty);

            Close();
        }

        private void WindowOnClosing(object? sender, System.ComponentModel.CancelEventArgs e)
        {
            // Without the flag, any cancellation set by other Closing handlers is left as it is.
            if (ForceClose)
            {
                e.Cancel = false;
            }
        }
    }
}
