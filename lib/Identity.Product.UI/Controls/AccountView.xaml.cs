using System.Windows.Controls;

namespace Identity.Product.UI.Controls
{
	/// <summary>
	/// The account details and actions of a ProfileViewModel, shown in the sign-in control's popup
	/// and in the account window.
	/// </summary>
	public partial class AccountView : UserControl
	{
		public AccountView()
		{
			InitializeComponent();
		}
	}
}
