/*
 * Wraps System.IO file calls so that most failures come back as false or null instead of
 * exceptions. Exists and GetParentDirectory have no try/catch, so whatever those calls throw still
 * reaches the caller.
 */
using System;
using System.IO;

namespace SnagitCommonDotNet.Utilities.Wrappers
{
    /// <summary>
    /// File helpers that turn exceptions into false or null results, like <see cref="SafeDirectory"/>.
    /// </summary>
    internal sealed class FileAccessor : IFileAccessor
    {
        public bool Exists(string path)
        {
            return File.Exists(path);
        }

        public bool Copy(string source, string destination)
        {
            try
            {
                // Overwrite is true, so an existing destination is replaced instead of making the
                // copy fail.
                File.Copy(source, destination, true);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool DeleteIfExists(string path)
        {
            try
            {
                // A missing file counts as success, so deleting the same path twice returns true
                // both times.
                if (File.Exists(path))
                    File.Delete(path);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public string GetParentDirectory(string path)
        {
            return Path.GetDirectoryName(path);
        }

        public string ReadAllText(string path)
        {
            try
            {
                return File.ReadAllText(path);
            }
            catch (Exception)
            {
                // Null stands for any read failure, so a caller cannot tell a missing file from a
                // locked one; an existing empty file gives an empty string.
                return null;
            }
        }

        public bool WriteAllText(string path, string contents)
        {
            try
            {
                File.WriteAllText(path, contents);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool WriteAllBytes(string path, byte[] bytes)
        {
            try
            {
                File.WriteAllBytes(path, bytes);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool EditAttributesOfFile(string path, uint attributesToAdd, uint attributesToRemove)
        {
            try
            {
                // Added before removed, as SafeDirectory.EditAttributesOfFolder does.
                uint attributes = (uint)File.GetAttributes(path);
                attributes |= attributesToAdd;
                // A bit in both masks ends up cleared; for example ReadOnly (1) set, add Hidden
                // (2), remove ReadOnly (1): 1|2=3, then 3&~1=2, leaving only Hidden.
                attributes &= ~attributesToRemove;
                File.SetAttributes(path, (FileAttributes)attributes);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
