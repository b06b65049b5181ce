namespace Identity.Product.Services
{
	/// <summary>
	/// The identity windows a host can ask for.
	/// </summary>
	public enum WindowEnum
	{
		None,
		Account,
		Registration,
		SoftwareKey,
		TrialReminder,
		TrialWelcome,
		SignedInWelcome,
		TrialEnded,
		TrialExpired,
		WaitingForLicense,
		LicenseRetry,
		LeaseExpired,
		SubscriptionExpired,
		SubscriptionExpiredPassive,
		OfflineActivationKeyInput,
		TokenIssuerUnreachable,
		WaitingForSignInWindow
	}
}
