/*
 * Holds fixed theme-file settings and the per-user paths built from the settings directory. The
 * constructor builds the Themes folder and its Backup subfolder, asks the serializer to migrate
 * the Themes folder, then creates both folders, so making an instance touches the file system.
 */
using SnagitCommonDotNet.Utilities;
using SnagitCommonDotNet.Utilities.Wrappers;

namespace SnagitCommonDotNet.ToolThemes
{
    public class ToolThemeConstants
    {
        #region Private Properties
        private const string _fileExtension = ".snagtheme";
        private const string _fileNameFormat = "{0}.snagtheme";
        private const int _maxColorsPerTheme = 8;

        private readonly string _themesDir;
        private readonly string _backupDir;
        /// <summary>
        /// Open-file filter of the form "label (*.snagtheme)|*.snagtheme", where the label comes
        /// from resources.
        /// </summary>
        private readonly string _filePickerFilter = $"{SnagitCommonDotNetRes.Resources.SnagThemeFilterLabel} (*{_fileExtension})|*{_fileExtension}";
        #endregion

        #region Constructors
        public ToolThemeConstants(
            ISnagitPaths snagitPaths,
            ISettingsSerializer<IMinimalToolThemeData> themeDataSettingsSerializer,
            IDirectory directory)
        {
            _themesDir = System.IO.Path.Combine(snagitPaths.UserSettingsDirectory, "Themes");
            _backupDir = System.IO.Path.Combine(_themesDir, "Backup");
            themeDataSettingsSerializer.MigrateFolder("Themes");
            directory.CreateDirectoryIfItDoesntExist(_themesDir);
            directory.CreateDirectoryIfItDoesntExist(_backupDir);
        }
        #endregion

        #region Public Properties

        public string FileExtension { get { return _fileExtension; } }
        public string FileNameFormat { get { return _fileNameFormat; } }
        public string FilePickerFilter { get { return _filePickerFilter; } }
        /// <summary>
        /// An upper bound published for callers; nothing in this class enforces it.
        /// </summary>
        public int MaxColorsPerTheme { get { return _maxColorsPerTheme; } }
        public string ThemesDir { get { return _themesDir; } }
        public string BackupDir { get { return _backupDir; } }
        #endregion
    }
}
