/*
 * Computes a file's hash as a string and asserts it equals an expected one.
 */
namespace TorroTro.Utilities
{
    internal interface IHashUtility
    {
        string ComputeHash(string fileName);

        void AssertFileHasExpectedHash(string fileName, string expectedHash);
    }
}
