/*
 * Holds the account and maintenance details shown for a license, plus one command that opens the
 * account page. Each settable property raises change notification through SetProperty. The
 * properties are plain data set by whoever creates the view model. The only logic is
 * SignInLearnMorePage, which builds the target URL from the resolved language and
 * server-environment services, and returns silently when either service is missing or the URL is
 * unusable.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Windows.Input;
using System.Windows.Media;

using Dependency = ObsaDex.DependencyInjection.Dependency;

using SnagitCommonDotNet.Localization;
using SnagitCommonDotNet.Redirect;
using SnagitCommonDotNet.ObsaDexServerEnvironment;

using WPFCommonViewModel.Command;
using WPFCommonViewModel.ViewModel;

namespace SnagitCommonDotNet.Licensing
{
    public class MaintenanceSubscriptionViewModel : ViewModelBase
    {
        /// <summary>
        /// Starts as an empty collection, so bindings see an empty list rather than null until a
        /// creator assigns one.
        /// </summary>
        private ObservableCollection<string> _licenseMaintenanceInfo = new ObservableCollection<string>();

        private string _maintenanceIdentifier;

        private DateTime _expirationDate;

        private string _maintenanceInfoUrl;

        private bool _signedIn;

        private string _userFullName;

        private string _userEmail;

        private ImageSource _userAvatar;

        private bool _maintenanceIsAutoRenewing;

        private ICommand _accountRadiatorSignInLearnMoreCommand;

        public string MaintenanceIdentifier
        {
            get => _maintenanceIdentifier;
            set => SetProperty(ref _maintenanceIdentifier, value);
        }

        public DateTime ExpirationDate
        {
            get => _expirationDate;
            set => SetProperty(ref _expirationDate, value);
        }

        public string MaintenanceInfoUrl
        {
            get => _maintenanceInfoUrl;
            set => SetProperty(ref _maintenanceInfoUrl, value);
        }

        public ObservableCollection<string> LicenseMaintenanceInfo
        {
            get => _licenseMaintenanceInfo;
            set => SetProperty(ref _licenseMaintenanceInfo, value);
        }

        public bool SignedIn
        {
            get => _signedIn;
            set => SetProperty(ref _signedIn, value);
        }

        public string UserFullName
        {
            get => _userFullName;
            set => SetProperty(ref _userFullName, value);
        }

        public string UserEmail
        {
            get => _userEmail;
            set => SetProperty(ref _userEmail, value);
        }

        public ImageSource UserAvatar
        {
            get => _userAvatar;
            set => SetProperty(ref _userAvatar, value);
        }

        public bool MaintenanceIsAutoRenewing
        {
            get => _maintenanceIsAutoRenewing;
            set => SetProperty(ref _maintenanceIsAutoRenewing, value);
        }

        /// <summary>
        /// The container itself may be null, and each resolve uses the null-conditional operator. A
        /// missing container or service ends the method without an error.
        /// </summary>
        private static void SignInLearnMorePage()
        {
            ISupportedLanguageProvider langProvider =
                Dependency.DependencyContainer?.Resolve<ISupportedLanguageProvider>();

            if (langProvider == null)
            {
                return;
            }

            IServerEnvironmentManager serverEnvMgr =
                Dependency.DependencyContainer?.Resolve<IServerEnvironmentManager>();

            if (serverEnvMgr == null)
            {
                return;
            }

            var redirectUrl = new RedirectUrl(langProvider, serverEnvMgr);
            // FromTarget turns the named redirect into a concrete URL using the language and
            // server-environment services passed to the constructor. It may return null, which the
            // next check handles.
            var accountUrl = redirectUrl.FromTarget(Redirects.IdentityMyAccount);

            // IsWellFormedOriginalString tests the URL text as it was given, so Process.Start only
            // receives a URL that passed this check.
            if (accountUrl == null || !accountUrl.IsWellFormedOriginalString())
            {
                return; // Nothing to do
            }

            // The absolute URI string is passed straight to Process.Start, which relies on the
            // system to open the address with its registered handler.
            Process.Start(accountUrl.AbsoluteUri);            
        }

        /// <summary>
        /// The command is created on first read and cached in the field, so every binding gets the
        /// same RelayCommand. Its can-execute delegate always returns true, so the command is
        /// always enabled.
        /// </summary>
        public ICommand AccountRadiatorSignInLearnMoreCommand => _accountRadiatorSignInLearnMoreCommand ?? (
             _accountRadiatorSignInLearnMoreCommand = new RelayCommand(SignInLearnMorePage,
                 () => true));
    }
}
