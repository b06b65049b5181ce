using System;
using System.IO;

using ObsaDex.Utilities.Extensions;

namespace Library
{
    /// <summary>
    /// Helper methods for Library
    /// </summary>
    public static class LibraryUtils
    {
        public const string LibraryFolderName = "Snagit";
        public const string UserSettingsLibraryFolderName = "Documents";

        /// <summary>
        /// Checks if file path is a Library file extension
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static bool IsLibraryFile(string filePath)
        {
            // GetExtension returns "" for a path with no extension, so the result is false. It
            // also accepts ".gif", which FileType does not list.
            string fileExtension = Path.GetExtension(filePath);

            return fileExtension.Equals(".snagx", StringComparison.InvariantCultureIgnoreCase)
                || fileExtension.Equals(".mp4", StringComparison.InvariantCultureIgnoreCase)
                || fileExtension.Equals(".gif", StringComparison.InvariantCultureIgnoreCase)
                || fileExtension.Equals(".jpg", StringComparison.InvariantCultureIgnoreCase)
                || fileExtension.Equals(".jpeg", StringComparison.InvariantCultureIgnoreCase)
                || fileExtension.Equals(".jpe", StringComparison.InvariantCultureIgnoreCase)
                || fileExtension.Equals(".png", StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Checks if file path is a Library file extension
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static bool IsEligibleRestoreFile(string filePath)
        {
            string fileExtension = Path.GetExtension(filePath);

            // Adds ".snag" files, which restore accepts but the library does not list.
            return IsLibraryFile(filePath)
                || fileExtension.Equals(".snag", StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
