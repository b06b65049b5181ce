/*
 * Computes file hashes as hex strings and compares them with expected values. It uses a fresh
 * algorithm from the factory for each call and reads the file through IFile.
 * AssertFileHasExpectedHash is the single check that Updater uses before reporting a download and
 * before launching an installer.
 */
using System;
using System.Security.Cryptography;

namespace TorroTro.Utilities
{
    internal sealed class HashUtility : IHashUtility
    {
        private readonly IFile _file;
        private readonly IHashAlgorithmFactory _hashAlgorithmFactory;

        public HashUtility(IFile file, IHashAlgorithmFactory hashAlgorithmFactory)
        {
            _file = file ?? throw new ArgumentNullException(nameof(file));
            _hashAlgorithmFactory = hashAlgorithmFactory ?? throw new ArgumentNullException(nameof(hashAlgorithmFactory));
        }

        public string ComputeHash(string fileName)
        {
            // The algorithm is disposed when the method exits, including when it throws for a null
            // name.
            using var hashAlgorithm = _hashAlgorithmFactory.CreateHashAlgorithm();

            if (fileName == null)
            {
                throw new ArgumentNullException(nameof(fileName));
            }

            var stream = _file.OpenRead(fileName);

            try
            {
                // BitConverter gives "AB-0F-…". Removing the dashes yields uppercase hex such as
                // "AB0F…".
                return BitConverter.ToString(hashAlgorithm.ComputeHash(stream)).Replace("-", "");
            }
            finally
            {
                // Closing in finally releases the file even if hashing throws.
                stream.Close();
            }
        }

        public void AssertFileHasExpectedHash(string fileName, string expectedHash)
        {
            var computedHash = ComputeHash(fileName);

            // Compares without regard to case, so a lowercase expected hash matches the uppercase
            // computed one.
            if (string.Compare(expectedHash, computedHash, true) != 0)
            {
                throw new InvalidHashException("The file at the path " + fileName +
                                               " did not have the expected Hash. Hash was " + computedHash +
                                               ", but expected " + expectedHash + ".");
            }
        }
    }
}
