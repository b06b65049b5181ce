/*
 * Performs directory operations through IDirectory and turns most failures into a false, empty or
 * null result instead of an exception. Move tries a direct move and, on an IOException, falls back
 * to the recursive CopyDirectory followed by a recursive delete. Copy uses the same CopyDirectory
 * helper. The attribute and icon methods call Win32 functions through NativeMethods. GetFileInfo
 * has no catch, so its exceptions reach the caller.
 */
using System.Collections.Generic;
using System.IO;
using System.Security.AccessControl;
using System.Windows.Media.Imaging;
using System.Windows.Interop;
using System.Runtime.InteropServices;
using System;
using System.Linq;

namespace SnagitCommonDotNet.Utilities.Wrappers
{
    using Directory = System.IO.Directory;

    internal class SafeDirectory : IDirectory
    {
        public bool Move(string source, string destination)
        {
            try
            {
                Directory.Move(source, destination);

                // Move() changes the permissions to read only :(
                //  reset permissions so the caller can delete it as needed
                //  fixes SNAG-14761
                DirectorySecurity acl = Directory.GetAccessControl(destination);
                // Passing false for isProtected turns inheritance back on for the moved
                // directory's ACL; the second argument has no effect when the first is false.
                if (acl != null)
                {
                    acl.SetAccessRuleProtection(false, false);
                    Directory.SetAccessControl(destination, acl);
                }

                return true;
            }
            catch (IOException exception)
            {
                // Directory.Move throws IOException in cases such as a destination on another
                // volume, and this path then copies everything and deletes the source. Any other
                // exception type skips the fallback and returns false.
                try
                {
                    CopyDirectory(source, destination);
                    Directory.Delete(source, true);
                    return true;
                }
                catch (Exception exceptionSecondAttempt)
                {
                    return false;
                }
            }
            catch (Exception exception)
            {
                return false;
            }
        }

        public bool Copy(string source, string destination)
        {
            try
            {
                CopyDirectory(source, destination);
                return true;
            }
            catch (Exception exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Copy the source directory recursively to the destination.
        /// </summary>
        /// <param name="source">The source directory.</param>
        /// <param name="destination">The destination directory.</param>
        private static void CopyDirectory(string source, string destination)
        {
            // CreateDirectory also succeeds when the destination already exists.
            Directory.CreateDirectory(destination);

            foreach (string file in Directory.GetFiles(source))
            {
                string fileName = Path.GetFileName(file);
                string destFile = Path.Combine(destination, fileName);
                // File.Copy is called without overwrite, so it throws when a file with the same
                // name is already at the destination, and the callers then return false.
                File.Copy(file, destFile);
            }

            // Subdirectories are handled depth first by recursion after the current level's files
            // are copied.
            foreach (string directory in Directory.GetDirectories(source))
            {
                string directoryName = Path.GetFileName(directory);
                string destDirectory = Path.Combine(destination, directoryName);
                CopyDirectory(directory, destDirectory);
            }
        }

        public bool CreateDirectoryIfItDoesntExist(string directoryPath)
        {
            // Null, empty and whitespace-only paths return false without touching the file system.
            if (String.IsNullOrWhiteSpace(directoryPath))
            {
                return false;
            }

            try
            {
                if (Directory.Exists(directoryPath))
                {
                    return true;
                }

                DirectoryInfo info = Directory.CreateDirectory(directoryPath);
                return info.Exists;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        public bool DeleteIfExists(string directoryPath)
        {
            try
            {
                if (Directory.Exists(directoryPath))
                {
                    Directory.Delete(directoryPath, true);
                }

                // Also returns true when the directory was already absent; false means an
                // exception was thrown.
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        public void DeleteIfEmpty(string directoryPath)
        {
            try
            {
                // A non-recursive delete throws on a non-empty directory, and the catch swallows
                // that, so only empty directories are removed.
                Directory.Delete(directoryPath, false);
            }
            catch (Exception e)
            {
            }
        }

        public bool Exists(string directoryPath)
        {
            return Directory.Exists(directoryPath);
        }

        public string GetDirectoryRoot(string directoryPath)
        {
            try
            {
                return Directory.GetDirectoryRoot(directoryPath);
            }
            catch (Exception e)
            {
                // String.Empty signals failure, for example for an invalid path.
                return String.Empty;
            }
        }

        /// <summary>
        /// This test will fail if the directory is marked as read only,
        /// the user doesn't have write perms, or the device is full.
        /// </summary>
        /// <param name="directoryPath"></param>
        /// <returns>True if a test file can be written</returns>
        public bool CanWriteToDirectory(string directoryPath)
        {
            try
            {
                // The random file name has its extension stripped, so "abcd1234.xyz" becomes
                // "abcd1234".
                string testId = Path.ChangeExtension(Path.GetRandomFileName(), null);
                string testFile = Path.Combine(directoryPath, testId);

                // A buffer size of 1 and DeleteOnClose mean nothing is written and the file
                // disappears when the stream is disposed.
                using (var fs = File.Create(testFile, 1, FileOptions.DeleteOnClose))
                {
                    // file is removed when fs goes out of scope
                }

                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        public IEnumerable<string> Enumerate(string path, string pattern)
        {
            try
            {
                // Files are listed lazily, so errors that occur while the caller iterates happen
                // outside this try.
                return Directory.EnumerateFiles(path, pattern);
            }
            catch (Exception e)
            {
                return new List<string>();
            }
        }

        public bool EditAttributesOfFolder(string path, uint attributesToAdd, uint attributesToRemove)
        {
            try
            {
                if (NativeMethods.GetFileAttributesEx(path, NativeMethods.GET_FILEEX_INFO_LEVELS.GetFileExInfoStandard, out NativeMethods.WIN32_FILE_ATTRIBUTE_DATA data))
                {
                    // Bits are added before others are removed, so a bit present in both masks
                    // ends up cleared. For example, 0x10 with add 0x2 and remove 0x1 gives 0x12.
                    uint fileAttributes = data.fileAttributes;
                    fileAttributes |= attributesToAdd;
                    fileAttributes &= ~attributesToRemove;

                    // Returns false when the attributes cannot be read, or when reading or writing
                    // them throws.
                    return NativeMethods.SetFileAttributes(path, fileAttributes);
                }
            }
            catch (Exception exception)
            {
                //eat it...
            }

            return false;
        }

        public BitmapSource GetIcon(string path)
        {
            // Exists checks for a directory, so this returns null for file paths and for paths
            // that do not exist.
            if (Exists(path) == false)
            {
                return null;
            }

            try
            {
                var info = new NativeMethods.SHFILEINFO();
                // SHGFI_ICON | SHGFI_SMALLICON
                NativeMethods.SHGetFileInfo(path, 0, ref info, (uint)Marshal.SizeOf(info), 0x101u);
                try
                {
                    return Imaging.CreateBitmapSourceFromHIcon(info.hIcon, System.Windows.Int32Rect.Empty, System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
                }
                finally
                {
                    // The native icon is destroyed in finally, after the BitmapSource has been
                    // built from it or the conversion has thrown.
                    if (info.hIcon != IntPtr.Zero)
                    {
                        NativeMethods.DestroyIcon(info.hIcon);
                    }
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Gets subdirectories with the given path
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public IEnumerable<string> GetDirectories(string path)
        {
            try
            {
                // Returns full subdirectory paths when it succeeds and an empty list on any
                // exception.
                return Directory.GetDirectories(path);
            }
            catch (Exception e)
            {
                return new List<string>();
            }
        }

        /// <summary>
        /// Gets files from within the given path using the search pattern and options
        /// </summary>
        /// <param name="path">The path to get files from</param>
        /// <param name="searchPattern">Search patter, a standard Windows search pattern</param>
        /// <param name="searchOption">Option to define whether to search subdirectories or not.</param>
        /// <returns></returns>
        public IEnumerable<string> GetFiles(string path, string searchPattern, SearchOption searchOption)
        {
            try
            {
                // On any exception, such as a missing directory or an invalid pattern, an empty
                // list is returned instead.
                return Directory.GetFiles(path, searchPattern, searchOption);
            }
            catch (Exception e)
            {
                return new List<string>();
            }
        }

        public IEnumerable<IFileInfo> GetFileInfo(string directoryPath)
        {
            // GetFiles runs immediately and throws directly to the caller, while the
            // FileInfoWrapper objects are created only as the result is enumerated.
            return new System.IO.DirectoryInfo(directoryPath).GetFiles().Select(info => new FileInfoWrapper(info));
        }
    }
}
