/*
 * Immutable outcome of a finished download: the installer's path and the hash it was checked
 * against. Updater produces it when a download completes or the file is already present.
 * InstallUpdate re-checks the same hash before it runs the installer.
 */
using System.Diagnostics.CodeAnalysis;

namespace TorroTro
{
    public sealed class DownloadResult
    {
        public DownloadResult(string installerPath, string fileHashCode)
        {
            InstallerPath = installerPath;
            FileHashCode = fileHashCode;
        }

        public string InstallerPath { get; }

        public string FileHashCode { get; }

        [ExcludeFromCodeCoverage]
        public override string ToString()
        {
            return "Download Result:\n"
                   + "  Installer Path: " + InstallerPath + "\n"
                   + "  File Hash Code: " + FileHashCode + "\n";
        }
    }
}
