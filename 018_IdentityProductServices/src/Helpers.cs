using System.Linq;
using System;
using NeverTranslateNS;
using System.Text;

namespace Identity.Product.Services {
  /// <summary>
  /// Helper functions that can be called statically.
  /// </summary>
  public static class Helpers {
    /// <summary>
    /// Simple comparison to check if the major part of the first version is greater than or equal to that of the second.
    /// </summary>
    public static bool MajorVersionGtEq(string a, string b) {
      // Only the major parts are compared, so "2.0" against "2.9" is true. A non-numeric part
      // throws FormatException.
      return new Version(NormalizeVersion(a)).Major >= new Version(NormalizeVersion(b)).Major;
    }

    /// <summary>
    /// Comparison to check to versions.
    /// </summary>
    public static bool VersionCompare(string v1, string v2, Func<Version, Version, bool> comparer) {
      return comparer(new Version(NormalizeVersion(v1)), new Version(NormalizeVersion(v2)));
    }

    /// <summary>
    /// Because the Version class is so strict, we should normalize ourselves to
    /// have deterministic results. If we don't do this, comparing {1.2.3.0} to
    /// {1.2.3} would return not-equal.
    /// </summary>
    private static string NormalizeVersion(string version) {
      if(string.IsNullOrEmpty(version)) {
        version = NeverTranslateClass.NeverTranslate("0");
      }

      var parts = version.Split('.').ToList();
      //Truncate to exactly 4 build number parts
      var upperBound = parts.Count <= 4 ? parts.Count : 4;
      var sb = new StringBuilder();
      //Use the known size of version.Split('.') and 4-tuple versions to construct a known size
      for(var i = 0; i < upperBound; i++)
        sb.Append((i == 0 ? parts[i] : NeverTranslateClass.NeverTranslate(".") + parts[i]));
      //Append default buildnumber parts until there are exactly 4
      for(var i = 0; i < (4 - parts.Count); i++)
        sb.Append(NeverTranslateClass.NeverTranslate(".0"));
      return sb.ToString();
    }
  }
}
