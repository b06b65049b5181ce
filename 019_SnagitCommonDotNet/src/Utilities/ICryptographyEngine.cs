/*
 * Two-way string transform: Encrypt takes plain text and Decrypt takes encrypted text, each
 * returning a string.
 */
namespace SnagitCommonDotNet.Utilities
{
    public interface ICryptographyEngine
    {
        string Encrypt(string plainText);
        string Decrypt(string encryptedText);
    }
}
