/*
 * Describes one update returned by a check: the versions, an info link, requirement status and
 * unmet requirements. It also carries internal download data (link, hash, product) that
 * DownloadSettings validates and Updater uses to name and verify the file.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using TorroTro.CheckForUpdates;

namespace TorroTro
{
    public class UpdateResponse
    {
        public Version UpdateVersion { get; set; }

        public Version CurrentVersion { get; set; }

        public Uri InfoLink { get; set; }

        public RequirementsStatus RequirementsStatus { get; set; }

        /// <summary>
        /// Defaults to an empty array, so ToString and callers can enumerate it without a null
        /// check.
        /// </summary>
        public IReadOnlyList<UnmetRequirement> UnmetRequirements { get; set; } = new UnmetRequirement[0];

        public bool IsUpToDate()
        {
            // Returns false only when UpdateVersion is set and newer. For example, 2.1 against 2.0
            // gives false, and a null UpdateVersion gives true. A null CurrentVersion compares
            // lower than any version, so it also gives false.
            return !(UpdateVersion != null && UpdateVersion.CompareTo(CurrentVersion) > 0);
        }

        [ExcludeFromCodeCoverage]
        public override string ToString()
        {
            return "Update Response:\n"
                   + $"  Update Version: {UpdateVersion}\n"
                   + $"  Current Version: {CurrentVersion}\n"
                   + $"  Requirement Status: {RequirementsStatus}\n"
                   + "  Requirements: " + string.Join(", ", UnmetRequirements) + "\n"
                   + $"  Is Up-to-date: {IsUpToDate()}\n"
                   + $"  Info URL: {InfoLink}\n"
                   + $"  Download Link: {DownloadLink}\n"
                   + "  File Hash Code: " + FileHashCode + "\n"
                   + "  Product: " + Product + "\n";
        }

        internal Uri DownloadLink { get; set; }

        internal string FileHashCode { get; set; }

        internal string Product { get; set; }
    }
}
