using Identity.Product.UI.Interfaces.Window;

namespace Identity.Product.UI.Windows
{
	/// <summary>
	/// The account window: the account view of a ProfileViewModel.
	/// </summary>
	public partial class AccountWindow : WindowBase, IAccount
	{
		public AccountWindow()
		{
			InitializeComponent();
		}
	}
}
