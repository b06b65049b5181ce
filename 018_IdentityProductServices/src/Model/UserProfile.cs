/*
 * Keeps a user's license, account and token together and derives sign-in and trial state from
 * them. Apart from License, User, Token, HasAccount and KeyPollingDisabled, the properties are
 * marked XmlIgnore and hold runtime state only.
 */
using System;
using System.Xml.Serialization;
using Identity.Product.UI;

namespace Identity.Product.Services.Model
{
	public sealed class UserProfile
	{
		public readonly string DefaultProfileName = "default";

		public License License { get; set; } = new License();
		public User User { get; set; } = new User();
		public Token Token { get; set; } = new Token();

		[XmlIgnore]
		public Version Version => new Version(1, 0);

		[XmlIgnore]
		public bool IsRegistered { get; set; }

		[XmlIgnore]
		public LicenseErrorCode LicenseError { get; set; }

		[XmlIgnore]
		public int TrialLength { get; set; }

		[XmlIgnore]
		public int TrialDaysLeft { get; set; }

		[XmlIgnore]
		public TrialExtendedEnum TrialExtended { get; set; }

		[XmlIgnore]
		public int TrialExtensionDays { get; set; }

		/// <summary>
		/// Expired means not registered and no days left, so a count of zero or below counts as
		/// expired.
		/// </summary>
		[XmlIgnore]
		public bool TrialExpired => !IsRegistered && !(TrialDaysLeft > 0);

		[XmlIgnore]
		public bool TrialIsStarted { get; set; }

		public bool HasAccount { get; set; }

		public bool KeyPollingDisabled { get; set; }

		[XmlIgnore]
		public Survey Survey { get; set; }

		/// <summary>
		/// A refresh is possible when a refresh token exists and the access token is either missing
		/// or within 60 seconds of expiry, as Token.IsExpired judges it.
		/// </summary>
		[XmlIgnore]
		public bool RefreshableToken => !string.IsNullOrEmpty(Token.RefreshToken)
			&& (string.IsNullOrEmpty(Token.AccessToken) || Token.IsExpired);

		/// <summary>
		/// An expired access token still counts as signed in while a refresh token exists.
		/// </summary>
		[XmlIgnore]
		public bool IsSignedIn => (!string.IsNullOrEmpty(Token.AccessToken) && !Token.IsExpired) ||
			!string.IsNullOrEmpty(Token.RefreshToken);

		public void OnSignOut()
		{
			Token.Revoke();
		}

		/// <summary>
		/// A null source clears the user and revokes the token. Otherwise User is shared by
		/// reference with the source, while the token values are copied into this profile's own
		/// Token, which keeps its stored refresh token when the source has none.
		/// </summary>
		public void MemberwiseCopy(UserProfile copy)
		{
			if (copy == null)
			{
				User.Clear();
				Token.Revoke();
				return;
			}

			User = copy.User;
			HasAccount = copy.HasAccount;
			Token.Copy(copy.Token);
			KeyPollingDisabled = copy.KeyPollingDisabled;
		}
	}
}
