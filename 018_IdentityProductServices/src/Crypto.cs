using System;
using System.Security.Cryptography;
using System.Text;

namespace Identity.Product.Services
{
	/// <summary>
	/// Encrypts text for the current Windows user (DPAPI), as base64.
	/// </summary>
	public static class Crypto
	{
		public static string Encrypt(string text)
		{
			return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(text ?? string.Empty), null, DataProtectionScope.CurrentUser));
		}

		public static string Decrypt(string encrypted)
		{
			return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(encrypted ?? string.Empty), null, DataProtectionScope.CurrentUser));
		}
	}
}
