namespace Identity.Product.UI
{
	/// <summary>
	/// Licence state reported by the host's unlocker. The numbers are fixed: hosts compare them as
	/// integers (14 is VersionTooLow). LeaseExpired is the host's name for LicenseExpired.
	/// </summary>
	public enum LicenseErrorCode
	{
		NoError = 0,
		UnknownError = 1,
		LicenseExpired = 2,
		LeaseExpired = LicenseExpired,
		NoLicenseAvailable = 3,
		ActivationFailed = 4,
		SystemClockError = 5,
		SubscriptionExpired = 6,
		HostUnreachable = 7,
		TokenIssuerUnreachable = 8,
		HardLimit = 9,
		MetadataUnsupported = 10,
		LicenseDisabled = 11,
		InvalidKey = 12,
		InvalidAccount = 13,
		VersionTooLow = 14,
		UnlockFailed = 15,
		SoftLimitReached = 16,
		SoftLimitExceeded = 17
	}

	/// <summary>
	/// Where an unlock request comes from: a key found in the account and used without asking (Auto),
	/// a found key the user picked (User), a key typed in (Manual), or the host's own unlocker.
	/// </summary>
	public enum UnlockContext
	{
		Auto,
		User,
		Manual,
		Unlocker
	}
}
