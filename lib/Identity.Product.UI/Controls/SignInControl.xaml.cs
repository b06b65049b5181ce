using System.Windows.Controls;
using Identity.Product.UI.Impl;
using Identity.Product.UI.ViewModel;

namespace Identity.Product.UI.Controls
{
	/// <summary>
	/// The account button of a product window and its account popup; the DataContext is the
	/// account controller's ProfileViewModel. GlobalSignInControl is the one control a product
	/// shows in its title bar, made on first use (on the UI thread).
	/// </summary>
	public partial class SignInControl : UserControl
	{
		private static SignInControl _globalSignInControl;

		public static SignInControl GlobalSignInControl => _globalSignInControl ?? (_globalSignInControl = new SignInControl());

		public SignInControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Shows that the account is being looked up until the next Update.
		/// </summary>
		public void BeginUpdate()
		{
			Dispatcher.BeginInvoke((System.Action)(() =>
			{
				if (DataContext is ProfileViewModel vm)
				{
					vm.Loading = true;
				}
			}));
		}

		public void Update(bool signedIn, string name, string email, string pictureUrl, SimpleLicenseInfo licenseInfo)
		{
			Dispatcher.BeginInvoke((System.Action)(() => (DataContext as ProfileViewModel)?.Update(signedIn, name, email, pictureUrl, licenseInfo)));
		}
	}
}
