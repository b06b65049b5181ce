/*
 * Opens, reads and tests for files by path; CheckForUpdatesWrapper reads a local response file
 * through ReadAllText.
 */
using System.IO;

namespace TorroTro.Utilities
{
    internal interface IFile
    {
        Stream OpenRead(string fileName);

        string ReadAllText(string fileName);

        bool Exists(string path);
    }
}
