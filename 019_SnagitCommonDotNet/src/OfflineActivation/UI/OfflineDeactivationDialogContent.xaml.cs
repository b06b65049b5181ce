using System;
using System.IO;
using System.Windows.Interop;

using SnagitCommonDotNet.OfflineActivation.ViewModels;
using SnagitCommonDotNet.OfflineActivation.Wrappers;
using SnagitCommonDotNet.Utilities;
using SnagitCommonDotNet.Utilities.MessageBoxes;

namespace SnagitCommonDotNet.OfflineActivation.UI
{
    /// <summary>
    /// Interaction logic for OfflineDeactivationDialogContent.xaml.
    /// </summary>
    public partial class OfflineDeactivationDialogContent
    {
        /// <summary>
        /// Creates a new instance of <see cref="OfflineDeactivationDialogContent"/>.
        /// </summary>
        /// <param name="deactivationCertificateProvider">Method that creates a deactivation certificate.</param>
        /// <param name="messageBoxFactory">Used to create message boxes in case of failures.</param>
        public OfflineDeactivationDialogContent(Func<string> deactivationCertificateProvider, IMessageBoxFactory messageBoxFactory)
        {
            InitializeComponent();

            _messageBoxFactory = messageBoxFactory;
            var saveAsCommand = new SaveAsCommand(new SaveFileDialogWrapper(), File.WriteAllText, ShowSaveError);
            _viewModel = new OfflineDeactivationViewModel(saveAsCommand, deactivationCertificateProvider, ShowConfirmationDialog);
            DataContext = _viewModel;
        }

        private void ShowSaveError()
        {
            _messageBoxFactory.ShowMessageBox(MessageBoxType.LicenseSaveAsError, false);
        }

        private bool ShowConfirmationDialog()
        {
            // Only Yes confirms. Any other answer leaves the certificate ungenerated.
            return _messageBoxFactory.ShowMessageBox(MessageBoxType.LicenseDeactivationConfirmation, false).MessageBoxResponse == MessageBoxResponse.Yes;
        }

        /// <summary>
        /// Shows this as a modal dialog.
        /// </summary>
        /// <param name="owner">Owner window handle.</param>
        /// <returns>The resulting state of the dialog.</returns>
        public bool ShowDialog(nint owner)
        {
            ReusableDialog.Dialogs.ReusableDialog dialog = new ReusableDialog.Dialogs.ReusableDialog(this)
            {
                WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner
            };
            WindowInteropHelper wih = new WindowInteropHelper(dialog)
            {
                Owner = owner
            };
            dialog.ShowDialog();
            // The dialog's own result is ignored. True means a certificate was generated, even if
            // the dialog was then closed.
            return _viewModel.HasGeneratedCertificate;
        }

        private readonly OfflineDeactivationViewModel _viewModel;
        private readonly IMessageBoxFactory _messageBoxFactory;
    }
}
