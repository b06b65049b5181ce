/*
 * Supplies the identity UI with help, sign-in, sign-out, upgrade and download links, plus the
 * content shown for expired and trial-ended states. Most links are resolved from redirect targets
 * through IRedirectUrl. The post-sign-in redirect and the sign-out redirect use a custom URI
 * scheme picked by whether this process is Capture. The expired content depends on whether the
 * trial was extended, and that is read once when the provider is built.
 */
using System;
using System.Windows.Media;
using Identity;
using Identity.Product.Services.Model;
using Identity.Product.UI.Interfaces;
using Identity.Product.UI.ViewModel;
using SnagitCommonDotNet.Redirect;
using SnagitCommonDotNet.Utilities;
using SnagitCommonDotNetRes;

namespace SnagitCommonDotNet.IdentityIntegration
{
    internal class IdentityContentProvider : CommonContentProvider
    {
        private readonly IRedirectUrl _redirectUrl;
        private readonly ApplicationType _applicationType;
        /// <summary>
        /// The same icon URI is passed to the base class and reused as the trial-ended image.
        /// </summary>
        private const string SnagitIconUri = "pack://application:,,,/SnagitCommonDotNetRes;component/Images/IdentitySnagitIcon.png";
        private bool _isExtendedTrial;

        public IdentityContentProvider(UserProfile userProfile, ProductData productData, IRedirectUrl redirectUrl, IDotNetAppUtils application) : base(userProfile, productData.Name, SnagitIconUri)
        {
            this._redirectUrl = redirectUrl;
            this._applicationType = application.ApplicationType();
            // This is a snapshot taken at construction, so later changes to the profile's trial
            // state do not change which expired content is returned.
            this._isExtendedTrial = userProfile.TrialExtended == TrialExtendedEnum.Yes;
        }

        public override Uri GetHelpLink(AssistanceType linkType)
        {
            switch (linkType)
            {
                case AssistanceType.FindingSoftwareKey:
                    return _redirectUrl.FromTarget(Redirects.SnagitKeyHelp);
                case AssistanceType.Uninstalling:
                    return _redirectUrl.FromTarget(Redirects.SnagitUninstallHelp);
                default:
                    // Any assistance type other than the two above falls back to a fixed site URI.
                    return new Uri("https://www.vendor.example/");
            }
        }

        public override Uri GetSignInLink()
        {
            return _redirectUrl.FromTarget(Redirects.SnagitAuthentication);
        }

        public override Uri GetSignOutLink()
        {
            return _redirectUrl.FromTarget(Redirects.SnagitLogout);
        }

        public override Uri GetRedirectLink()
        {
            // Capture gets one scheme, and every other application type, Common included, gets the
            // editor scheme. The scheme plus "://authenticate/" is added as the launchurl query
            // parameter of the sign-in-complete redirect.
            var redirectUrl = (_applicationType == ApplicationType.Capture ? "com.example.snagitcapture" : "com.example.snagiteditor") + "://authenticate/";
            return _redirectUrl.AppendParameter(_redirectUrl.FromTarget(Redirects.IdentitySignInComplete), "launchurl", redirectUrl);
        }

        public override Uri GetSignOutRedirectLink()
        {
            var schemeName = _applicationType == ApplicationType.Capture ? "com.example.snagitcapture" : "com.example.snagiteditor";
            var signOutUri = new UriBuilder { Scheme = schemeName ?? "", Host = "logout" }.Uri;
            return signOutUri;
        }

        public override Uri GetUpgradeCenterLink()
        {
            return _redirectUrl.FromTarget(Redirects.SnagitPurchaseUpgrade);
        }

        public override Uri GetPreviousVersionDownloadLink()
        {
            return _redirectUrl.FromTarget(Redirects.SnagitOldVersion);
        }

        public override IContent ExpiredContentVM()
        {
            // An extended trial gets the second expired image and texts, and otherwise the first
            // set is used. Missing resource strings become empty strings. DelayCreation defers
            // decoding each bitmap until it is first needed.
            if (_isExtendedTrial)
            {
                return new ContentViewModel()
                {
                    BodyText = Resources.IdentityContent_Body_Expired2 ?? string.Empty,
                    Headline = Resources.IdentityContent_Headline_Expired2 ?? string.Empty,
                    Image = (ImageSource)Utilities.BitmapImageUtils.CreateBitmapImageFromUriWithOption("pack://application:,,,/SnagitCommonDotNetRes;component/Images/IdentityExpired2.png", global::System.Windows.Media.Imaging.BitmapCreateOptions.DelayCreation),
                };
            }
            return new ContentViewModel()
            {
                BodyText = Resources.IdentityContent_Body_Expired1 ?? string.Empty,
                Headline = Resources.IdentityContent_Headline_Expired1 ?? string.Empty,
                Image = (ImageSource)Utilities.BitmapImageUtils.CreateBitmapImageFromUriWithOption("pack://application:,,,/SnagitCommonDotNetRes;component/Images/IdentityExpired1.png", global::System.Windows.Media.Imaging.BitmapCreateOptions.DelayCreation),
            };
        }

        /// <summary>
        /// Trial-ended content uses the trial-ended texts, with the same empty-string fallback, and
        /// the product icon as its image.
        /// </summary>
        public override IContent TrailEndedContentVM()
        {
            return new ContentViewModel()
            {
                BodyText = Resources.IdentityContent_Body_TrialEnded ?? string.Empty,
                Headline = Resources.IdentityContent_Headline_TrialEnded ?? string.Empty,
                Image = (ImageSource)Utilities.BitmapImageUtils.CreateBitmapImageFromUriWithOption(SnagitIconUri, global::System.Windows.Media.Imaging.BitmapCreateOptions.DelayCreation)
            };
        }
    }
}
