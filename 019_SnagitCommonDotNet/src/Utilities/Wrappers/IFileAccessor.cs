namespace SnagitCommonDotNet.Utilities.Wrappers
{
    /// <summary>
    /// File operations that report failure through their results; see <see cref="FileAccessor"/>.
    /// Saving an encoded image is an extension (<see cref="ImageFileExtensions"/>), so the
    /// interface names no WPF type.
    /// </summary>
    public interface IFileAccessor
    {
        bool Exists(string path);
        bool Copy(string source, string destination);
        bool DeleteIfExists(string path);
        string GetParentDirectory(string path);
        string ReadAllText(string path);
        bool WriteAllText(string path, string contents);
        bool WriteAllBytes(string path, byte[] bytes);
        bool EditAttributesOfFile(string path, uint attributesToAdd, uint attributesToRemove);
    }
}
