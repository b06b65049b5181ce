/*
 * Passes IFile calls straight to System.IO.File, which lets HashUtility, DownloadSettings and
 * Updater reach the file system through the IFile interface.
 */
using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace TorroTro.Utilities
{
    [
        ExcludeFromCodeCoverage
    ]
    internal class File : IFile
    {
        public Stream OpenRead(string fileName)
        {
            return System.IO.File.OpenRead(fileName);
        }

        public string ReadAllText(string fileName)
        {
            return System.IO.File.ReadAllText(fileName);
        }

        public bool Exists(string path)
        {
            return System.IO.File.Exists(path);
        }
    }
}
