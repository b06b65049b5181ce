/*
 * Finds per-application support config files, checks their version, and loads the chosen one into
 * the Product settings and three static lists. Config files are JSON objects of string values
 * named after the application, with the ConfigFileExtension setting as extension, searched
 * recursively under ObsaDex\SupportTool in ProgramData and ObsaDex in LocalAppData.
 * GetAppsWithValidConfigFiles lists the choices; UpdateConfigProperties must run for a selection
 * before LicensingHelper or the diagnostics view model read cache paths, process names or Product
 * values, because those lists and settings are static and shared by the whole process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace SupportTool.Main
{
    class ConfigFileHelper
    {
        private const string _versionKey = "Version";
        private const string _obsaDexFolder = "ObsaDex";
        private const string _supportToolFolder = "SupportTool";

        /// <summary>
        /// Highest config Version accepted: "1.0.5" and "1.1" pass, while "1.2" and "1.1.1" do not.
        /// </summary>
        private readonly Version _supportedVersion = new Version("1.1.0");

        private static string GetSolvofenLocalAppDataDirectory()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), _obsaDexFolder);
        }

        private static string GetSolvofenProgramDataDirectory()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), _obsaDexFolder, _supportToolFolder);
        }

        private static string GetConfigFileNameForApp(string application)
        {
            // Adds or swaps the extension: with the default setting "Editor" becomes
            // "Editor.tscsupport", and "*" becomes the search pattern "*.tscsupport".
            return Path.ChangeExtension(application, Properties.Product.Default.ConfigFileExtension);
        }

        private static string GetConfigFilePathForApp(string application)
        {
            // Matches the file name against the name part of each full path and takes the first hit in
            // search order, ProgramData before LocalAppData; returns null when nothing matches.
            return GetPathsWithConfigFiles()
                .FirstOrDefault(cf => Path.GetFileName(cf) == GetConfigFileNameForApp(application));
        }

        /// <summary>
        /// Static, so values loaded through an instance method are visible to the static getters
        /// used elsewhere; UpdateConfigProperties replaces these lists rather than clearing them.
        /// </summary>
        private static List<string> _customPaths = new List<string>();
        private static List<string> _licenseCachePaths = new List<string>();
        public static List<string> ProcessNames = new List<string>();

        public static List<string> GetCustomPaths()
        {
            return _customPaths;
        }

        public static List<string> GetLicenseCachePaths()
        {
            return _licenseCachePaths;
        }

        private static Dictionary<string, string> ReadConfigFile(string configFilePath)
        {
            try
            {
                var configFile = JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(configFilePath));
                // A file holding the JSON literal null deserializes to null and is treated like
                // malformed JSON.
                if (configFile is null)
                {
                    throw new JsonException();
                }
                return configFile;
            }
            catch (JsonException)
            {
                // Malformed JSON yields an empty dictionary, which IsConfigFileSupported then
                // rejects for lacking the Version key.
                return new Dictionary<string, string>();
            }
        }

        public bool IsConfigFileSupported(string configFilePath)
        {
            var configFile = ReadConfigFile(configFilePath);
            if (!configFile.ContainsKey(_versionKey))
            {
                return false;
            }
            return Version.TryParse(configFile[_versionKey], out var version) && version <= _supportedVersion;
        }

        private static IEnumerable<string> GetPathsWithConfigFiles()
        {
            var localAppDataDirectory = GetSolvofenLocalAppDataDirectory();
            var programDataDirectory = GetSolvofenProgramDataDirectory();

            var configFileParentDirectories = new[] { programDataDirectory, localAppDataDirectory };

            // Concatenation is lazy; directories that do not exist are skipped, and files found
            // under ProgramData come before those under LocalAppData.
            return configFileParentDirectories
                .Where(Directory.Exists)
                .Aggregate(
                    Enumerable.Empty<string>(),
                    (current, path) => current.Concat(Directory.EnumerateFiles(path, GetConfigFileNameForApp("*"), SearchOption.AllDirectories))
                );
        }

        public List<string> GetAppsWithValidConfigFiles()
        {
            // Each supported file is reduced to its name without extension, so a path ending in
            // Editor.tscsupport is listed as "Editor".
            return GetPathsWithConfigFiles()
                .Where(IsConfigFileSupported)
                .Select(Path.GetFileNameWithoutExtension)
                .ToList();
        }

        public void UpdateConfigProperties(string selectedApplication)
        {
            // Resetting first keeps values from a previously selected application from surviving
            // when the new file omits a key.
            ResetConfigProperties();
            var configFilePath = GetConfigFilePathForApp(selectedApplication);
            var configurationProperties = ReadConfigFile(configFilePath);
            foreach (var prop in configurationProperties)
            {
                try
                {
                    // List values are comma-separated with empty entries dropped, so "a,,b,"
                    // yields [a, b].
                    char[] separator = new char[] { ',' };
                    if (prop.Key == "CustomPaths")
                    {
                        _customPaths = prop.Value.Split(separator, StringSplitOptions.RemoveEmptyEntries).ToList();
                    }
                    else if (prop.Key == "LicenseCachePaths")
                    {
                        _licenseCachePaths = prop.Value.Split(separator, StringSplitOptions.RemoveEmptyEntries).ToList();
                    }
                    else if (prop.Key == "ProcessNames")
                    {
                        ProcessNames = prop.Value.Split(separator, StringSplitOptions.RemoveEmptyEntries).ToList();
                    }
                    else
                    {
                        // Any other key is written to the Product setting of the same name; a key
                        // with no matching setting throws SettingsPropertyNotFoundException, which
                        // is caught so the remaining keys still load.
                        Properties.Product.Default[prop.Key] = prop.Value;
                    }
                }
                catch (System.Configuration.SettingsPropertyNotFoundException) { }
            }

            // Persists the user-scoped values just loaded.
            Properties.Product.Default.Save();
        }

        private void ResetConfigProperties()
        {
            _customPaths = new List<string>();
            _licenseCachePaths = new List<string>();
            ProcessNames = new List<string>();
            // Reset returns every Product setting to its default, for example ProductMajorVersion
            // to "0".
            Properties.Product.Default.Reset();
        }
    }
}
