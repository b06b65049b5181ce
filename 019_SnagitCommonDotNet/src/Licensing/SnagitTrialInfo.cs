using System;


namespace SnagitCommonDotNet.Licensing
{
	/// <summary>
	/// This object contains or the data for the trial periods of interesting related to licensing.
	/// </summary>
	[Serializable]
	public class SnagitTrialInfo
	{
		/// <summary>
		/// Is this application registered.
		/// </summary>
		public bool IsRegistered { get; set; }

		/// <summary>
		/// Has the trial expired.
		/// </summary>
		public bool IsExpired { get; set; }

		/// <summary>
		/// How many days has this version expired since.
		/// </summary>
		public int DaysToExpiration { get; set; }

		/// <summary>
		/// The total number of days this evaluation is for.
		/// </summary>
		public int EvaluationDaysInTrial { get; set; }

		/// <summary>
		/// The number of trail extension that can be accessed.
		/// </summary>
		public int ExtensionDaysCount { get; set; }

		/// <summary>
		/// Is this an extended trial.
		/// </summary>
		public bool IsExtendedTrial { get; set; }

		/// <summary>
		/// Has the trial been started.
		/// </summary>
		public bool IsTrialStarted { get; set; }
	}
}
