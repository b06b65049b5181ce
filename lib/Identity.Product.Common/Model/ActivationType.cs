namespace Identity.Product.Common.Model
{
	/// <summary>
	/// How the licence was obtained: by key, by user account, or passively.
	/// </summary>
	public enum ActivationType
	{
		Key,
		User,
		Passive
	}
}
