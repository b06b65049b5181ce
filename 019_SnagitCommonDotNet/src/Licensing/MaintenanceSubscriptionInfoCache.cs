/*
 * Stores the list of maintenance reminder records in one fixed JSON settings file through an
 * injected serializer, and reads that list back without migrating it. Every operation catches and
 * discards any exception, so a failed read returns null and a failed write or clear reports
 * nothing to the caller.
 */
using System.Collections.Generic;

using SnagitCommonDotNet.Utilities;

namespace SnagitCommonDotNet.Licensing
{
    public class MaintenanceSubscriptionInfoCache : IMaintenanceInfoCache
    {
        private const string MaintenanceInfoCacheFileName = "MaintenanceInfoCache.json";

        private readonly ISettingsSerializer<List<MaintenanceCacheData>> _maintenanceSerializer;

        public MaintenanceSubscriptionInfoCache(
            ISettingsSerializer<List<MaintenanceCacheData>> maintenanceSerializer)
        {
            _maintenanceSerializer = maintenanceSerializer;
        }

        public List<MaintenanceCacheData> DeserializeInfo()
        {
            try
            {
                // Any exception, whether from a missing file or unreadable content, falls through
                // to the null return, so callers cannot tell these cases apart.
                return _maintenanceSerializer.DeserializeWithoutMigrating(
                    MaintenanceInfoCacheFileName);
            }
            catch
            {
            }

            return null;
        }

        public void SerializeInfo(List<MaintenanceCacheData> data)
        {
            try
            {
                _maintenanceSerializer.Serialize(MaintenanceInfoCacheFileName, data);
            }
            catch
            {
            }
        }

        public void ClearCachedInfo()
        {
            try
            {
                // Clearing writes an empty list in place of the stored data rather than deleting
                // the file.
                _maintenanceSerializer.Serialize(
                    MaintenanceInfoCacheFileName,
                    new List<MaintenanceCacheData>());
            }
            catch
            {
            }
        }
    }
}
