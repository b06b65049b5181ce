using System;

namespace Identity.Product.Services
{
	/// <summary>
	/// Process-wide settings of the identity services: the server environment, and the one setting
	/// that points every fixed environment address at another host (the environment variable
	/// IDENTITY_SERVICES_URL, e.g. http://127.0.0.1:5000/identity/, for the local stand-in).
	/// </summary>
	public static class Settings
	{
		public static AccountController.ServerEnum Server { get; set; }

		public static string ServicesUrl { get; set; } = Environment.GetEnvironmentVariable("IDENTITY_SERVICES_URL");

		/// <summary>
		/// The address with its path kept under ServicesUrl when that is set; else unchanged.
		/// </summary>
		public static Uri Resolve(Uri fixedUri)
		{
			if (String.IsNullOrEmpty(ServicesUrl))
			{
				return fixedUri;
			}
			return new Uri(new Uri(ServicesUrl.TrimEnd('/') + "/"), fixedUri.PathAndQuery.TrimStart('/'));
		}
	}
}
