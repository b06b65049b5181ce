using System;
using System.Globalization;
using System.Threading;
using SnagitCommonDotNet.Licensing;
using SnagitCommonDotNet.Registry;
using SnagitCommonDotNet.Utilities;

using Dependency = ObsaDex.DependencyInjection.Dependency;

namespace SnagitCommonDotNet.IdentityIntegration
{
    /// <summary>
    /// While the licence lease waits for a refresh, reminds the user at most once a day with the
    /// lease window (the next reminder time and the count are kept in the registry), and shows it
    /// again when the lease's hard expiration passes, after asking the licence engine for the
    /// current state. A healthy lease clears the timers and the reminder.
    /// </summary>
    public class IdentityLeaseExpirationHandler : IIdentityLeaseExpirationHandler
    {
        private static readonly TimeSpan ReminderInterval = TimeSpan.FromDays(1);

        private readonly IIdentityModel _model;
        private readonly IRegistryConfig _registry;
        private readonly ILicensingWrapperController _licensingController;
        private Timer _reminderTimer;
        private Timer _hardExpirationTimer;

        public IdentityLeaseExpirationHandler(IIdentityModel model, IRegistryConfig registry, ILicensingWrapperController licensingController)
        {
            _model = model;
            _registry = registry;
            _licensingController = licensingController;
        }

        public void StartExpiredLeaseTimers()
        {
            ClearTimers();
            DateTime nextReminder = new DateTime(Math.Max(_registry.GetValue(LongItem.LeaseExpirationReminder), DateTime.Now.Ticks));
            _reminderTimer = StartTimer(nextReminder - DateTime.Now, () => ShowExpiredLeaseWindowIfNeeded());

            if (DateTime.TryParse(_model.LicenseInfo?.HardExpiration, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out DateTime hardExpiration))
            {
                _hardExpirationTimer = StartTimer(hardExpiration - DateTime.UtcNow, ShowHardExpirationWindow);
            }
        }

        public void ClearExpiredLeaseTimers()
        {
            ClearTimers();
            _registry.SetValue(LongItem.LeaseExpirationReminder, 0L);
            _registry.SetValue(IntItem.TimesLeaseExpirationHasShown, 0);
        }

        public bool ShowExpiredLeaseWindowIfNeeded()
        {
            if (DateTime.Now.Ticks < _registry.GetValue(LongItem.LeaseExpirationReminder))
            {
                return false;
            }

            _registry.SetValue(LongItem.LeaseExpirationReminder, (DateTime.Now + ReminderInterval).Ticks);
            _registry.SetValue(IntItem.TimesLeaseExpirationHasShown, _registry.GetValue(IntItem.TimesLeaseExpirationHasShown) + 1);
            UtilityMethods.CallOnUIThread(() => Dependency.DependencyContainer?.Resolve<IIdentityService>()?.ShowWindow(WindowEnum.LeaseExpiration));
            return true;
        }

        public void ShowHardExpirationWindow()
        {
            _licensingController?.RefreshLicenseData();
            _model.RefreshUserData();
            UtilityMethods.CallOnUIThread(() => Dependency.DependencyContainer?.Resolve<IIdentityService>()?.ShowWindow(WindowEnum.LeaseExpiration));
        }

        private static Timer StartTimer(TimeSpan dueIn, Action action)
        {
            // A time already past runs at once; timers take at most about 24 days.
            long milliseconds = Math.Min(Math.Max(0, (long)dueIn.TotalMilliseconds), int.MaxValue - 1);
            return new Timer(_ => action(), null, milliseconds, Timeout.Infinite);
        }

        private void ClearTimers()
        {
            _reminderTimer?.Dispose();
            _hardExpirationTimer?.Dispose();
            _reminderTimer = null;
            _hardExpirationTimer = null;
        }
    }
}
