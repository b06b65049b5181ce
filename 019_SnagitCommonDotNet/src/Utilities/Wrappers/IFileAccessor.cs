using System.Windows.Media.Imaging;

namespace SnagitCommonDotNet.Utilities.Wrappers
{
    /// <summary>
    /// File operations that report failure through their results; see <see cref="FileAccessor"/>.
    /// </summary>
    public interface IFileAccessor
    {
        bool Exists(string path);
        bool Copy(string source, string destination);
        bool DeleteIfExists(string path);
        string GetParentDirectory(string path);
        string ReadAllText(string path);
        bool WriteAllText(string path, string contents);
        bool SaveImageToFile(string path, BitmapEncoder encoder);
        bool EditAttributesOfFile(string path, uint attributesToAdd, uint attributesToRemove);
    }
}
