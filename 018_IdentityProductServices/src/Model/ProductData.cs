/*
 * Settings that describe a product to the sign-in and licensing UI: credentials, language, name,
 * version, icon, feature flags, profile cache folders and color overrides. The list properties
 * have no setter and start empty, so callers add to them in place. ProductColors starts as an
 * empty Colors object, and the two subscription-expired footer flags and EnableSignIn default to
 * true.
 */
using System.Collections.Generic;
using System.Windows.Media;

namespace Identity.Product.Services.Model
{
	public sealed class ProductData
	{
		public OAuth2Credentials Credentials { get; set; }
		public string LanguageCode { get; set; }
		public string Name { get; set; }
		public string Version { get; set; }
		public ImageSource Icon { get; set; }
		public bool AllowKeyPolling { get; set; }
		public bool ShowUninstallInformation { get; set; }
		public bool IsUnlimitedTrial { get; set; }
		public bool ShowStartTrialWithTrialLength { get; set; }
		public IList<string> ProfileCacheFolders { get; } = new List<string>();
		public IList<string> ProfileCacheLegacyVersions { get; } = new List<string>();
		public bool ShowOfflineActivation { get; set; }
		public bool ShouldShowSubscriptionExpiredFooter { get; set; } = true;
		public bool ShowWatermarkSubscriptionExpiredFooterLabel { get; set; } = true;
		public bool EnableSignIn { get; set; } = true;
		public IList<string> SurveysWanted { get; } = new List<string>();
		public Colors ProductColors { get; set; } = new Colors();

		/// <summary>
		/// Optional color overrides; each one stays null unless set.
		/// </summary>
		public class Colors
		{
			public Color? TextBoxBorderColor { get; set; }
			public Color? TextBoxBorderHoverColor { get; set; }
			public Color? TextBoxBorderFocusColor { get; set; }
			public Color? DaysLeftIndicatorColor { get; set; }
			public Color? LinkColorOverride { get; set; }
			public Color? ContentAreaLinkColorOverride { get; set; }
			public Color? TextColor { get; set; }
			public Color? AccountDropdownCornerColorBrush { get; set; }
		}
	}
}
