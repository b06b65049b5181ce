/*
 * Declares a cache of MaintenanceCacheData lists that can be serialized, deserialized back, and
 * cleared.
 */
namespace SnagitCommonDotNet.Licensing
{
    using System.Collections.Generic;

    public interface IMaintenanceInfoCache
    {
        List<MaintenanceCacheData> DeserializeInfo();

        void SerializeInfo(List<MaintenanceCacheData> data);

        void ClearCachedInfo();
    }
}
