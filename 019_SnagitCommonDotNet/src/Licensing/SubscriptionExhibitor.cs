/*
 * Delays the subscription reminder until the user interacts with the main window. When refreshed
 * license info arrives and SubscriptionMessagePermitter allows it, the info is kept in
 * _licenseInfo. The parent window's mouse-down, position-change and activation events are then all
 * routed to OnAppFocused. The first event that passes the user-message check and finds the window
 * in the foreground and visible removes those handlers. It then queues a background dispatcher
 * call that opens the account dropdown at the stored URL and clears the stored info.
 */
using System;
using System.Windows;
using System.Windows.Threading;


using Identity.Product.Services.Interfaces;

using ObsaDex.DependencyInjection;

using SnagitCommonDotNet.Utilities;

namespace SnagitCommonDotNet.Licensing
{
    public class SubscriptionExhibitor : ILicensingInterop
    {
        /// <summary>
        /// Holds the license info between the permit check and the focus event. A later refresh
        /// overwrites it, so the newest info is the one shown.
        /// </summary>
        private SnagitLicenseInfo _licenseInfo;

        public void OnRefreshLicenseInfo(SnagitLicenseInfo licenseInfo)
        {
            if (licenseInfo != null)
            {
                TryShowSubscriptionWindow(licenseInfo);
            }
        }

        private void TryShowSubscriptionWindow(SnagitLicenseInfo licenseInfo)
        {
            // CanShowMessage records today's showing as soon as it returns true, before any focus
            // event arrives.
            if (!SubscriptionMessagePermitter.CanShowMessage(licenseInfo))
            {
                return;
            }

            ShowSubscriptionAwarenessOnFocus(licenseInfo);
        }

        private void ShowSubscriptionAwarenessOnFocus(SnagitLicenseInfo licenseInfo)
        {
            _licenseInfo = licenseInfo;
            var parentWindow = Dependency.DependencyContainer?.Resolve<IParentWindowWrapper>();

            SubscribeParentFocus(parentWindow);
        }

        private void OnAppFocused(object sender, EventArgs e)
        {
            if (!UserMessagePermitter.CanShowMessage())
            {
                return;
            }

            IParentWindowWrapper parentWindow = Dependency.DependencyContainer?.Resolve<IParentWindowWrapper>();

            if (!parentWindow.IsWindowForegroundedAndVisible())
            {
                return;
            }

            // Handlers are removed before the work is queued. Later focus events, which can arrive
            // together, therefore cannot queue the dropdown a second time.
            UnsubscribeParentFocus(parentWindow);

            // Background priority lets pending input and layout work finish before the dropdown
            // opens.
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    Dependency.DependencyContainer.Resolve<IAccountController>().ShowAccountDropdown(_licenseInfo.SubscriptionWebViewUrl);
                    _licenseInfo = null;
                }),
                DispatcherPriority.Background);
        }

        private void UnsubscribeParentFocus(IParentWindowWrapper parentWindow)
        {
            parentWindow.MouseLeftButtonDown -= OnAppFocused;
            parentWindow.WindowPositionChanged -= OnAppFocused;
            parentWindow.WindowActivated -= OnAppFocused;
        }

        private void SubscribeParentFocus(IParentWindowWrapper parentWindow)
        {
            // Removing the handlers first keeps each one attached only once, even when several
            // refreshes subscribe in a row.
            UnsubscribeParentFocus(parentWindow);
            parentWindow.MouseLeftButtonDown += OnAppFocused;
            parentWindow.WindowPositionChanged += OnAppFocused;
            parentWindow.WindowActivated += OnAppFocused;
        }
    }
}
