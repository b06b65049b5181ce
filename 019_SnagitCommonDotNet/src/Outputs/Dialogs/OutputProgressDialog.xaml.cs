using System;
using System.ComponentModel;
using System.Windows;
using SnagitCommonDotNet.Controls;
using SnagitCommonDotNetRes;

namespace SnagitCommonDotNet.Outputs.Dialogs
{
    /// <summary>
    /// Dialog window for showing progress of an output.
    /// </summary>
    public partial class OutputProgressDialog : CommonWindow
    {
        private readonly Action _cancelAction;
        private readonly bool _canCancel;
        /// <summary>
        /// Sharing state being shown in the UI.
        /// </summary>
        public SharingStateViewModel SharingState { get; }

        /// <summary>
        /// If true, will invoke the cancel action when closing the window via the dialog
        /// This can be disabled to do custom behavior instead
        /// </summary>
        public bool CancelOnClose { get; set; } = true;
        /// <summary>
        /// Shows the UI during an output.
        /// </summary>
        /// <param name="outputName">Title of the output being shown.</param>
        /// <param name="isDeterminate">Is the progress determinate.</param>
        /// <param name="canCancel">Whether or not the output can be cancelled.</param>
        /// <param name="sharingState">The sharing state that shows information about the share.</param>
        /// <param name="cancelAction">The Cancel action on the sharing state</param>
        public OutputProgressDialog(string outputName, bool isDeterminate, bool canCancel, SharingStateViewModel sharingState, Action cancelAction)
        {
            // This is assigned before InitializeComponent so that bindings to SharingState find it
            // during XAML load.
            SharingState = sharingState;
            InitializeComponent();
            _canCancel = canCancel;
            Title = string.Format(SnagitCommonDotNetRes.Resources.OutputProgressBarTitle, outputName);
            ProgressBarBody.Text = string.Format(SnagitCommonDotNetRes.Resources.OutputProgressBarBody, outputName);
            _cancelAction = cancelAction;
            // The cancel button is hidden when canceling is not allowed, which matches the check
            // made in OnClosing.
            CancelButton.Visibility = canCancel ? Visibility.Visible : Visibility.Collapsed;

            ProgressBarControl.IsIndeterminate = !isDeterminate;
        }

        private void OnClosing(object sender, CancelEventArgs e)
        {
            // Any window close counts as a cancel, unless CancelOnClose has been turned off; a
            // null action throws here.
            if (CancelOnClose && _canCancel)
                _cancelAction();
        }
    }
}
