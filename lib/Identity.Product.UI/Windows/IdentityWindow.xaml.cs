using Identity.Product.UI.Interfaces.Window;
using Identity.Product.UI.ViewModel;

namespace Identity.Product.UI.Windows
{
	/// <summary>
	/// The sign-in, trial and licence window; its views come from the IdentityViewModel.
	/// </summary>
	public partial class IdentityWindow : WindowBase, IIdentity
	{
		public IdentityWindow()
		{
			InitializeComponent();
		}

		public void Update(bool signedIn, bool trialExpired, string name, string email, string pictureUrl)
		{
			(ViewModel as IdentityViewModel)?.Update(signedIn, trialExpired, name, email, pictureUrl);
		}

		public void UpdateTrial(int trialLength, int daysLeft, bool extendable, bool expired)
		{
			(ViewModel as IdentityViewModel)?.UpdateTrial(trialLength, daysLeft, extendable, expired);
		}
	}
}
