/*
 * Client identifier, secret and requested scopes; Scopes starts empty and is filled in place.
 */
using System.Collections.Generic;

namespace Identity.Product.Services.Model
{
	public class OAuth2Credentials
	{
		public string ClientIdentifier { get; set; }

		public string ClientSecretKey { get; set; }

		public IList<string> Scopes { get; } = new List<string>();
	}
}
