namespace Identity.Product.Services.Model
{
	/// <summary>
	/// Whether the trial was or can be extended. The account controller, the view-state controller
	/// and hosts name the same states differently: CanExtendTrial is CanExtend; HasExtendedTrial is
	/// CanNotExtend (extended once, so only buying is left); Yes is Extended, and
	/// YesNeedsAnnouncement is an extension not yet announced to the user.
	/// </summary>
	public enum TrialExtendedEnum
	{
		Unknown,
		CanExtend,
		CanNotExtend,
		Extended,
		YesNeedsAnnouncement,

		CanExtendTrial = CanExtend,
		HasExtendedTrial = CanNotExtend,
		Yes = Extended
	}

	/// <summary>
	/// Kind of a product key; sent by name in JSON.
	/// </summary>
	public enum KeyType
	{
		Evaluation,
		Retail,
		Subscription,
		Volume,
		Education
	}
}
