/*
 * Stores a single access token as XML in OneDriveToken.xml under a directory that stays the temp
 * folder until SetCachePath is called. Load returns null on any failure, a missing file included,
 * and Save creates the directory before writing.
 */
using System.IO;
using System.Xml.Serialization;
using Routines.Utils;

namespace OneDrive.Authentication
{
    /// <summary>
    /// Keeps the signed-in user's access token, encrypted for the current Windows user, in the
    /// plug-in's settings directory so that the next start needs no sign-in.
    /// </summary>
    internal static class TokenCacheHelper
    {
        public static string CacheDirectory { get; private set; } = Path.GetTempPath();

        /// <summary>
        /// Recomputed on each use, so SetCachePath takes effect for every later call.
        /// </summary>
        private static string CacheFile => Path.Combine(CacheDirectory, "OneDriveToken.xml");

        public static void SetCachePath(string directory)
        {
            CacheDirectory = directory;
        }

        public static SecureCredential Load()
        {
            try
            {
                using (var stream = File.OpenRead(CacheFile))
                {
                    var token = (SecureCredential)new XmlSerializer(typeof(SecureCredential)).Deserialize(stream);
                    // An empty credential in the file counts as no token.
                    return SecureCredential.IsNullOrEmpty(token) ? null : token;
                }
            }
            catch
            {
                return null;
            }
        }

        public static void Save(SecureCredential token)
        {
            Directory.CreateDirectory(CacheDirectory);
            using (var stream = File.Create(CacheFile))
            {
                new XmlSerializer(typeof(SecureCredential)).Serialize(stream, token);
            }
        }

        public static void Clear()
        {
            // File.Delete does not throw when the file does not exist.
            File.Delete(CacheFile);
        }
    }
}
