/*
 * Gives the rest of the plug-in one shared Preferences object backed by DropboxSettings.xml in a
 * chosen directory, through a generic manager kept in a static field. Initialize must run before
 * Preferences, Write or ClearPreferences, because each of them dereferences that field. Changes
 * made through the returned object stay in memory until Write is called.
 */
namespace Dropbox
{
        using System.IO;
        using PluginCommon.Utils;
        using ObsaDex.ExtensibilityFramework.Plugins;
        using CommonManagedRes;

        #region PreferencesManager

        internal static class PreferencesManager
        {
            private const string _xmlFileName = "DropboxSettings.xml";

            private static string   _pathWithFileName;
            private static string   _directory;
            private static PreferencesManager<Preferences> _prefManager;

            /// <summary>
            /// Creates a Preferences object.  This stores the preferences
            /// in a static member variable.
            /// </summary>
            /// <param name="directory">
            /// The directory in which the Preferences are stored.
            /// </param>
            public static void Initialize(string directory)
            {
                _directory = directory;
                _pathWithFileName = Path.Combine( _directory, _xmlFileName );
                // Each call replaces the manager, so every later read of Preferences goes to the
                // file named here.
                _prefManager = new PreferencesManager<Preferences>( _pathWithFileName );
            }

            /// <summary>
            /// Access the UploaderPreferences
            /// </summary>
            public static Preferences Preferences
            {
                get { return _prefManager.Preferences; }
            }

            /// <summary>
            /// Writes the preferences to disk.
            /// </summary>
            public static void Write()
            {
                _prefManager.Write();
            }

            public static void ClearPreferences()
            {
                // Resets the in-memory object only, so a caller must still call Write to save the
                // signed-out state.
                _prefManager.Preferences.SetDefaults();
            }
        }
        #endregion
}
