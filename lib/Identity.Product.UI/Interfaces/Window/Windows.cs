namespace Identity.Product.UI.Interfaces.Window
{
	/// <summary>
	/// The sign-in, trial and licence window.
	/// </summary>
	public interface IIdentity : IWindow
	{
		void Update(bool signedIn, bool trialExpired, string name, string email, string pictureUrl);
		void UpdateTrial(int trialLength, int daysLeft, bool extendable, bool expired);
	}

	/// <summary>
	/// The account window.
	/// </summary>
	public interface IAccount : IWindow
	{
	}

	/// <summary>
	/// Picks one item of a list; SelectedItem is null until one is chosen.
	/// </summary>
	public interface ISelection : IWindow
	{
		string SelectedItem { get; }
	}
}
