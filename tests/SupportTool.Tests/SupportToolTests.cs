/*
 * Tests the support tool's discovery of product config files and its licensing diagnostics inside
 * a temporary folder tree. The constructor points XDG_DATA_HOME and XDG_DESKTOP_DIR into a unique
 * root, so LocalApplicationData and the Desktop resolve there where the runtime reads those
 * variables. Config files are written as JSON with the .tscsupport extension, and
 * UpdateConfigProperties loads the chosen one into the tool's static settings, which the
 * diagnostics view model then reads. Each test gets a fresh instance, and its root is deleted in
 * Dispose.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using SupportTool;
using SupportTool.Main;
using Xunit;

namespace SupportTool.Tests
{
    /// <summary>
    /// Runs with LocalAppData and the Desktop moved into a temporary folder (XDG variables under Mono).
    /// </summary>
    public class SupportToolTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "SupportToolTests_" + Guid.NewGuid().ToString("N"));
        private readonly string _configFolder;
        private readonly string _desktop;

        public SupportToolTests()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(_root, "LocalAppData"));
            _desktop = Path.Combine(_root, "Desktop");
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", _desktop);
            // Computed after the variables are set, so that the folder lands under the test root.
            _configFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ObsaDex", "Editor");
            Directory.CreateDirectory(_configFolder);
        }

        public void Dispose()
        {
            Directory.Delete(_root, true);
        }

        private void WriteConfig(string app, string json)
        {
            File.WriteAllText(Path.Combine(_configFolder, app + ".tscsupport"), json);
        }

        [Fact]
        public void ConfigDiscovery_ListsSupportedFilesAndLoadsTheChosenOne()
        {
            var cache = Path.Combine(_root, "Cache");
            WriteConfig("Editor", "{\"Version\":\"1.1\",\"ProductName\":\"Editor\",\"LicenseCachePaths\":\"" + cache.Replace("\\", "\\\\") + ",,\",\"ProcessNames\":\"EditorA,EditorB\"}");
            // Only Editor is expected in the list. A Version of 1.2, unparsable JSON and a missing
            // Version each keep a file out.
            WriteConfig("Newer", "{\"Version\":\"1.2\",\"ProductName\":\"Newer\"}");
            WriteConfig("Broken", "{not json");
            WriteConfig("NoVersion", "{\"ProductName\":\"NoVersion\"}");
            var helper = new ConfigFileHelper();

            Assert.Equal(new[] { "Editor" }, helper.GetAppsWithValidConfigFiles());

            helper.UpdateConfigProperties("Editor");
            Assert.Equal("Editor", Properties.Product.Default.ProductName);
            Assert.Equal(new[] { cache }, ConfigFileHelper.GetLicenseCachePaths());
            // The comma-separated process names come back split in their written order.
            Assert.Equal(new[] { "EditorA", "EditorB" }, ConfigFileHelper.ProcessNames);
        }

        [Fact]
        public void ConfigDiscovery_SkipsUnparsableVersionsAndLoadsTheExactNameOverALongerOne()
        {
            WriteConfig("Editor", "{\"Version\":\"1.0\",\"ProductName\":\"Editor\"}");
            // A one-part version such as 1 does not parse as a Version, so this file is skipped.
            WriteConfig("Short", "{\"Version\":\"1\"}");
            // Enumerated before the Editor folder, and its name ends in the name Editor.tscsupport.
            File.WriteAllText(Path.Combine(Path.GetDirectoryName(_configFolder), "ScreenEditor.tscsupport"), "{\"Version\":\"1.0\",\"ProductName\":\"ScreenEditor\"}");
            var helper = new ConfigFileHelper();

            // Sorted because the order in which files are found is not fixed.
            Assert.Equal(new[] { "Editor", "ScreenEditor" }, helper.GetAppsWithValidConfigFiles().OrderBy(a => a));

            helper.UpdateConfigProperties("Editor");
            // The exact file name wins over one that merely ends with it.
            Assert.Equal("Editor", Properties.Product.Default.ProductName);
        }

        [Fact]
        public void LicensingDiagnostics_ZipsLicensingFilesToTheDesktopAndRestoresTheLogLevel()
        {
            var cache = Path.Combine(_root, "Cache");
            Directory.CreateDirectory(cache);
            File.WriteAllText(Path.Combine(cache, "license.dat"), "cache");
            File.WriteAllText(Path.Combine(cache, "old.log"), "log");
            var licenseConfig = Path.Combine(_root, "Config", "License.ini");
            // The license config file does not exist yet. The view model is expected to create it
            // with the raised log level.
            WriteConfig("Editor", "{\"Version\":\"1.0\",\"ProductName\":\"Editor\",\"ProductMajorVersion\":\"25\",\"LicenseConfigPath\":\"" + licenseConfig.Replace("\\", "\\\\") + "\",\"LicenseCachePaths\":\"" + cache.Replace("\\", "\\\\") + "\"}");
            new ConfigFileHelper().UpdateConfigProperties("Editor");

            // The constructor acts at once: it deletes old logs from the cache, raises the log
            // level to 4, and waits for the user.
            var vm = new LicensingDiagnosticsViewModel(new Manager(), "Editor");
            Assert.True(vm.WaitingForUser);
            Assert.False(File.Exists(Path.Combine(cache, "old.log")));
            Assert.Contains("LogLevel=4", File.ReadAllText(licenseConfig));

            // Done puts the log level back to 2 and writes the zip to the Desktop.
            vm.DoneCommand.Execute(null);

            Assert.Equal(Resources.SavedMessage, vm.LicensingMessageText);
            Assert.Contains("LogLevel=2", File.ReadAllText(licenseConfig));
            // Exactly one zip is expected, named with the product and a _Diagnostics_ prefix.
            var zip = Directory.GetFiles(_desktop, "Editor_Diagnostics_*.zip").Single();
            using (var archive = ZipFile.OpenRead(zip))
            {
                // Separators are normalised so the entry checks work on any platform.
                var names = archive.Entries.Select(e => e.FullName.Replace('\\', '/')).ToList();
                Assert.Contains(names, n => n.EndsWith("license.dat"));
                Assert.Contains(names, n => n.EndsWith("License.ini"));
            }
        }

        [Fact]
        public void LicensingDiagnostics_WithoutCachePathsReportsTheConfigError()
        {
            // No LicenseCachePaths are given, so the view model reports the config error and does
            // not wait for the user.
            WriteConfig("Editor", "{\"Version\":\"1.0\",\"ProductName\":\"Editor\",\"LicenseConfigPath\":\"x.ini\"}");
            new ConfigFileHelper().UpdateConfigProperties("Editor");

            var vm = new LicensingDiagnosticsViewModel(new Manager(), "Editor");

            Assert.False(vm.WaitingForUser);
            Assert.Equal(string.Format(Resources.ConfigErrorMessage, "Editor"), vm.LicensingMessageText);
        }
    }
}
