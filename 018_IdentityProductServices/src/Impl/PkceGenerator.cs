/*
 * Creates PKCE values for an OAuth sign-in: GetCodeVerifier makes and remembers a fresh random
 * verifier, and GetCodeChallenge hashes one with SHA-256; both are base64url-encoded without
 * padding.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using Identity.Product.Services.Interfaces;

namespace Identity.Product.Services.Impl
{
    /// <summary>
    /// PKCE (RFC 7636): a random 43-character verifier per sign-in, kept as CurrentCodeVerifier,
    /// and its S256 challenge.
    /// </summary>
    public sealed class PkceGenerator : IPkceGenerator
    {
        public string CurrentCodeVerifier { get; private set; }

        public string GetCodeVerifier()
        {
            // 32 random bytes give 44 base64 characters, and 43 once the single '=' pad is
            // trimmed.
            var bytes = new byte[32];
            using (var random = RandomNumberGenerator.Create())
            {
                random.GetBytes(bytes);
            }
            // Each call replaces the stored verifier, so the challenge and the later token request
            // must both use this value.
            CurrentCodeVerifier = Base64Url(bytes);
            return CurrentCodeVerifier;
        }

        public string GetCodeChallenge(string codeVerifier)
        {
            using (var sha = SHA256.Create())
            {
                // After base64url encoding the verifier is pure ASCII, so ASCII encoding loses
                // nothing; the 32-byte hash also encodes to 43 characters.
                return Base64Url(sha.ComputeHash(Encoding.ASCII.GetBytes(codeVerifier)));
            }
        }

        private static string Base64Url(byte[] bytes)
        {
            return Convert.ToBase64String(bytes).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }
    }
}
