using System;


namespace SnagitCommonDotNet.Licensing
{
	/// <summary>
	/// This class is deprecated and will be removed in future cleanup.
	/// Please Use <see cref="ILicensing"/>.
	/// </summary>
    public class MaintenanceCacheData
    {
		/// <summary>
		/// Plain public fields, so they are serialized or copied as raw fields, not as properties.
		/// </summary>
		public Uri MaintenanceUrl;
		public DateTime ShownDate;
    }
}
