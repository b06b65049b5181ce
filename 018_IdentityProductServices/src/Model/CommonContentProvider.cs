/*
 * Builds the view models for the sign-in, trial and license screens, one per ContentType, chosen
 * by GetContent. Each builder fills a headline and body from localized resource strings, inserting
 * the product name, the user's display name, the trial days left or the email. Most builders also
 * load the product icon as the image. The user profile, product name and icon URL come from the
 * constructor and are read each time a builder runs, so later changes to the profile show up in
 * content built afterwards. Subclasses supply the link getters and can override any builder to
 * change a single screen.
 */
using System;
using System.Windows.Media.Imaging;
using Identity.Product.UI.Interfaces;
using Identity.Product.UI.ViewModel;

namespace Identity.Product.Services.Model
{
	public abstract class CommonContentProvider : IContentProvider
	{
		/// <summary>
		/// Fallback image for the signed-in welcome screen when the user has no profile picture
		/// URL; it is a WPF pack URI into another assembly's resources.
		/// </summary>
		private const string _defaultUserImageUrl = "pack://application:,,,/WPFCommonControls;component/Resources/default-user.png";

		private readonly UserProfile _userProfile;
		private readonly string _productName;
		private readonly string _productIconUrl;

		public abstract Uri GetHelpLink(AssistanceType linkType);

		public abstract Uri GetPreviousVersionDownloadLink();

		public abstract Uri GetRedirectLink();

		public abstract Uri GetSignInLink();

		public abstract Uri GetSignOutLink();

		public abstract Uri GetSignOutRedirectLink();

		public abstract Uri GetUpgradeCenterLink();

		/// <summary>
		/// Rejects any null argument with ArgumentNullException, so the builders can format with
		/// the name and build URIs from the icon URL without their own checks.
		/// </summary>
		protected CommonContentProvider(UserProfile userProfile, string productName, string productIconUrl)
		{
			_userProfile = userProfile ?? throw new ArgumentNullException(nameof(userProfile));
			_productName = productName ?? throw new ArgumentNullException(nameof(productName));
			_productIconUrl = productIconUrl ?? throw new ArgumentNullException(nameof(productIconUrl));
		}

		/// <summary>
		/// Each ContentType that has a case goes to its virtual builder, so a subclass override
		/// takes effect here; any other value throws NotImplementedException.
		/// GetLicenseRetryContentVM has no ContentType and must be called directly.
		/// </summary>
		public IContent GetContent(ContentType contentType)
		{
			switch (contentType)
			{
				case ContentType.Welcome:
					return WelcomeContentVM();
				case ContentType.SignedInWelcome:
					return SignedInWelcomeContentVM();
				case ContentType.ContinueTrial:
					return ContinueTrialContentVM();
				case ContentType.EnterKey:
					return EnterKeyContentVM();
				case ContentType.Registration:
					return RegistrationContentVM();
				case ContentType.Expired:
					return ExpiredContentVM();
				case ContentType.TrialEnded:
					return TrailEndedContentVM();
				case ContentType.WaitingForLicense:
					return WaitingForLicenseContentVM();
				case ContentType.LeaseExpired:
					return LeaseExpiredContentVM();
				case ContentType.SubscriptionExpired:
					return SubscriptionExpiredContentVM();
				case ContentType.SubscriptionExpiredPassive:
					return SubscriptionExpiredPassiveContentVM();
				case ContentType.OfflineActivationKeyInput:
					return OfflineActivationKeyInputVM();
				case ContentType.TokenIssuerUnreachable:
					return TokenIssuerUnreachableVM();
				default:
					throw new NotImplementedException();
			}
		}

		/// <summary>
		/// The headline format takes the product name as its argument. new Uri on the icon URL
		/// needs an absolute URI and throws UriFormatException otherwise, and every builder that
		/// loads the icon shares this.
		/// </summary>
		public virtual IContent WelcomeContentVM()
		{
			return new ContentViewModel
			{
				BodyText = CommonManagedRes.IdentityProductSDK.WelcomeContentData_Body,
				Headline = string.Format(CommonManagedRes.IdentityProductSDK.WelcomeContentData_Headline, _productName),
				Image = new BitmapImage(new Uri(_productIconUrl))
			};
		}

		/// <summary>
		/// The headline takes the display name and the body takes the product name; a null picture
		/// URL falls back to the default image, which is drawn with rounded corners.
		/// </summary>
		public virtual IContent SignedInWelcomeContentVM()
		{
			return new ContentViewModel
			{
				Headline = string.Format(CommonManagedRes.IdentityProductSDK.Sign_In_Welcome_Headline, _userProfile.User.DisplayName),
				BodyText = string.Format(CommonManagedRes.IdentityProductSDK.GetStartedTrialLabel, _productName),
				Image = new BitmapImage(new Uri(_userProfile.User.ProfilePictureUrl ?? _defaultUserImageUrl, UriKind.Absolute)),
				ImageCornersAreRounded = true
			};
		}

		/// <summary>
		/// The headline format takes TrialDaysLeft, so 12 days left gives a headline naming 12. A
		/// missing resource becomes an empty format, because string.Format throws on a null format.
		/// </summary>
		public virtual IContent ContinueTrialContentVM()
		{
			return new ContentViewModel
			{
				BodyText = string.Format(CommonManagedRes.IdentityProductSDK.ToGetMoreOutTrialLabel, _productName),
				Headline = string.Format(CommonManagedRes.IdentityProductSDK.YourTrialExpiresDaysLabel ?? string.Empty, _userProfile.TrialDaysLeft),
				Image = new BitmapImage(new Uri(_productIconUrl))
			};
		}

		/// <summary>
		/// Text only: the image is hidden and none is loaded.
		/// </summary>
		public virtual IContent EnterKeyContentVM()
		{
			return new ContentViewModel
			{
				BodyText = CommonManagedRes.IdentityProductSDK.LearnWhereFindKeyLabel,
				Headline = CommonManagedRes.IdentityProductSDK.EnterSoftwareKeyLabel_SaaS ?? string.Empty,
				DisplayImage = false
			};
		}

		public virtual IContent RegistrationContentVM()
		{
			return new ContentViewModel
			{
				BodyText = string.Format(CommonManagedRes.IdentityProductSDK.RegistrationContentData_Body, _productName),
				Headline = CommonManagedRes.IdentityProductSDK.RegistrationContentData_Headline,
				Image = new BitmapImage(new Uri(_productIconUrl))
			};
		}

		public virtual IContent ExpiredContentVM()
		{
			return new ContentViewModel
			{
				BodyText = CommonManagedRes.IdentityProductSDK.PurchaseNowLabel ?? string.Empty,
				Headline = CommonManagedRes.IdentityProductSDK.TrialExpiredLabel ?? string.Empty,
				Image = new BitmapImage(new Uri(_productIconUrl))
			};
		}

		/// <summary>
		/// Builds the same content as ExpiredContentVM, so TrialEnded and Expired look alike unless
		/// a subclass overrides one of them.
		/// </summary>
		public virtual IContent TrailEndedContentVM()
		{
			return new ContentViewModel
			{
				BodyText = CommonManagedRes.IdentityProductSDK.PurchaseNowLabel ?? string.Empty,
				Headline = CommonManagedRes.IdentityProductSDK.TrialExpiredLabel ?? string.Empty,
				Image = new BitmapImage(new Uri(_productIconUrl))
			};
		}

		public virtual IContent WaitingForLicenseContentVM()
		{
			return new ContentViewModel
			{
				BodyText = CommonManagedRes.IdentityProductSDK.CheckingForLicenseText ?? string.Empty,
				Headline = CommonManagedRes.IdentityProductSDK.CheckingForLicenseLabel ?? string.Empty
			};
		}

		/// <summary>
		/// Not virtual and not reached from GetContent. When opened from the file menu, the body is
		/// the not-found text alone; otherwise the try-again text is joined after a space. The
		/// user's email fills the format, and a missing user gives null, which string.Format shows
		/// as empty.
		/// </summary>
		public IContent GetLicenseRetryContentVM(bool wasOpenedFromFileMenu)
		{
			var bodyTextContentFormat = wasOpenedFromFileMenu ?
				CommonManagedRes.IdentityProductSDK.WeCouldNotFindLicenseLabel :
				string.Join(" ",
					CommonManagedRes.IdentityProductSDK.WeCouldNotFindLicenseLabel,
					CommonManagedRes.IdentityProductSDK.TryAgainOrGoBackLabel);
			return new ContentViewModel
			{
				BodyText = string.Format(bodyTextContentFormat, _userProfile?.User?.EmailAddress),
				Headline = CommonManagedRes.IdentityProductSDK.LicenseNotFoundLabel ?? string.Empty
			};
		}

		public virtual IContent LeaseExpiredContentVM()
		{
			return new ContentViewModel
			{
				BodyText = string.Format(CommonManagedRes.IdentityProductSDK.LeaseExpiredBody, _productName),
				Headline = CommonManagedRes.IdentityProductSDK.LeaseExpiredLabel,
				Image = new BitmapImage(new Uri(_productIconUrl))
			};
		}

		public virtual IContent SubscriptionExpiredContentVM()
		{
			return new ContentViewModel
			{
				BodyText = string.Format(CommonManagedRes.IdentityProductSDK.SubscriptionExpiredBody, _productName),
				Headline = CommonManagedRes.IdentityProductSDK.SubscriptionExpiredLabel,
				Image = new BitmapImage(new Uri(_productIconUrl))
			};
		}

		/// <summary>
		/// Same headline as SubscriptionExpiredContentVM, with the passive body text.
		/// </summary>
		public virtual IContent SubscriptionExpiredPassiveContentVM()
		{
			return new ContentViewModel
			{
				BodyText = string.Format(CommonManagedRes.IdentityProductSDK.SubscriptionExpiredPassiveBody, _productName),
				Headline = CommonManagedRes.IdentityProductSDK.SubscriptionExpiredLabel,
				Image = new BitmapImage(new Uri(_productIconUrl))
			};
		}

		public virtual IContent OfflineActivationKeyInputVM()
		{
			return new ContentViewModel
			{
				BodyText = string.Format(CommonManagedRes.IdentityProductSDK.OfflineActivationKeyInputBody, _productName),
				Headline = CommonManagedRes.IdentityProductSDK.OfflineActivationKeyInputLabel,
				Image = new BitmapImage(new Uri(_productIconUrl))
			};
		}

		/// <summary>
		/// Text only, with the image hidden and the body aligned left.
		/// </summary>
		public virtual IContent TokenIssuerUnreachableVM()
		{
			return new ContentViewModel()
			{
				BodyText = string.Format(CommonManagedRes.IdentityProductSDK.TokenIssuerUnreachableBody, _productName),
				Headline = CommonManagedRes.IdentityProductSDK.TokenIssuerUnreachableHeader,
				DisplayImage = false,
				BodyTextAlignment = System.Windows.TextAlignment.Left
			};
		}
	}
}
