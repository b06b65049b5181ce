/*
 * Hashes text by encoding it as UTF-8 and running the bytes through SHA-256 or SHA-512, returning
 * the raw digest.
 */
using System.Security.Cryptography;
using System.Text;
using JetBrains.Annotations;

namespace Routines.Utils
{
    [PublicAPI]
    public static class HashComputer
    {
        public static byte[]? ComputeHashSha256(string data)
        {
            // UTF-8 gives the same bytes for the same text on every machine, so equal strings
            // always give equal digests.
            var dataBytes = Encoding.UTF8.GetBytes(data);

            using (var sha256 = SHA256.Create())
            {
                // The SHA-256 digest is always 32 bytes long.
                var computedHash = sha256.ComputeHash(dataBytes);
                return computedHash;
            }
        }

        public static byte[]? ComputeHashSha512(string data)
        {
            var dataBytes = Encoding.UTF8.GetBytes(data);

            using (var sha512 = SHA512.Create())
            {
                // The SHA-512 digest is always 64 bytes long.
                var computedHash = sha512.ComputeHash(dataBytes);
                return computedHash;
            }
        }
    }
}
