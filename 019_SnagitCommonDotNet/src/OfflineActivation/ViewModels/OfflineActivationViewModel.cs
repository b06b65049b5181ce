using System;
using System.Windows.Input;

using SnagitCommonDotNetRes;

using SnagitCommonDotNet.OfflineActivation.ReusableDialog.ViewModel;

namespace SnagitCommonDotNet.OfflineActivation.ViewModels
{
    /// <summary>
    /// View model for the offline activation dialog view.
    /// </summary>
    public class OfflineActivationViewModel : ReusableDialogViewModel
    {
        /// <summary>
        /// Gets or sets certificate used to request activation.
        /// </summary>
        public string ActivationCertificateRequest
        {
            get => _activationCertificateRequest;
            set => SetProperty(ref _activationCertificateRequest, value);
        }

        /// <summary>
        /// Gets url used to activate the software.
        /// </summary>
        public string ActivationUrl { get; }

        /// <summary>
        /// Gets or sets certificate obtained via request on web.
        /// </summary>
        public string LicenseCertificateFromWeb
        {
            get => _licenseCertificateFromWeb;
            set => SetProperty(ref _licenseCertificateFromWeb, value);
        }

        /// <summary>
        /// Gets command that allows to save activation certificate request
        /// to a file
        /// </summary>
        public ICommand SaveAsCommand { get; }

        /// <summary>
        /// Creates a new instance of <see cref="OfflineActivationViewModel"/>.
        /// </summary>
        /// <param name="saveAsCommand">Command used to save activation certificate request to a file.</param>
        /// <param name="confirmCancellation">Action used to show confirmation dialog.</param>
        public OfflineActivationViewModel(ICommand saveAsCommand, Func<bool> confirmCancellation)
        {
            SaveAsCommand = saveAsCommand ?? throw new ArgumentNullException(nameof(saveAsCommand));
            // The URL comes from resources, so it can differ by localization.
            ActivationUrl = Resources.IDS_Licensing_OfflineActivation_Url;
            _confirmCancellation = confirmCancellation ?? throw new ArgumentNullException(nameof(confirmCancellation));

            // Set relevant values in the reusable dialog base class
            ShowCheckbox = false;
            ShowThirdActionButton = false;
            ShowWindowCloseButton = false;
            PrimaryButtonText = Resources.IDS_License_Register;
            SecondaryButtonText = Resources.IDS_License_Exit;
        }

        /// <summary>
        /// We can only activate if we got a certificate from the web site.
        /// </summary>
        /// <returns>True if a certificate is in place, otherwise false.</returns>
        protected override bool PrimaryButtonCanClick()
        {
            // Register is enabled as soon as any text is pasted, even whitespace. The certificate
            // content is not checked here.
            return !string.IsNullOrEmpty(LicenseCertificateFromWeb);
        }

        protected override void SecondaryButtonHandler()
        {
            // The callback returns true when the user chose Cancel in the confirmation box, which
            // keeps the dialog open. The dialog closes only on any other answer.
            if(!_confirmCancellation())
            {
                base.SecondaryButtonHandler();
            }
        }

        private readonly Func<bool> _confirmCancellation;
        private string _activationCertificateRequest;
        private string _licenseCertificateFromWeb;
    }
}
