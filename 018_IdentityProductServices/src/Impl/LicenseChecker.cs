using System;
using System.Threading;
using System.Threading.Tasks;
using Identity.Product.Services.Model;
using Identity.Product.UI.Interfaces;
using Identity.Product.UI.Interfaces.Window;
using NeverTranslateNS;
using ObsaDex.Logging;

namespace Identity.Product.Services.Impl
{
    /// <summary>
    /// Looks for the licence of the signed-in account through the host's unlocker (account
    /// activation): once after sign-in, and while the user waits for a purchased licence, every few
    /// seconds for a limited time. A licence found closes the identity window; none found shows the
    /// retry window.
    /// </summary>
    internal sealed class LicenseChecker
    {
        private static readonly TimeSpan _interval = TimeSpan.FromSeconds(5);
        private const int _attempts = 12;

        private readonly AccountControllerImpl _productAction;
        private readonly IUnlocker _unlocker;
        private readonly UserProfile _profile;
        private readonly WindowAccess<IIdentity> _identityWindow;
        private CancellationTokenSource _cancellation;
        private bool _checkedDuringWait;

        public LicenseChecker(AccountControllerImpl productAction, IUnlocker unlocker, UserProfile profile, WindowAccess<IIdentity> identityWindow)
        {
            _productAction = productAction;
            _unlocker = unlocker;
            _profile = profile;
            _identityWindow = identityWindow;
        }

        /// <summary>
        /// Starts waiting for the licence unless a wait is running. With doPreliminaryCheck (the
        /// waiting view) the first look is at once; without it (after the waiting window closed)
        /// the wait starts after one interval, and only if the view did not wait already.
        /// </summary>
        public void CheckForLicense(bool doPreliminaryCheck)
        {
            if (_cancellation != null || (!doPreliminaryCheck && _checkedDuringWait))
            {
                _checkedDuringWait = false;
                return;
            }
            _checkedDuringWait = doPreliminaryCheck;
            var cancellation = _cancellation = new CancellationTokenSource();
            Task.Run(async () =>
            {
                try
                {
                    for (var attempt = 0; attempt < _attempts; attempt++)
                    {
                        if (attempt > 0 || !doPreliminaryCheck)
                        {
                            await Task.Delay(_interval, cancellation.Token);
                        }
                        if (_productAction.Activate())
                        {
                            Log.Info(NeverTranslateClass.NeverTranslate("License found"));
                            OnMainThread(() => _identityWindow.Shutdown(Outcome.Save));
                            return;
                        }
                    }
                    Log.Warning(NeverTranslateClass.NeverTranslate("No license found"));
                    OnMainThread(_productAction.HandleCheckForLicenseFailed);
                }
                catch (OperationCanceledException)
                {
                }
                finally
                {
                    Interlocked.CompareExchange(ref _cancellation, null, cancellation);
                }
            });
        }

        public void Cancel()
        {
            _cancellation?.Cancel();
            _cancellation = null;
        }

        /// <summary>
        /// One activation attempt with the account's token; the result is the profile's licence
        /// error. The argument is not used.
        /// </summary>
        public Task CheckLicenseAsync(object reason)
        {
            return Task.Run(() => _productAction.Activate());
        }

        private void OnMainThread(Action action)
        {
            if (_identityWindow.HasWindow)
            {
                _identityWindow.Window.InvokeOnMainThread(action);
            }
            else if (System.Windows.Application.Current?.Dispatcher != null)
            {
                System.Windows.Application.Current.Dispatcher.BeginInvoke(action);
            }
            else
            {
                action();
            }
        }
    }
}
