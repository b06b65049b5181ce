using System;

namespace Identity.Product.UI.Impl
{
	public enum LicenseType
	{
		Perpetual,
		Trial,
		Subscription,
		Free
	}

	/// <summary>
	/// The licence as the account views show it.
	/// </summary>
	public class SimpleLicenseInfo
	{
		public LicenseType LicenseType { get; set; }
		public bool IsBusinessLicense { get; set; }
		public bool HasMaintenance { get; set; }
		public DateTime ExpirationDate { get; set; }
		public string SubscriptionWebViewUrl { get; set; }
	}
}
