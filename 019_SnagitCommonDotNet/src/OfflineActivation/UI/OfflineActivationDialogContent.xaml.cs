using System.IO;
using System.Windows.Interop;

using SnagitCommonDotNet.OfflineActivation.ViewModels;
using SnagitCommonDotNet.OfflineActivation.Wrappers;
using SnagitCommonDotNet.Utilities;
using SnagitCommonDotNet.Utilities.MessageBoxes;

namespace SnagitCommonDotNet.OfflineActivation.UI
{
    /// <summary>
    /// Interaction logic for OfflineActivationDialogContent.xaml.
    /// </summary>
    public partial class OfflineActivationDialogContent
    {
        /// <summary>
        /// Public constructor to receive the certificate request.
        /// </summary>
        /// <param name="activationCertificateRequest">Certificate request representing this copy of software.</param>
        /// <param name="messageBoxFactory">Used to create message boxes in case of failures.</param>
        public OfflineActivationDialogContent(string activationCertificateRequest, IMessageBoxFactory messageBoxFactory)
        {
            // InitializeComponent runs before DataContext is set, so the bindings resolve against
            // the view model.
            InitializeComponent();

            _messageBoxFactory = messageBoxFactory;

            var saveAsCommand = new SaveAsCommand(new SaveFileDialogWrapper(), File.WriteAllText, ShowSaveError);
            _viewModel = new OfflineActivationViewModel(saveAsCommand, ShowConfirmationDialog) { ActivationCertificateRequest = activationCertificateRequest};
            DataContext = _viewModel;
        }

        private void ShowSaveError()
        {
            _messageBoxFactory.ShowMessageBox(MessageBoxType.LicenseSaveAsError, false);
        }

        private bool ShowConfirmationDialog()
        {
            // This returns true when the user picks Cancel. The view model treats true as a reason
            // to stay in the dialog.
            return _messageBoxFactory.ShowMessageBox(MessageBoxType.LicenseOfflineActivationCancelConfirmation, false).MessageBoxResponse == MessageBoxResponse.Cancel;
        }

        /// <summary>
        /// Shows this as a modal dialog.
        /// </summary>
        /// <param name="owner">Owner window handle.</param>
        /// <returns>The resulting state of the dialog and the license certificate returned by the web site.</returns>
        public OfflineActivationDialogResult ShowDialog(nint owner)
        { 
            ReusableDialog.Dialogs.ReusableDialog dialog = new ReusableDialog.Dialogs.ReusableDialog(this)
            {
                WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner
            };
            // The helper attaches the native owner handle, so a non-WPF parent can own the dialog
            // and center it.
            WindowInteropHelper wih = new WindowInteropHelper(dialog)
            {
                Owner = owner
            };
            // A null result counts as not accepted. The pasted certificate is returned whatever
            // the result.
            bool dialogResult = dialog.ShowDialog() ?? false;
            return new OfflineActivationDialogResult(dialogResult, _viewModel.LicenseCertificateFromWeb);
        }

        private readonly OfflineActivationViewModel _viewModel;
        private readonly IMessageBoxFactory _messageBoxFactory;
    }
}
