/*
 * Product version and naming constants, with the composed strings concatenated at compile time
 * from the individual parts.
 */
using System;

internal static class SnagitVersionConstants
{
    public const string CurrYear = "2026";

    public const string CurrMajor = "26";
    public const string LastSideBySideMajor = "25";
    public const string CurrDisplayVersion = "2026";

    public const string CurrMinor = "0";

    public const string CurrMaint = "1";
    public const string CurrBuildNum = "9849"; 

    // Composed
    public const string CurrVersion = CurrMajor + "." + CurrMinor + "." + CurrMaint + "." + CurrBuildNum;
    // Omit the build version number
    public const string CurrVersionNoBuild = CurrMajor + "." + CurrMinor + "." + CurrMaint;
    /// <summary>
    /// Yields major and minor only, "26.0", whereas CurrVersion is "26.0.1.9849" and
    /// CurrVersionNoBuild is "26.0.1".
    /// </summary>
    public const string CurrVersionNumber = CurrMajor + "." + CurrMinor;

    /// <summary>
    /// Parses CurrVersion into a new Version on each access: Major 26, Minor 0, Build 1, Revision
    /// 9849.
    /// </summary>
    public static Version CurrVersionAsVersion { get { return new Version(CurrVersion); } }

    public const string PrevMajor = "25";

    public const string ProductName = "Snagit";
    public const string CompanyName = "Example Software Inc.";

    /// <summary>
    /// Pairs the name with the major number, while the display form uses CurrDisplayVersion
    /// instead.
    /// </summary>
    public const string ProductNameWithMajorVersion = ProductName + " " + CurrMajor;
    public const string ProductNameWithMajorDisplayVersion = ProductName + " " + CurrDisplayVersion;
}
