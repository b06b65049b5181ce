using System.Collections.Generic;
using System.IO;

namespace SnagitCommonDotNet.Utilities.Wrappers
{
    /// <summary>
    /// Folder operations that report failure through their results; see <see cref="SafeDirectory"/>.
    /// The folder icon is an extension (<see cref="ImageFileExtensions"/>), so the interface names
    /// no WPF type.
    /// </summary>
    public interface IDirectory
    {
        bool Move(string source, string destination);
        bool Copy(string source, string destination);
        bool CreateDirectoryIfItDoesntExist(string directoryPath);
        bool DeleteIfExists(string directoryPath);
        void DeleteIfEmpty(string directoryPath);
        bool Exists(string directoryPath);
        string GetDirectoryRoot(string directoryPath);
        bool CanWriteToDirectory(string directoryPath);
        IEnumerable<string> Enumerate(string path, string pattern);
        bool EditAttributesOfFolder(string path, uint attributesToAdd, uint attributesToRemove);
        IEnumerable<string> GetDirectories(string path);
        IEnumerable<string> GetFiles(string path, string searchPattern, SearchOption searchOption);
        IEnumerable<IFileInfo> GetFileInfo(string directoryPath);
    }
}
