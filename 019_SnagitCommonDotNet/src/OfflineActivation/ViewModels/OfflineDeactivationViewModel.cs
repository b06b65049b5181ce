using System;
using System.Windows.Input;

using WPFCommonViewModel.Command;

using SnagitCommonDotNetRes;

using SnagitCommonDotNet.OfflineActivation.ReusableDialog.ViewModel;

namespace SnagitCommonDotNet.OfflineActivation.ViewModels
{
    /// <summary>
    /// View model for the offline deactivation dialog view.
    /// </summary>
    public class OfflineDeactivationViewModel : ReusableDialogViewModel
    {
        /// <summary>
        /// Gets or sets certificate for requested deactivation.
        /// </summary>
        public string DeactivationCertificateRequest
        {
            get => _deactivationCertificateRequest;
            set
            {
                SetProperty(ref _deactivationCertificateRequest, value);
                // HasGeneratedCertificate is derived from this value and has no setter, so its
                // change is raised here. The Copy and Save As buttons bind their enabled state to
                // it.
                OnPropertyChanged(nameof(HasGeneratedCertificate));
            }
        }

        /// <summary>
        /// Gets url user can use to sign into another account and deactivate SMX there.
        /// </summary>
        public string DeactivationUrl { get; }

        /// <summary>
        /// Gets or sets command for requesting a deactivation certificate.
        /// </summary>
        public ICommand GenerateDeactivationCertificateCommand { get; }

        /// <summary>
        /// Gets command that's used to save Save Certificate as.
        /// </summary>
        public ICommand SaveAsCommand { get; }

        /// <summary>
        /// Creates a new instance of <see cref="OfflineDeactivationViewModel"/>.
        /// </summary>
        /// <param name="saveAsCommand">Command used to save deactivation certificate request to a file.</param>
        /// <param name="deactivationCertificateProvider">Method that returns a new deactivation certificate.</param>
        /// <param name="confirmDeactivation">Action used to show confirmation dialog.</param>
        public OfflineDeactivationViewModel(ICommand saveAsCommand, Func<string> deactivationCertificateProvider, Func<bool> confirmDeactivation)
        {
            SaveAsCommand = saveAsCommand ?? throw new ArgumentNullException(nameof(saveAsCommand));
            _deactivationCertificateProvider = deactivationCertificateProvider ?? throw new ArgumentNullException(nameof(deactivationCertificateProvider));
            _confirmDeactivation = confirmDeactivation ?? throw new ArgumentNullException(nameof(confirmDeactivation));
            DeactivationUrl = Resources.IDS_Licensing_OfflineDeactivation_Url;
            
            // Set relevant values in the reusable dialog base class
            ShowCheckbox = false;
            // Only the primary button is shown, so the dialog closes through that button.
            ShowSecondaryActionButton = false;
            ShowThirdActionButton = false;

            GenerateDeactivationCertificateCommand = new RelayCommand(OnDeactivationCertificateRequest);
        }

        /// <summary>
        /// Gets a value indicating if a deactivation certificate has been generated.
        /// </summary>
        public bool HasGeneratedCertificate => !string.IsNullOrEmpty(DeactivationCertificateRequest);

        private void OnDeactivationCertificateRequest()
        {
            if (_confirmDeactivation())
            {
                // A certificate is requested only after confirmation. A null or empty result
                // leaves HasGeneratedCertificate false.
                DeactivationCertificateRequest = _deactivationCertificateProvider();
            }
        }

        private readonly Func<string> _deactivationCertificateProvider;
        private readonly Func<bool> _confirmDeactivation;
        private string _deactivationCertificateRequest;
    }
}
