/*
 * Decides whether an uninstall registry entry belongs to the product by checking its publisher and
 * display name as case-insensitive substrings. It also pulls the major version from DisplayVersion
 * and flags majors at or above 26 as newer.
 */
using System;

namespace SnagitBA.Helpers
{
    public class SnagitValidator : ISnagitValidator
    {
        /// <summary>
        /// Both out values start at 0 and false and stay that way on every false return.
        /// </summary>
        public bool IsSnagitUninstallable(IRegistryKeyWrapper keyWrapper, out bool isNewerMajor, out int majorVersion)
        {
            majorVersion = 0;
            isNewerMajor = false;
            if (keyWrapper == null)
            {
                return false;
            }

            string publisherString = (string)keyWrapper.GetValue("Publisher", String.Empty);
            if (!publisherString.ToLower().Contains("obsadex"))
            {
                return false;
            }

            var productName = (string)keyWrapper.GetValue("DisplayName", String.Empty);
            if (!productName.ToLower().Contains("snagit"))
            {
                return false;
            }

            var displayVersionString = (string)keyWrapper.GetValue("DisplayVersion", String.Empty);
            bool parsedDisplayVersion = Version.TryParse(displayVersionString, out Version displayVersion);

            // An unparsable version still returns true, with major 0 and not newer. For example,
            // "abc" gives true/0/false, "8.1" gives false, "25.3" gives true/25/false and "26.0.1"
            // gives true/26/true.
            if (parsedDisplayVersion)
            {
                Version lastMajorVersion = new Version(9,0,0);
                // Versions below major 9 are rejected outright, so the caller skips them.
                if (displayVersion.Major < lastMajorVersion.Major)
                {
                    return false;
                }
                
                int intAppMajorVersion = 0;
                majorVersion = displayVersion.Major;
                string appMajorVersion = "26";

                // The parse of the fixed string always succeeds, so the newer-major threshold is
                // 26.
                if (Int32.TryParse(appMajorVersion, out intAppMajorVersion))
                {
                    if (displayVersion.Major >= intAppMajorVersion)
                    {
                        isNewerMajor = true;
                    }
                }
            }
            
            return true;
        }
    }
}
