namespace SnagitCommonDotNet.Trackerbird
{
	/// <summary>
	/// The numeric values are fixed explicitly, so a stored setting keeps its meaning if members
	/// are reordered.
	/// </summary>
	public enum DataAndPrivacyPreference
	{
		/// <summary>
		/// Participant agrees to send us <b>premium</b> data indentifying who sent each analytics value to us.
		/// </summary>
		SendIdUsageData = 0,
		/// <summary>
		/// Participant agrees to send us only anonymous data that cannot identify individual product users.
		/// </summary>
		SendAnonUsageData = 1,
		/// <summary>
		/// Participant has opted out and does not agree to send us any analytics data.
		/// </summary>
		DoNotSendUsageData = 2,
		/// <summary>
		/// Participant has not chosen yet.
		/// </summary>
		NotSelected = 3
	}
}
