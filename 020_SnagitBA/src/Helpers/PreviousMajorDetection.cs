/*
 * Scans two Uninstall registry hives under HKLM, first the Wow6432Node one and then the native
 * one, for entries that ISnagitValidator accepts. It sorts each accepted entry by major version
 * into kept newer majors, the major 25 case, or earlier majors. Results leave through the return
 * value, the rebootRequired out parameter and two public fields that the caller reads after the
 * call. A final folder check under LocalApplicationData can also set the old-library flag.
 */
using System.Collections.Generic;
using Microsoft.Win32;
using System.IO;
using System;
using SnagitBA.Helpers.Ignore;

namespace SnagitBA.Helpers
{
    public class PreviousMajorDetection
    {
        /// <summary>
        /// May be null; the only use goes through a null-conditional call.
        /// </summary>
        private ISnagitBootstrapperApplication _bootstrapper;
        private readonly IRegistryWrapperHelpers _registryWrapper;
        private readonly ISnagitValidator _snagitValidator;
        /// <summary>
        /// Distinct major numbers that the validator flagged as newer. The list is never cleared,
        /// so repeated calls keep adding to it.
        /// </summary>
        public List<int> _keepNewerMajorVersions;
        /// <summary>
        /// Set when an accepted entry has major 1 to 21, or when the data-store folder exists. Only
        /// the constructor resets it.
        /// </summary>
        public bool _versionWithOldLibraryFound;

        public PreviousMajorDetection(ISnagitBootstrapperApplication bootstrapper, IRegistryWrapperHelpers registryWrapper, ISnagitValidator snagitValidator)
        {
            _bootstrapper = bootstrapper;
            _registryWrapper = registryWrapper;
            _snagitValidator = snagitValidator;
            _keepNewerMajorVersions = new List<int>();
            _versionWithOldLibraryFound = false;
        }

        /// <summary>
        /// This method detects whether or not a previous major version of snagit is installed on the machine
        /// and sets some variables based on information it finds.
        /// </summary>
        /// <returns>
        /// True if a previous major older than the last side-by-side major is detected.
        /// False otherwise.
        /// </returns>
        public bool DetectPreviousMajors(out bool rebootRequired)
        {
            RegistryKey localMachine = Registry.LocalMachine;
            bool foundPreviousMajor = false;
            rebootRequired = false;

            // i == 0 opens the Wow6432Node hive and i == 1 opens the native hive.
            for (int i = 0; i < 2; i++)
            {           
                // Once a reboot marker turns up in the first hive, the second hive is never
                // opened. Its entries are therefore not classified and do not affect the result or
                // the fields.
                if (rebootRequired)
                {
                    break;
                }

                RegistryKey uninstallHive = (i == 0) ? _registryWrapper.OpenSubKey(localMachine, "SOFTWARE\\Wow6432Node\\Microsoft\\Windows\\CurrentVersion\\Uninstall", false) : _registryWrapper.OpenSubKey(localMachine, "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall", false);

                if (uninstallHive == null)
                {
                    continue;
                }

                // A null subkey-name array is treated as a hive with no entries.
                foreach (var subKeyName in _registryWrapper.GetSubKeyNames(uninstallHive) ?? new string[0])
                {
                    var subKey = _registryWrapper.OpenSubKey(uninstallHive, subKeyName, false);
                    if (subKey == null)
                    {
                        continue;
                    }

                    IRegistryKeyWrapper subKeyWrapper = new RegistryKeyWrapper(subKey);

                    // Rejected entries are closed and skipped. A newer major is recorded once and
                    // then takes no further part. The check requires majorVersion > 0 because the
                    // validator reports 0 when DisplayVersion does not parse.
                    if (!_snagitValidator.IsSnagitUninstallable(subKeyWrapper, out var isNewerMajor, out var majorVersion))
                    {
                        subKey.Close();
                        continue;
                    }
                    else if (isNewerMajor && majorVersion > 0)
                    {
                        if (!_keepNewerMajorVersions.Contains(majorVersion))
                        {
                            _keepNewerMajorVersions.Add(majorVersion);
                        }
                        subKey.Close();
                        continue;
                    }

                    // A major of 0, meaning an unparsed version, is excluded here, so only 1 to 21
                    // sets the flag.
                    if (majorVersion < 22 && majorVersion > 0)
                    {
                        _versionWithOldLibraryFound = true;
                    }

                    if (!rebootRequired)
                    {
                        // The marker is a sibling key in the same hive. An entry named X is
                        // checked through a key named X.RebootRequired, and the first hit ends the
                        // search for markers.
                        string rebootRequiredKeyName = subKeyName + ".RebootRequired";
                        var rebootKey = _registryWrapper.OpenSubKey(uninstallHive, rebootRequiredKeyName, false);
                        if (rebootKey != null)
                        {
                            rebootRequired = true;
                            rebootKey.Close();
                        }
                    }

                    int lastSidebySideMajor = int.Parse("25");

                    // A major of exactly 25 sets the bundle variable to "1" and does not count as
                    // a previous major.
                    if (majorVersion == lastSidebySideMajor)
                    {
                        //We don't want to make any changes to the bundle package variables if the user is reinstalling Snagit 25.
                        //We'll handle those changes during the upgrade package. 
                        _bootstrapper?.SetString("LAST_SIDE_BY_SIDE_MAJOR_DETECTED", "1");
                        subKey.Close();
                        continue;
                    }
                    else if (majorVersion < lastSidebySideMajor)
                    {
                        foundPreviousMajor = true;
                        subKey.Close();
                        continue;
                    }

                    subKey.Close();
                }

                uninstallHive.Close();
            }

            // Runs after both hives regardless of what the scan found, so the folder alone can set
            // the old-library flag.
            if (IsDataStoreFound())
            {
                _versionWithOldLibraryFound = true;
            }

            return foundPreviousMajor;
        }

        private bool IsDataStoreFound()
        {
            var dataStorePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ObsaDex\\Snagit\\DataStore");
            if (Directory.Exists(dataStorePath))
            {
                return true;
            }
            return false;
        }
    }
}
