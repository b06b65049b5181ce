using System;


namespace SnagitCommonDotNet.Licensing
{
	/// <summary>
	/// This class encapsulates all commerce license data an our App needs to work.
	/// This data is activated through a license token on every application launch.
	/// This token is provided to the user on purchase, subscription, or OEM load.
	///
	/// This data is requred by LemonUI, LemonCapture, and LemonEditor.
	/// Do Not add members to this class without knowing the above usage.
	/// </summary>
	[Serializable]
	public class SnagitLicenseInfo
	{
		/// <summary>
		/// The maximum version the license is valid for.
		/// </summary>
		public int MaxVersion { get; set; }

		/// <summary>
		/// The ID of the computer the license is activated on.
		/// </summary>
		public string ComputerID { get; set; }

		/// <summary>
		/// The license key.
		/// </summary>
		public string Key { get; set; }

		/// <summary>
		/// The license maintenance ID.
		/// </summary>
		public string MaintID { get; set; }

		/// <summary>
		/// The subscription end date in ISO-8601 UTC Format. The Webview(s) and App use this value to determine the enabled/disabled state
		/// of subscription based functionality. This is not the billing subscription date and can be updated by a cached silent
		/// call to ObsaDex Web services.
		/// </summary>
		public string ExpirationDate { get; set; }

		/// <summary>
		/// The subscription end date in ISO-8601 UTC Format. The Webview(s) and App use this value to determine the enabled/disabled state
		/// of subscription based functionality. This is not the billing subscription date and can be updated by a cached silent
		/// call to ObsaDex Web services. This date can be used by the calling function to decide if a extended trail dialog needs to
		/// be shown to the user or not.
		/// </summary>
		public string HardExpiration { get; set; }
		
		/// <summary>
		/// This is an opaque string blob of characters. Within it is the license maintenance ID the App uses to activate.
		/// </summary>
		public string AlternateKeys { get; set; }

		/// <summary>
		/// The usage limitation type. Can we used commercially? Not-for-profit use only? etc.
		/// </summary>
		public LicenseTypeInterop LicenseType { get; set; }

		/// <summary>
		/// The URL of the subscription web view.
		/// </summary>
		public string SubscriptionWebViewUrl { get; set; }

		/// <summary>
		/// Indicates if the subscription renews automatically.
		/// </summary>
		public bool SubscriptionIsAutoRenewing { get; set; }

		/// <summary>
		/// The error code of the activation.
		/// </summary>
		public ActivationErrorCode ErrorCode { get; set; }
        
        /// <summary>
        /// The organization name associated with the license
        /// </summary>
        public string OrganizationName { get; set; }
        
        /// <summary>
        /// Indicates if this is a business license
        /// </summary>
        public bool IsBusinessLicense { get; set; }
        
        /// <summary>
        /// Indicates if this is a valid business license
        /// </summary>
        public bool IsBusinessLicenseValid { get; set; }
        
        /// <summary>
        /// The type of user the license is assigned
        /// </summary>
        public ActivationType ActivationType { get; set; }
        
        /// <summary>
        /// Indicates if the license is activated for offline usage
        /// </summary>
        public bool IsOfflineActivated { get; set; }
    }
}
