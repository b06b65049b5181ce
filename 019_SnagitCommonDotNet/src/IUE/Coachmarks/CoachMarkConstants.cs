/*
 * Builds and caches the file paths of the onboarding example media, both the shipped originals and
 * the copies kept in per-user app data. The constructor fixes two base folders. One is an
 * "Onboarding" folder under the registry's user settings path, or under local app data if that
 * path is empty. The other is the application folder plus the current UI culture name. Each getter
 * builds its path on the first call, keeps it in a field that starts as an empty string, and
 * returns that cached value afterwards.
 */
using System;
using SnagitCommonDotNet.IUE.Interfaces;
using SnagitCommonDotNet.Registry;
using SnagitCommonDotNet.Utilities.Wrappers;
using SnagitCommonDotNetRes;

namespace SnagitCommonDotNet.IUE.Coachmarks
{
    public class CoachMarkConstants : ICoachMarkConstants
    {
        /// <summary>
        /// Per-user folder that ends in "Onboarding"; the clone paths are built under it.
        /// </summary>
        private readonly string _baseAppDataDir;
        /// <summary>
        /// Application base directory joined with the UI culture name at construction, e.g.
        /// "...\en-US"; a later culture change does not affect it.
        /// </summary>
        private readonly string _baseDir;
        /// <summary>
        /// An empty string means "not built yet"; each getter fills its field once and reuses it.
        /// </summary>
        private string _specialQuickVideoCaseExampleVideoPath = string.Empty;
        private string _specialQuickVideoCaseExampleVideoClonePath = string.Empty;
        private string _specialEnhancedScreenshotsCloneImagePath = string.Empty;
        private string _specialEnhancedScreenshotsExampleImagePath = string.Empty;

        public string GetSpecialQuickVideoCaseExampleVideoPath()
        {
            if (_specialQuickVideoCaseExampleVideoPath != string.Empty)
            {
                return _specialQuickVideoCaseExampleVideoPath;
            }

            // Plain concatenation rather than Path.Combine, with the culture read on the first
            // call: a base of C:\App\ and culture en-US give
            // C:\App\en-US\record-screen-webcam.mp4.
            _specialQuickVideoCaseExampleVideoPath = AppDomain.CurrentDomain.BaseDirectory
                + System.Threading.Thread.CurrentThread.CurrentUICulture.Name + "\\record-screen-webcam.mp4";

            return _specialQuickVideoCaseExampleVideoPath;
        }

        public string GetSpecialQuickVideoCaseExampleVideoClonePath()
        {
            if (_specialQuickVideoCaseExampleVideoClonePath != string.Empty)
            {
                return _specialQuickVideoCaseExampleVideoClonePath;
            }

            // The file name comes from a resource string, so the clone lands in the Onboarding
            // folder under a localizable name.
            _specialQuickVideoCaseExampleVideoClonePath = System.IO.Path.Combine(_baseAppDataDir, Resources.OnboardingVideoExample);

            return _specialQuickVideoCaseExampleVideoClonePath;
        }

        public string GetSpecialEnhancedScreenshotsCloneImagePath()
        {
            if (_specialEnhancedScreenshotsCloneImagePath != string.Empty)
            {
                return _specialEnhancedScreenshotsCloneImagePath;
            }

            _specialEnhancedScreenshotsCloneImagePath = System.IO.Path.Combine(_baseAppDataDir, Resources.OnboardingScreenshotExample);

            return _specialEnhancedScreenshotsCloneImagePath;
        }

        public string GetSpecialEnhancedScreenshotsExampleImagePath()
        {
            if (_specialEnhancedScreenshotsExampleImagePath != string.Empty)
            {
                return _specialEnhancedScreenshotsExampleImagePath;
            }

            // Uses the culture folder captured by the constructor, not the culture current at this
            // call.
            _specialEnhancedScreenshotsExampleImagePath = System.IO.Path.Combine(_baseDir, "ScreenshotExample.snagx");

            return _specialEnhancedScreenshotsExampleImagePath;
        }

        public CoachMarkConstants(IRegistryConfig registry, IEnvironment environment)
        {
            // A null registry gives null through ?., which falls through to the fallback below.
            _baseAppDataDir = registry?.GetValue(StringItem.UserSettingsPath);
            if (string.IsNullOrEmpty(_baseAppDataDir))
            {
                // If environment is null or returns null, Path.Combine receives null and throws
                // ArgumentNullException.
                _baseAppDataDir = System.IO.Path.Combine(environment?.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ObsaDex", "Snagit");
            }

            // Appended on both branches, so every clone path ends up under an Onboarding
            // subfolder.
            _baseAppDataDir = System.IO.Path.Combine(_baseAppDataDir, "Onboarding");
            _baseDir = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, System.Threading.Thread.CurrentThread.CurrentUICulture.Name);
        }
    }
}
