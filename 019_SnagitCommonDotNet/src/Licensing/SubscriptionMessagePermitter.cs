/*
 * Decides whether to show the subscription reminder using the license data, date windows around
 * expiry, and a per-URL history stored through IMaintenanceInfoCache. CanShowMessage first turns
 * the license info into a SubscriptionData holding today's date, the parsed expiry and the URL
 * with its query removed. It checks today against the fixed windows, then loads the cached history
 * and refuses if this URL is recorded for today or a later date. On success it removes old
 * entries, updates or adds this URL's entry with today's date, and writes the list back. When no
 * cache service resolves, nothing is recorded and only the date windows limit the reminder.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using SnagitCommonDotNet.Logging;
using SnagitCommonDotNet.Utilities;

using Dependency = ObsaDex.DependencyInjection.Dependency;

namespace SnagitCommonDotNet.Licensing
{
    /// <summary>
    /// Decides whether the reminder may show. It allows each base URL at most once per calendar
    /// day inside the preset windows around expiry, and records the showing as a side effect.
    /// </summary>
    public static class SubscriptionMessagePermitter
    {
        public static bool CanShowMessage(SnagitLicenseInfo licenseInfo)
        {
            SubscriptionData currentData = GetSubscriptionDataFromLicenseInfo(licenseInfo);
            if (currentData == null || !WithinPresetDateRanges(currentData))
            {
                return false;
            }

            var maintInfo = Dependency.DependencyContainer?.Resolve<IMaintenanceInfoCache>();
            List<MaintenanceCacheData> cachedData = maintInfo?.DeserializeInfo();

            // cachedData is null when the cache service is missing or its read failed. In that
            // case no URL counts as shown.
            if (MaintenanceInfoWasShown(currentData, cachedData))
            {
                return false;
            }

            // The write happens inside the check itself, so a true result has already marked today
            // as used for this URL.
            maintInfo?.SerializeInfo(UpdateMaintenanceData(currentData, cachedData));
            
            return true;
        }

        private static SubscriptionData GetSubscriptionDataFromLicenseInfo(SnagitLicenseInfo licenseInfo)
        {
            ICommonMessageLogger logger = Dependency.DependencyContainer?.Resolve<ICommonMessageLogger>();

            // Only perpetual maintenance and subscription licenses qualify. Any other type is
            // refused and logged.
            if (licenseInfo.LicenseType != LicenseTypeInterop.PerpetualMaintenanceSubscriber &&
                licenseInfo.LicenseType != LicenseTypeInterop.Subscription)
            {
                logger?.LogInfo(
                    $"{nameof(SubscriptionMessagePermitter)}: denied: not a valid license type. Type was {licenseInfo.LicenseType}");
                return null;
            }

            // A maintenance ID is required only for perpetual maintenance licenses. Subscription
            // licenses pass without one.
            if (string.IsNullOrWhiteSpace(licenseInfo.MaintID) &&
                licenseInfo.LicenseType == LicenseTypeInterop.PerpetualMaintenanceSubscriber)
            {
                logger?.LogInfo(
                    $"{nameof(SubscriptionMessagePermitter)}: denied: no maintenance identifier with a perpetual license. {licenseInfo.MaintID}");
                return null;
            }

            if (string.IsNullOrWhiteSpace(licenseInfo.SubscriptionWebViewUrl) ||
                !Uri.IsWellFormedUriString(licenseInfo.SubscriptionWebViewUrl, UriKind.Absolute))
            {
                logger?.LogInfo($"{nameof(SubscriptionMessagePermitter)}: denied: no/invalid URL. {licenseInfo.SubscriptionWebViewUrl}");
                return null;
            }

            // Removing the query makes addresses that differ only in their query string share one
            // history entry.
            var baseWithoutQueryString = new UriBuilder(licenseInfo.SubscriptionWebViewUrl) { Query = string.Empty };

            // Parsing with the invariant culture makes the result independent of the user's
            // regional settings.
            if (string.IsNullOrWhiteSpace(licenseInfo.ExpirationDate) ||
                !DateTime.TryParse(licenseInfo.ExpirationDate, CultureInfo.InvariantCulture,
                    DateTimeStyles.None, out DateTime expirationDate))
            {
                logger?.LogInfo(
                    $"{nameof(SubscriptionMessagePermitter)}: denied: no/invalid expiration date. {licenseInfo.ExpirationDate}");
                return null;
            }

            return new SubscriptionData
            {
                ExpirationDate = expirationDate,
                MessageUrl = baseWithoutQueryString.Uri,
                Today = DateToday()
            };
        }

        private static bool MaintenanceInfoWasShown(
            SubscriptionData currentData,
            List<MaintenanceCacheData> cachedData)
        {
            MaintenanceCacheData matchedData = GetCachedMessageUrl(currentData.MessageUrl, cachedData);
            return WasMessageUrlPreviouslyShown(currentData, matchedData);
        }

        private static MaintenanceCacheData Convert(SubscriptionData data)
        {
            return new MaintenanceCacheData { MaintenanceUrl = data.MessageUrl, ShownDate = data.Today };
        }

        private static List<MaintenanceCacheData> UpdateMaintenanceData(SubscriptionData currentData, List<MaintenanceCacheData> cachedData)
        {
            // Old entries are removed before the lookup, so an entry for this URL that was just
            // removed is added back below with today's date.
            PurgeOldDates(cachedData, currentData.ExpirationDate);

            if (cachedData == null)
            {
                return new List<MaintenanceCacheData>
                {
                    Convert(currentData)
                };
            }

            MaintenanceCacheData cacheData = GetCachedMessageUrl(currentData.MessageUrl, cachedData);

            if (cacheData != null)
            {
                cacheData.ShownDate = currentData.Today;
            }
            else
            {
                cachedData.Add(Convert(currentData));
            }

            return cachedData;
        }

        private static void PurgeOldDates(List<MaintenanceCacheData> cachedData, DateTime expirationDate)
        {
            if (cachedData == null)
            {
                return;
            }

            // An entry is removed when its shown date is before expiry minus 30 days. With expiry
            // on day E, an entry dated E-31 is removed and one dated E-30 is kept.
            cachedData.RemoveAll(data => {
                return data.ShownDate < expirationDate.Add(TimeSpan.FromDays(-30));
            });
        }

        private static IEnumerable<List<DateTime>> PresetDateRanges(DateTime expirationDate)
        {
            // There are three inclusive windows, counted in days from expiry: E-30 to E-20, E-7 to
            // E-1, and E+3 to E+29. For example, with expiry on the 31st, the 10th is outside and
            // the 11th is inside. Expiry day and the two days after it fall in no window.
            return new List<List<DateTime>>
            {
                new List<DateTime>
                    {expirationDate.Add(TimeSpan.FromDays(-30)), expirationDate.Add(TimeSpan.FromDays(-20))},
                new List<DateTime>
                    {expirationDate.Add(TimeSpan.FromDays(-7)), expirationDate.Add(TimeSpan.FromDays(-1))},
                new List<DateTime>
                    {expirationDate.Add(TimeSpan.FromDays(3)), expirationDate.Add(TimeSpan.FromDays(29))}
            };
        }

        private static bool WithinPresetDateRanges(SubscriptionData currentData)
        {
            return PresetDateRanges(currentData.ExpirationDate).Any(range => WithinRange(currentData.Today, range));
        }

        private static MaintenanceCacheData GetCachedMessageUrl(
            Uri messageUrl,
            List<MaintenanceCacheData> cachedData)
        {
            if (cachedData == null || cachedData.Count == 0)
            {
                return null;
            }

            // Matching uses Uri equality, which compares parsed URIs rather than raw text. Null
            // entries are skipped, and if the list holds duplicates the first match wins.
            List<MaintenanceCacheData> cacheList = cachedData.FindAll(data => data?.MaintenanceUrl == messageUrl);

            return cacheList.Count > 0 ? cacheList.First() : null;
        }

        private static bool WasMessageUrlPreviouslyShown(SubscriptionData currentData, MaintenanceCacheData cachedData)
        {
            // Only a cached date strictly before today counts as not yet shown. The same day or
            // any later date blocks the reminder.
            if (cachedData == null || DateTime.Compare(cachedData.ShownDate.Date, currentData.Today.Date) < 0)
            {
                return false;
            }

            ICommonMessageLogger logger = Dependency.DependencyContainer?.Resolve<ICommonMessageLogger>();
            logger?.LogInfo(
                $"{nameof(SubscriptionMessagePermitter)}: denied: already showed message (on {cachedData.ShownDate}) before expiration date {currentData.ExpirationDate}.");

            return true;
        }

        private static DateTime DateToday()
        {
            // Falls back to DateTimeWrapper when no IDateTime is registered, so the clock can be
            // replaced through the container but is always present.
            IDateTime dt = Dependency.DependencyContainer?.Resolve<IDateTime>() ?? new DateTimeWrapper();

            return dt.Today;
        }

        private static bool WithinRange(DateTime date, IReadOnlyList<DateTime> dateRange)
        {
            // Both ends of the range are inclusive. A list that does not hold exactly two dates
            // matches no date.
            return dateRange.Count == 2 && dateRange[0] <= date && date <= dateRange[1];
        }
    }

    /// <summary>
    /// Holds the inputs for one check: Today from the injected clock, ExpirationDate parsed from
    /// the license, and MessageUrl without its query string.
    /// </summary>
    internal class SubscriptionData
    {
        public DateTime Today;
        public DateTime ExpirationDate;
        public Uri MessageUrl;
    }
}
