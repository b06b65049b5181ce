using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Identity.Product.Services.Model;

namespace Identity.Product.Services.Impl
{
    /// <summary>
    /// Key masking for logs and the encrypted profile cache file (XML of the UserProfile, encrypted
    /// for the current user).
    /// </summary>
    internal static class HelpersImpl
    {
        private const int _visibleKeyCharacters = 4;

        /// <summary>
        /// Masks every letter and digit but the last four, keeping the dashes.
        /// </summary>
        public static string MaskedKey(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                return string.Empty;
            }
            var visibleFrom = key.Length - _visibleKeyCharacters;
            return new string(key.Select((c, i) => i >= visibleFrom || !char.IsLetterOrDigit(c) ? c : '*').ToArray());
        }

        public static void CacheUserProfile(UserProfile profile, string file)
        {
            var serializer = new XmlSerializer(typeof(UserProfile));
            using (var writer = new StringWriter())
            {
                serializer.Serialize(writer, profile);
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllText(file, Crypto.Encrypt(writer.ToString()));
            }
        }

        /// <summary>
        /// Copies the cached profile into the given one; false when the file can't be read.
        /// </summary>
        public static bool RestoreUserProfileFromCache(UserProfile profile, string file)
        {
            try
            {
                var serializer = new XmlSerializer(typeof(UserProfile));
                using (var reader = new StringReader(Crypto.Decrypt(File.ReadAllText(file))))
                {
                    profile.MemberwiseCopy((UserProfile)serializer.Deserialize(reader));
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
