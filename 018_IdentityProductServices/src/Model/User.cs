/*
 * Account details of a user, read from JSON by the names given in JsonProperty; ProfileName has no
 * attribute and maps by its property name. Incomplete reports a missing profile name or display
 * name. Clear sets all six fields to empty strings, not null.
 */
using Newtonsoft.Json;

namespace Identity.Product.Services.Model
{
	public sealed class User
	{
		public string ProfileName { get; set; }

		[JsonProperty("displayName")]
		public string DisplayName { get; set; }

		[JsonProperty("_firstName")]
		public string FirstName { get; set; }

		[JsonProperty("_lastName")]
		public string LastName { get; set; }

		[JsonProperty("_email")]
		public string EmailAddress { get; set; }

		[JsonProperty("profileImageUrl")]
		public string ProfilePictureUrl { get; set; }

		public bool Incomplete()
		{
			return string.IsNullOrEmpty(ProfileName) || string.IsNullOrEmpty(DisplayName);
		}

		public void Clear()
		{
			DisplayName = string.Empty;
			EmailAddress = string.Empty;
			FirstName = string.Empty;
			LastName = string.Empty;
			ProfileName = string.Empty;
			ProfilePictureUrl = string.Empty;
		}
    }
}
