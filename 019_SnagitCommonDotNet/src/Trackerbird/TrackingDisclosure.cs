/*
 * Decides, at most once, whether to show a usage-data disclosure dialog, picks one of two variants
 * at random, and records the user's choice. ShowDialogIfNeeded checks a registry flag, the license
 * and the opt-in state. If the user is eligible, it either waits for the identity window to close
 * or shows the dialog at once. Every path past the first check sets the flag, so later calls
 * return early. The constructor wires the view model's commands to handlers that log experiment
 * events, set the opt-in status and close the open dialog.
 */
using System;
using System.Security.Cryptography;
using System.Windows;
using SnagitCommonDotNet.Controls;
using SnagitCommonDotNet.Licensing;
using SnagitCommonDotNet.Registry;
using SnagitCommonDotNet.Redirect;
using SnagitCommonDotNet.Utilities;
using SnagitCommonDotNet.Utilities.Wrappers;
using Identity.Product.Services.Interfaces;
using Identity.Product.UI.Interfaces.Window;
using WPFCommonViewModel.Command;

namespace SnagitCommonDotNet.Trackerbird
{
    public sealed class TrackingDisclosure
    {
        private readonly IParentWindowWrapper      _parentWindow;
        private readonly ITrackerbirdController    _trackerbirdController;
        private readonly IRegistryConfig           _registry;
        private readonly IAccountController        _accountController;
        private readonly TrackingDisclosureDialogViewModel _model;
        /// <summary>
        /// Null while no dialog is open; the Closed handler in ShowDialog clears it.
        /// ShowRandomVariantOfDialog uses it to bring an open dialog forward instead of opening a
        /// second one.
        /// </summary>
        private TrackingDisclosureDialog?          _currentOpenDialog;
        
        public TrackingDisclosure(
            IRedirect redirectHandler,
            IParentWindowWrapper      parentWindow,
            ITrackerbirdController    trackerbirdController,
            IRegistryConfig           registry,
            IAccountController        accountController)
        {
            _parentWindow         = parentWindow;
            _trackerbirdController = trackerbirdController;
            _registry             = registry;
            _accountController     = accountController;
            
            _model = new TrackingDisclosureDialogViewModel
            {
                CloseButtonClickedCommand     = new RelayCommand(OnCloseButtonClicked),
                SendUsageDataCommand       = new RelayCommand(OnSendUsageDataButtonClicked),
                SendAnonymousUsageDataCommand = new RelayCommand(OnSendAnonymousUsageDataButtonClicked),
                OkButtonClickedCommand        = new RelayCommand(OnOkButtonClicked),
                HyperlinkClickedCommand       = new RelayCommand<string>(target => redirectHandler.LaunchRedirect(target)),
            };
        }
        
        public void ShowDialogIfNeeded(SnagitLicenseInfo licenseInfo)
        {
            if (_registry.GetValue(BoolItem.TrackingDisclosureShown))
            {
                return;
            }
            // Don't show the dialog if LicenseInfo isn't set, 
            // or if they're a business user,
            // or if they haven't been asked about TUDI
            // or if they already opted in to TUDI
            if (licenseInfo == null ||
                licenseInfo.LicenseType != LicenseTypeInterop.Subscription ||
                licenseInfo.IsBusinessLicense ||
                _trackerbirdController.GetAnalyticsOptInStatus() != DataAndPrivacyPreference.NotSelected ||
                !_registry.GetValue(BoolItem.AllowTUDI))
            {
                // Ineligible users are marked as shown too, so these checks are skipped on later
                // calls.
                _registry.SetValue(BoolItem.TrackingDisclosureShown, true);
                return;
            }
            
            // The null-conditional call treats a missing account controller like no identity
            // window.
            IIdentity? idWindow = _accountController?.GetIdentityWindow();
            if (idWindow != null)
            {
                // Showing is deferred until the identity window closes, but the flag below is
                // still set now.
                idWindow.Closed += OnIdentityWindowClosed;
            }
            else
            {
                ShowRandomVariantOfDialog();
            }
            
            _registry.SetValue(BoolItem.TrackingDisclosureShown, true);
        }
        
        /// <summary>
        /// Public entry that skips the eligibility checks and does not touch the registry flag.
        /// </summary>
        public void ShowDialog(bool showVariantA)
        {
            _trackerbirdController.TrackEventUnderGroup(
                TrackerGroup.Experiments,
                showVariantA ? TrackerEvent.AnalyticsDisclosureAShown : TrackerEvent.AnalyticsDisclosureBShown);
            
            _model.ShowingVariantA = showVariantA;
            
            _currentOpenDialog = new TrackingDisclosureDialog
            {
                DataContext = _model,
            };

            // Clearing the field on close lets the next request create a fresh dialog.
            _currentOpenDialog.Closed += (_, _) => _currentOpenDialog = null;
            _currentOpenDialog.ShowDialog(_parentWindow.Handle);
        }
        
        private void OnIdentityWindowClosed(object? sender, EventArgs e)
        {
            if (sender is Window window)
            {
                // Unsubscribing makes the handler run once per identity window.
                window.Closed -= OnIdentityWindowClosed;
            }
            
            ShowRandomVariantOfDialog();
        }
        
        private void ShowRandomVariantOfDialog()
        {
            // The identity window's Closed event may reach this method off the UI thread, so the
            // work is marshalled to the application dispatcher.
            System.Windows.Threading.Dispatcher dispatcher = System.Windows.Application.Current.Dispatcher;
            
            if (!dispatcher.CheckAccess())
            {
                // We’re on a non-UI thread; switch to the UI thread
                dispatcher.Invoke(ShowRandomVariantOfDialog);
                // Invoke is synchronous, so the recursive call has already shown the dialog when
                // this returns.
                return;
            }
            
            // Check if the dialog is already open
            if (_currentOpenDialog != null)
            {
                _currentOpenDialog.Activate();
                return;
            }
            
            using var rng = RandomNumberGenerator.Create();
            byte[] data   = new byte[4];
            rng.GetBytes(data);          // 32 crypto-random bits
            // Parity of a random Int32 picks the variant: 4 % 2 is 0, giving A, while -3 % 2 is
            // -1, giving B. Odd negatives never produce 0, so the split stays even.
            bool showVariantA = BitConverter.ToInt32(data, 0) % 2 == 0;
            ShowDialog(showVariantA);
        }
        
        /// <summary>
        /// Each variant logs its own close event for the same close button.
        /// </summary>
        private void OnCloseButtonClicked()
        {
            // A single close button serves both variants, so the event is chosen by the variant
            // being shown.
            _trackerbirdController.TrackEventUnderGroup(
                TrackerGroup.Experiments,
                _model.ShowingVariantA ? TrackerEvent.AnalyticsACloseDialog : TrackerEvent.AnalyticsBCloseDialog);

            _currentOpenDialog?.Close();
        }
        
        private void OnSendUsageDataButtonClicked()
        {
            // The send buttons log variant A events, while the OK button logs a variant B event.
            _trackerbirdController.TrackEventUnderGroup(TrackerGroup.Experiments, TrackerEvent.AnalyticsASendData);
            _trackerbirdController.TrackEventUnderGroup(TrackerGroup.Environment, TrackerEvent.OptedForPersonalizedAnalytics);
            // Choosing identified data also logs an Environment event, which the anonymous choice
            // does not.
            _trackerbirdController.SetOptInStatus(DataAndPrivacyPreference.SendIdUsageData, true);
            _currentOpenDialog?.Close();
        }
        
        private void OnSendAnonymousUsageDataButtonClicked()
        {
            _trackerbirdController.TrackEventUnderGroup(TrackerGroup.Experiments, TrackerEvent.AnalyticsASendAnonymousData);
            _trackerbirdController.SetOptInStatus(DataAndPrivacyPreference.SendAnonUsageData, true);
            _currentOpenDialog?.Close();
        }
        
        private void OnOkButtonClicked()
        {
            _trackerbirdController.TrackEventUnderGroup(TrackerGroup.Experiments, TrackerEvent.AnalyticsBOKClicked);
            _currentOpenDialog?.Close();
        }
    }
}
