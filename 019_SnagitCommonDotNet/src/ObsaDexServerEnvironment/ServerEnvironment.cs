namespace SnagitCommonDotNet.ObsaDexServerEnvironment
{
	/// <summary>
	/// The different server environment levels
	/// </summary>
	public enum ServerEnvironment
	{
		/// <summary>
		/// The development (internal) environment.
		/// </summary>
		Dev,
		/// <summary>
		/// The stage (semi-production) environment.
		/// </summary>
		Stage,
		/// <summary>
		/// The live (production) environment.
		/// </summary>
		Live,
	}
}
