/*
 * The OneDrive plug-in's saved settings, kept in OneDriveSettings.xml in the plug-in's settings
 * directory (the one TokenCacheHelper is given). A user is known by the id of his drive's root.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using OneDrive.Authentication;
using PluginCommon.Utils;

namespace OneDrive.Utilities
{
    public class Preferences
    {
        public bool FirstRun { get; set; } = true;

        public string UploadFolderId { get; set; }

        public string RootFolderId { get; set; }

        public string UserEmail { get; set; } = "";

        public List<string> PreviousUsers { get; set; } = new List<string>();

        [XmlIgnore]
        public bool CurrentUserHasLoggedInBefore => PreviousUsers.Contains(RootFolderId);
    }

    internal static class PreferencesManager
    {
        private static PreferencesManager<Preferences> _prefManager;
        private static string _path;

        public static Preferences Prefs => Manager.Preferences;

        public static void Write()
        {
            Manager.Write();
        }

        /// <summary>
        /// Back to the defaults for a new user; the list of previous users stays.
        /// </summary>
        public static void Reset()
        {
            var previousUsers = Prefs.PreviousUsers;
            _prefManager = null;
            File.Delete(_path);
            Prefs.PreviousUsers = previousUsers;
            Write();
        }

        private static PreferencesManager<Preferences> Manager
        {
            get
            {
                var path = Path.Combine(TokenCacheHelper.CacheDirectory, "OneDriveSettings.xml");
                if (_prefManager == null || path != _path)
                {
                    _path = path;
                    _prefManager = new PreferencesManager<Preferences>(path);
                }
                return _prefManager;
            }
        }
    }
}
