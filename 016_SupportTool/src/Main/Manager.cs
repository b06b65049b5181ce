/*
 * IManager on the files named by the loaded Product settings and ConfigFileHelper's lists:
 * licensing files are the license cache folders and the license config file; diagnostic files
 * are the registration info, crash dumps, feature file and the custom paths. Paths may hold
 * environment variables; missing ones are skipped.
 */
using System;
using System.IO;
using System.IO.Compression;

namespace SupportTool.Main
{
    class Manager : IManager
    {
        private string _workspace;
        private string _zipFilePath;
        private int _collected;

        public void CreateTempWorkspace()
        {
            _workspace = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(_workspace);
        }

        public void CollectLicensingFiles()
        {
            foreach (var cachePath in ConfigFileHelper.GetLicenseCachePaths())
            {
                Collect(cachePath, "LicenseCache");
            }
            Collect(Properties.Product.Default.LicenseConfigPath, "LicenseConfig");
        }

        public void CollectDiagnosticFiles()
        {
            Collect(Properties.Product.Default.RegInfoPath, "RegInfo");
            Collect(Properties.Product.Default.CrashDumpPath, "CrashDumps");
            Collect(Properties.Product.Default.FeaturePath, "Features");
            foreach (var customPath in ConfigFileHelper.GetCustomPaths())
            {
                Collect(customPath, "Custom");
            }
        }

        public void ZipWorkspace()
        {
            var name = (Properties.Product.Default.ProductName ?? "") + "_Diagnostics_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".zip";
            _zipFilePath = Path.Combine(Path.GetTempPath(), name);
            if (File.Exists(_zipFilePath))
            {
                File.Delete(_zipFilePath);
            }
            ZipFile.CreateFromDirectory(_workspace, _zipFilePath);
        }

        public void SendFiles(ISender sender)
        {
            sender.Send(_zipFilePath);
        }

        public void CleanUp()
        {
            if (_workspace != null && Directory.Exists(_workspace))
            {
                Directory.Delete(_workspace, true);
            }
            if (_zipFilePath != null && File.Exists(_zipFilePath))
            {
                File.Delete(_zipFilePath);
            }
        }

        /// <summary>
        /// Copies a file, or a folder with its subfolders, into a numbered folder of the workspace
        /// under the given group name.
        /// </summary>
        private void Collect(string path, string group)
        {
            if (string.IsNullOrEmpty(path))
            {
                return;
            }
            var source = Environment.ExpandEnvironmentVariables(path);
            var target = Path.Combine(_workspace, group, ++_collected + "_" + Path.GetFileName(source.TrimEnd('\\', '/')));
            if (File.Exists(source))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(source, target, true);
            }
            else if (Directory.Exists(source))
            {
                foreach (var file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
                {
                    var copy = Path.Combine(target, file.Substring(source.Length).TrimStart('\\', '/'));
                    Directory.CreateDirectory(Path.GetDirectoryName(copy));
                    File.Copy(file, copy, true);
                }
            }
        }
    }
}
