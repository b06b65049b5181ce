/*
 * Wraps a cryptography engine so that a failed decryption yields an empty string instead of an
 * exception; encryption passes straight through.
 */
using System;
using System.Security.Cryptography;

namespace SnagitCommonDotNet.Utilities
{
    public class SecurityFaultRecoveringCryptographer
    {
        private readonly ICryptographyEngine _cryptographyEngine;

        public SecurityFaultRecoveringCryptographer(ICryptographyEngine cryptographyEngine)
        {
            _cryptographyEngine =
                cryptographyEngine ?? throw new ArgumentNullException();
        }

        public string Encrypt(string plainText)
        {
            return _cryptographyEngine.Encrypt(plainText);
        }

        public string Decrypt(string encryptedText)
        {
            try
            {
                return _cryptographyEngine.Decrypt(encryptedText);
            }
            catch (CryptographicException)
            {
                // Callers can't tell a failed decrypt from empty plaintext, and exceptions other
                // than CryptographicException still propagate.
                return string.Empty;
            }
        }
    }
}
