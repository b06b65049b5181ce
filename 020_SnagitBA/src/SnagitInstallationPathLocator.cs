using System;
using System.IO;
using Microsoft.Win32;

namespace SnagitBA
{
   /// <summary>
   /// Locates Snagit installation directory based on version, using a registry accessor.
   /// </summary>
   public sealed class SnagitInstallationPathLocator
   {
      private readonly Helpers.IRegistryAccessor _registryAccessor;

      /// <summary>
      /// Initializes a new instance of the SnagitInstallationPathLocator class.
      /// </summary>
      /// <param name="registryAccessor">Registry accessor implementation.</param>
      public SnagitInstallationPathLocator(Helpers.IRegistryAccessor registryAccessor)
      {
         // A null accessor fails here, at construction, rather than at the first registry lookup.
         _registryAccessor = registryAccessor ?? throw new ArgumentNullException(nameof(registryAccessor));
      }

      /// <summary>
      /// Gets the Snagit installation directory from registry.
      /// </summary>
      /// <param name="majorVersion">Snagit major version.</param>
      /// <returns>Installation directory path, or null if not found.</returns>
      public string GetSnagitInstallDirectory(int majorVersion)
      {
         // Version 25 and below use separate registry keys (versioned installations)
         // Version 26+ uses a single shared key (only one version can be installed at a time)
         string registryKeyPath = majorVersion > int.Parse("25") ? "SOFTWARE\\ObsaDex\\SnagIt" : string.Format("SOFTWARE\\ObsaDex\\SnagIt\\{0}", majorVersion);

         // The value is read from the 64-bit registry view, so a 64-bit install is found even when
         // this process runs as 32-bit.
         string installPath = _registryAccessor.GetRegistryValue(RegistryHive.LocalMachine, RegistryView.Registry64, registryKeyPath, "GlobalInstallPath");

         // Return the directory containing the application file (not the application file itself)
         return string.IsNullOrEmpty(installPath) ? null : Path.GetDirectoryName(installPath);
      }

      /// <summary>
      /// Checks if the installation directory matches the default Program Files location.
      /// </summary>
      /// <param name="installDirectory">The installation directory to check.</param>
      /// <param name="majorVersion">Snagit major version.</param>
      /// <returns>True if the install directory is at the default location.</returns>
      public bool IsDefaultInstallLocation(string installDirectory, int majorVersion)
      {
         // Null or empty input is never treated as the default location.
         if (string.IsNullOrEmpty(installDirectory))
         {
            return false;
         }

         // Get the expected default location: C:\Program Files\ObsaDex\Snagit\
         string programFilesPath = Environment.GetEnvironmentVariable("ProgramW6432") ?? Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);

         // Version 26 and above use version-independent default paths
         string expectedDefaultPath = majorVersion > int.Parse("25") ? Path.Combine(programFilesPath, "ObsaDex", "Snagit") : Path.Combine(programFilesPath, "ObsaDex", string.Format("Snagit {0}", 2000 + majorVersion));

         // Normalize both paths for comparison (remove trailing slashes)
         string normalizedInstallDir = installDirectory.TrimEnd(Path.DirectorySeparatorChar);
         // Only trailing separators are trimmed, so relative paths, "..\" segments or mixed
         // separators are compared as raw text.
         string normalizedDefaultPath = expectedDefaultPath.TrimEnd(Path.DirectorySeparatorChar);

         // The comparison ignores case because Windows paths are case-insensitive. For example,
         // "c:\program files\ObsaDex\Snagit\" equals the version 26+ default.
         return string.Equals(normalizedInstallDir, normalizedDefaultPath, StringComparison.OrdinalIgnoreCase);
      }

      /// <summary>
      /// Checks if the given directory path matches Snagit's installation directory.
      /// </summary>
      /// <param name="majorVersion">Snagit major version.</param>
      /// <param name="directory">Directory path to check.</param>
      /// <returns>True if the directory path is Snagit's installation directory.</returns>
      public bool IsSnagitInstalledAtLocation(int majorVersion, string directory)
      {
         if (string.IsNullOrEmpty(directory))
         {
            return false;
         }

         // A missing or empty registry value yields null here, so the method returns false.
         string snagitInstallDir = GetSnagitInstallDirectory(majorVersion);

         if (!string.IsNullOrEmpty(snagitInstallDir))
         {
            // Normalize both paths for comparison
            string normalizedSnagitDir = Path.GetFullPath(snagitInstallDir).TrimEnd(Path.DirectorySeparatorChar);
            // Path.GetFullPath resolves relative segments before comparing. It throws on an
            // illegal path, and that exception is not caught here.
            string normalizedInputDir = Path.GetFullPath(directory).TrimEnd(Path.DirectorySeparatorChar);

            if (string.Equals(normalizedSnagitDir, normalizedInputDir, StringComparison.OrdinalIgnoreCase))
            {
               return true;
            }
         }

         return false;
      }
   }
}
