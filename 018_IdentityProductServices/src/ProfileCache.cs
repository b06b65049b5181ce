using Identity.Product.Services.Impl;
using Identity.Product.Services.Model;
using NeverTranslateNS;
using System;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Text.RegularExpressions;

namespace Identity.Product.Services {
  /// <summary>
  /// Caches and retrieves Identity profile information.
  /// </summary>
  public static class ProfileCache {
    /// <summary>
    /// Writes a cached Identity profile to a file on disk.
    /// </summary>
    /// <param name="data">User profile information received from the Identity Web Service.</param>
    /// <param name="product">Product configuration.</param>
    public static void Write(UserProfile data, ProductData product) {
      //Create a cache file for each user, so we're not sharing or overwriting.
      //Format it from major.minor e.g. for Camtasia2023 7.20.1.24536, "007.20"
      if(!product.ProfileCacheFolders.Any() || string.IsNullOrWhiteSpace(product.ProfileCacheFolders.First())) {
        // Writes go only to the first folder. With no folders, or a blank first entry, nothing is
        // cached and no error is raised.
        return;
      }
      HelpersImpl.CacheUserProfile(data, Path.Combine(product.ProfileCacheFolders.First(), GetCacheFilename(data)));
    }

    /// <summary>
    /// Deletes cached Identity profile information.
    /// </summary>
    public static void DeleteProfile(UserProfile profile, ProductData product) {
      if(!product.ProfileCacheFolders.Any()) {
        return;
      }
      foreach(var folder in product.ProfileCacheFolders) {
        if(string.IsNullOrWhiteSpace(folder)) {
          continue;
        }
        // File.Delete does not throw for a missing file, so the first non-blank folder normally
        // counts as success and later folders are left untouched. A later folder is tried only if
        // that delete throws.
        if(SafeDelete(Path.Combine(folder, GetCacheFilename(profile)))) {
          //Success
          return;
        }
      }
    }

    /// <summary>
    /// Swallows every exception, so a locked file or denied access just returns false.
    /// </summary>
    public static bool SafeDelete(string filepath) {
      try {
        File.Delete(filepath);
        return true;
      } catch(Exception) {
        return false;
      }
    }

    /// <summary>
    /// Writes a cached Identity profile to a file on disk.
    /// </summary>
    /// <param name="data">User profile information received from the Identity Web Service.</param>
    /// <param name="filename">File to write.</param>
    public static void WriteAs(UserProfile data, string filename) {
      HelpersImpl.CacheUserProfile(data, filename);
    }

    public static void Restore(UserProfile data, ProductData product) {
      if(!product.ProfileCacheFolders.Any()) {
        return;
      }
      // Folders are tried in order. Within each folder the current-version file comes first and
      // then the legacy versions in their listed order, and the first readable file wins.
      foreach(var folder in product.ProfileCacheFolders) {
        if(string.IsNullOrWhiteSpace(folder)) {
          continue;
        }
        var normalFilename = Path.Combine(folder, GetCacheFilename(data));
        if(RestoreFrom(normalFilename, data)) {
          return;
        }
        //Try legacy files if we can't read normal filename. For example, Camtasia trial extension after 3.0.0 upgrade
        //requires reading a legacy profile
        foreach(var legacy in product.ProfileCacheLegacyVersions) {
          if(string.IsNullOrWhiteSpace(legacy)) {
            continue;
          }
          // Legacy entries are used as the version suffix as they stand, for example "007.20", and
          // are not reformatted.
          var legacyFilename = Path.Combine(folder, GetCacheFilename(legacy));
          if(RestoreFrom(legacyFilename, data)) {
            return;
          }
        }
      }
    }

    public static bool RestoreFrom(string filename, UserProfile data) {
      // A file that exists but cannot be read makes the helper's result decide, which lets the
      // search continue.
      if(File.Exists(filename)) {
        return HelpersImpl.RestoreUserProfileFromCache(data, filename);
      }
      return false;
    }

    /// <summary>
    /// Parses a cache file version from a given path to a cache file.
    /// </summary>
    /// <remarks>
    /// Useful for determining if the cache file is stale.
    /// </remarks>
    /// <param name="path">A path or filename of file to parse version from.</param>
    /// <param name="version">A parsed version if successful, null if not.</param>
    /// <returns>True if a version was parsed.</returns>
    public static bool ParseVersion(string path, out Version version, string cacheFilenamePrefix = null) {
      version = null;

      var filename = Path.GetFileName(path);
      if(string.IsNullOrEmpty(filename)) {
        return false;
      }

      // The prefix is escaped because sanitized user names contain dots. Only a name made of the
      // prefix plus two to four numeric parts matches, for example "DOMAIN.user.007.20" as
      // written by GetCacheFilename, or "DOMAIN.user.1.2.3.4".
      var reg = new Regex(NeverTranslateClass.NeverTranslate("^") + Regex.Escape(cacheFilenamePrefix ?? GetCacheFilenamePrefix()) + NeverTranslateClass.NeverTranslate(@"(?<ver>\d+(\.\d+){1,3})$"));

      var matches = reg.Matches(filename);
      // The pattern is anchored at both ends, so there is at most one match. Zero matches leaves
      // version null.
      if(matches.Count == 1) {
        // A numeric part too large for an int makes the Version constructor throw rather than
        // return false.
        version = new Version(matches[0].Groups[NeverTranslateClass.NeverTranslate("ver")].Value);
        return true;
      }
      return false;
    }

    /// <summary>
    /// Gets the cache filename prefix for the current Windows user.
    /// </summary>
    public static string GetCacheFilenamePrefix() {
      // Sanitize of chars that are invalid in MS filenames
      return SanitizeForFilename(WindowsIdentity.GetCurrent().Name) + NeverTranslateClass.NeverTranslate(".");
    }


    /// <summary>
    /// Replace chars that may be invalid in a filename
    /// </summary>
    /// <param name="input">Input string</param>
    /// <returns>Filename safe output</returns>
    public static string SanitizeForFilename(string input) {
      // The invalid characters are escaped so that characters such as '\' or ']' do not break the
      // character class.
      var invalidChars = Regex.Escape(new string(Path.GetInvalidFileNameChars()));
      var invalidReg = new Regex(NeverTranslateClass.NeverTranslate($"[{invalidChars}]"));
      return invalidReg.Replace(input, NeverTranslateClass.NeverTranslate("."));
    }

    /// <summary>
    /// A cache filename is specific per Windows user, and also specific by cache version.
    /// </summary>
    /// <remarks>
    /// The filename format is the concatenation of:
    /// 1. The current windows username e.g. DOMAIN\username
    /// 2. A dot (.)
    /// 3. A normalized app major.minor version number e.g. 007.40
    ///
    /// Camtasia 2022.1.0 example: username.007.40
    /// Camtasia 2022.1.1 example: username.008.10
    /// Camtasia 2023.1.0 example: username.009.10
    /// </remarks>
    public static string GetCacheFilename(UserProfile data) {
      // The major part is padded to three digits and the minor part is not padded. Version
      // 7.20.1.24536 gives "007.20", but 7.4 gives "007.4". Build and revision are ignored, so all
      // builds of one major.minor share a file.
      return GetCacheFilename($"{data.Version.Major:000}.{data.Version.Minor}");
    }

    /// <param name="versionSuffix">Version part of the filename, e.g. "007.40".</param>
    private static string GetCacheFilename(string versionSuffix) {
      // The prefix is read from the current Windows identity on every call, so filenames always
      // belong to the process user and not to the profile's owner.
      return NeverTranslateClass.NeverTranslate(GetCacheFilenamePrefix() + versionSuffix);
    }
  }
}
