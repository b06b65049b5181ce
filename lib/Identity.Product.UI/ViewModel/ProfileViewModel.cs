/*
 * Holds the signed-in user's details, the licence and the account popup's open state for WPF
 * binding, each property raising change notification through SetProperty. Each command closes the
 * popup before it acts. Update fills the fields from a sign-in result, clearing the personal ones
 * when signed out, and takes the subscription link from the licence. ShowAccountPopup can then
 * replace that link, but a later Update puts the licence's link back.
 */
using System;
using System.Diagnostics;
using System.Windows.Media;
using Identity.Product.UI.Impl;
using Identity.Product.UI.Interfaces;
using WPFCommonViewModel.Command;
using WPFCommonViewModel.ViewModel;

namespace Identity.Product.UI.ViewModel
{
	/// <summary>
	/// The signed-in user and the licence, behind the sign-in control, its account popup and the
	/// account window.
	/// </summary>
	public class ProfileViewModel : ViewModelBase
	{
		private readonly IProductAction _productAction;
		private readonly IUserAction _userAction;

		public ProfileViewModel(IProductAction productAction, IUserAction userAction)
		{
			_productAction = productAction;
			_userAction = userAction;
			// Every action command first sets IsPopupOpen to false. The null-conditional calls
			// mean a missing action leaves only that popup close.
			SignInCommand = new RelayCommand(() => { IsPopupOpen = false; _productAction?.SignIn(); });
			SignOutCommand = new RelayCommand(() => { IsPopupOpen = false; _productAction?.SignOutOfAccount(true, false); });
			MyAccountCommand = new RelayCommand(() => { IsPopupOpen = false; _userAction?.ShowMyAccount(); });
			// Enabled only while CanCheckForUpdates is true.
			CheckForUpdatesCommand = new RelayCommand(() => { IsPopupOpen = false; _userAction?.CheckForUpdates(); }, () => CanCheckForUpdates);
			// Process.Start with a URL opens it through the shell's default handler. The command
			// is disabled while SubscriptionUrl is null or empty, for example after Update with a
			// null licence.
			ManageSubscriptionCommand = new RelayCommand(() => { IsPopupOpen = false; Process.Start(SubscriptionUrl); }, () => !String.IsNullOrEmpty(SubscriptionUrl));
			// The toggle is the only command that does not force the popup closed.
			TogglePopupCommand = new RelayCommand(() => IsPopupOpen = !IsPopupOpen);
		}

		public RelayCommand SignInCommand { get; }
		public RelayCommand SignOutCommand { get; }
		public RelayCommand MyAccountCommand { get; }
		public RelayCommand CheckForUpdatesCommand { get; }
		public RelayCommand ManageSubscriptionCommand { get; }
		public RelayCommand TogglePopupCommand { get; }

		private string _productName;
		public string ProductName { get => _productName; set => SetProperty(ref _productName, value); }

		private Brush _productColor;
		public Brush ProductColor { get => _productColor; set => SetProperty(ref _productColor, value); }

		private bool _loading;
		public bool Loading { get => _loading; set => SetProperty(ref _loading, value); }

		private bool _signedIn;
		public bool SignedIn { get => _signedIn; set => SetProperty(ref _signedIn, value); }

		private string _name;
		public string Name { get => _name; set => SetProperty(ref _name, value); }

		private string _email;
		public string Email { get => _email; set => SetProperty(ref _email, value); }

		private string _pictureUrl;
		public string PictureUrl { get => _pictureUrl; set => SetProperty(ref _pictureUrl, value); }

		private SimpleLicenseInfo _licenseInfo;
		public SimpleLicenseInfo LicenseInfo { get => _licenseInfo; set => SetProperty(ref _licenseInfo, value); }

		private bool _canCheckForUpdates;
		public bool CanCheckForUpdates { get => _canCheckForUpdates; set => SetProperty(ref _canCheckForUpdates, value); }

		private bool _isProductUpdateAvailable;
		public bool IsProductUpdateAvailable { get => _isProductUpdateAvailable; set => SetProperty(ref _isProductUpdateAvailable, value); }

		private bool _isPopupOpen;
		public bool IsPopupOpen { get => _isPopupOpen; set => SetProperty(ref _isPopupOpen, value); }

		private string _subscriptionUrl;
		public string SubscriptionUrl { get => _subscriptionUrl; set => SetProperty(ref _subscriptionUrl, value); }

		/// <summary>
		/// Shows the user and the licence; ends a loading state.
		/// </summary>
		public void Update(bool signedIn, string name, string email, string pictureUrl, SimpleLicenseInfo licenseInfo)
		{
			SignedIn = signedIn;
			// Name and Email are cleared on sign-out, so none of the previous user's details stay
			// bound.
			Name = signedIn ? name : null;
			Email = signedIn ? email : null;
			// An empty picture URL becomes null, so bindings see a single "no picture" value.
			PictureUrl = signedIn && !String.IsNullOrEmpty(pictureUrl) ? pictureUrl : null;
			LicenseInfo = licenseInfo;
			// This overwrites any link set by ShowAccountPopup. It is null when licenseInfo is
			// null, which disables ManageSubscriptionCommand.
			SubscriptionUrl = licenseInfo?.SubscriptionWebViewUrl;
			// Set last, so the loading state ends only after every other field is filled.
			Loading = false;
		}

		/// <summary>
		/// Opens the account popup, with the given subscription page in place of the licence's.
		/// </summary>
		public void ShowAccountPopup(string forcedSubscriptionUrl)
		{
			// A null or empty argument keeps the current link and just opens the popup.
			if (!String.IsNullOrEmpty(forcedSubscriptionUrl))
			{
				SubscriptionUrl = forcedSubscriptionUrl;
			}
			IsPopupOpen = true;
		}
	}
}
