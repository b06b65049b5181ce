/*
 * Supplies the button labels for the trial and subscription screens from localized resources.
 */
using UI.Interfaces;

namespace Identity.Product.Services.Model
{
	public class TrialButtonLabelsProvider : IButtonLabelsProvider
	{
		private readonly UserProfile _userProfile;
		private readonly ProductData _productData;

		public TrialButtonLabelsProvider(UserProfile userProfile,
			ProductData productData)
		{
			_userProfile = userProfile;
			_productData = productData;
		}

		/// <summary>
		/// Without ShowStartTrialWithTrialLength, the plain start-trial text is used; otherwise the
		/// profile's TrialLength fills the format, so 30 yields a label naming 30 days. The profile
		/// is read on each access, so a TrialLength set later is reflected.
		/// </summary>
		public string StartProductFreeButtonLabel
		{
			get
			{
				if (!_productData.ShowStartTrialWithTrialLength)
				{
					return CommonManagedRes.IdentityProductSDK.StartFreeTrialButtonText;
				}
				return string.Format(
					CommonManagedRes.IdentityProductSDK.StartTrialButtonText,
					_userProfile.TrialLength);
			}
		}

		public string SubscriptionExpiredContinueProductFreeButtonLabel =>
			CommonManagedRes.IdentityProductSDK.SubscriptionHardExpiredExtendText;

		public string SubscriptionExpiredBuyButtonLabel => CommonManagedRes.IdentityProductSDK.BuyNowButton;

		public string NoNetworkConnectionUseProductFreeButtonLabel => CommonManagedRes.IdentityProductSDK.UseInTrialButton;
	}
}
