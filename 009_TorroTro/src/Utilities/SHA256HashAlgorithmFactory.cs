/*
 * Supplies a new SHA-256 instance per call, which HashUtility disposes after one hash.
 */
using System.Security.Cryptography;

namespace TorroTro.Utilities
{
    internal class SHA256HashAlgorithmFactory : IHashAlgorithmFactory
    {
        public HashAlgorithm CreateHashAlgorithm()
        {
            return SHA256.Create();
        }
    }
}
