using ObsaDex.Win32.ExtensionMethods;

using SnagitCommonDotNet.OfflineActivation.UI;
using SnagitCommonDotNet.Utilities;
using SnagitCommonDotNet.Utilities.MessageBoxes;

namespace SnagitCommonDotNet.OfflineActivation
{
    /// <summary>
    /// Provides ability to activate and deactivate software using manual (offline) process.
    /// </summary>
    internal sealed class OfflineActivation : IOfflineActivation
    {
        private readonly IMessageBoxFactory _messageBoxFactory;
        private readonly IParentWindowWrapper _parentWindowWrapper;
        private readonly IRegistrationManager _registrationManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="OfflineActivation"/> class.
        /// </summary>
        public OfflineActivation(MessageBoxFactory messageBoxFactory, IParentWindowWrapper parentWindowWrapper, IRegistrationManager registrationManager)
        {
            _messageBoxFactory = messageBoxFactory;
            _parentWindowWrapper = parentWindowWrapper;
            _registrationManager = registrationManager;
        }

        /// <summary>
        /// Shows the offline activation dialog.
        /// </summary>
        /// <param name="activationCertificateRequest">Certificate used to request activation for this copy of software.</param>
        /// <returns>Result of offline activation.</returns>
        public OfflineActivationDialogResult ShowOfflineActivationDialog(string activationCertificateRequest)
        {
            // This default, with DialogResult false and a null certificate, is returned if the
            // callback never assigns a result.
            OfflineActivationDialogResult dialogResult = new OfflineActivationDialogResult();

            // WPF windows must be created on the UI thread. The result is read right after this
            // call, so it relies on the callback having run by then.
            UtilityMethods.CallOnUIThread(() =>
            {
                var offlineActivationDialogContent = new OfflineActivationDialogContent(activationCertificateRequest, _messageBoxFactory);

                dialogResult = offlineActivationDialogContent.ShowDialog(_parentWindowWrapper.Handle);
            }, true);

            return dialogResult;
        }

        /// <summary>
        /// Shows the offline de-activation dialog.
        /// </summary>
        /// <returns>True if a deactivation certificate was generated; otherwise, false.</returns>
        public bool ShowOfflineDeactivationDialog()
        {
            // The request is passed as a delegate, so a deactivation certificate is only produced
            // when the user confirms Generate, not when the dialog opens.
            bool generated = false;
            UtilityMethods.CallOnUIThread(() =>
            {
                OfflineDeactivationDialogContent offlineDeactivationDialogContent = new OfflineDeactivationDialogContent(() => _registrationManager.GetDeactivationCertificateRequest(), _messageBoxFactory);
                generated = offlineDeactivationDialogContent.ShowDialog(_parentWindowWrapper.Handle);
            }, true);
            return generated;
        }
    }
}
