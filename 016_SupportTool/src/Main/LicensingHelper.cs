/*
 * Edits licensing state on disk for the selected product, using the cache paths and license config
 * path that ConfigFileHelper.UpdateConfigProperties loaded beforehand. Log files in the cache
 * folders can be cleared, the LogLevel entry of the license config file is switched between a
 * raised and a starting value, and non-log cache files can be deleted. All members are static and
 * keep no state beyond the two level strings, so every call depends only on those settings having
 * been loaded first.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace SupportTool.Main
{
    static class LicensingHelper
    {
        /// <summary>
        /// The values written into the LogLevel= entry: LowerLogLevel writes this one and
        /// RaiseLogLevel writes _increasedLogLevel.
        /// </summary>
        private static readonly string _startingLogLevel = "2";
        private static readonly string _increasedLogLevel = "4";

        public static void ClearNalpeironLogFiles()
        {
            foreach (string cachePath in ConfigFileHelper.GetLicenseCachePaths())
            {
                string expandedCachePath = Environment.ExpandEnvironmentVariables(cachePath);
                // Missing folders are skipped, so a configured path that the product never created
                // causes no error.
                if (System.IO.Directory.Exists(expandedCachePath))
                {
                    // Only *.log files directly inside the folder match; subfolders are not
                    // searched.
                    string[] files = System.IO.Directory.GetFiles(expandedCachePath, "*.log");
                    foreach (string file in files)
                    {
                        // A log whose full path contains this text is kept; every other matched
                        // log is deleted.
                        if (!file.Contains("SOLVOFENLicensing"))
                            System.IO.File.Delete(file);
                    }
                }
            }
        }

        public static void RaiseLogLevel()
        {
            SetLogLevel(_increasedLogLevel);
        }

        public static void LowerLogLevel()
        {
            SetLogLevel(_startingLogLevel);
        }

        private static void SetLogLevel(string logLevel)
        {
            string configPath = Environment.ExpandEnvironmentVariables(Properties.Product.Default?.LicenseConfigPath);
            string directory = Path.GetDirectoryName(configPath);

            // expected string output e.g. "[Camtasia2025]\r\nLogLevel=4\r\nProxyIP=\r\nProxyPort=\r\n"
            var newContent = new StringBuilder();

            // Creating the folder first lets File.WriteAllText succeed when the product has never
            // written its config file.
            if (!System.IO.Directory.Exists(directory))
                System.IO.Directory.CreateDirectory(directory);

            if (File.Exists(configPath)) // File exists
            {
                // ReadLines is fully enumerated and its file closed by the end of the loop, so the
                // same file can be overwritten below.
                var lines = File.ReadLines(configPath);
                foreach (string line in lines)
                {
                    // A line containing the key is replaced whole and other lines are copied
                    // unchanged; every line then ends with Environment.NewLine, so
                    // "[X]\nLogLevel=2" becomes "[X]\r\nLogLevel=4\r\n" when raising.
                    if (line.Contains("LogLevel="))
                    {
                        newContent.Append("LogLevel=");
                        newContent.Append(logLevel);
                    }
                    else
                    {
                        newContent.Append(line);
                    }
                    newContent.Append(Environment.NewLine);
                }
            }
            else // File does not exist
            {
                // After a settings reset ProductMajorVersion defaults to "0", which gives the
                // header "[0]".
                string sectionName = Properties.Product.Default?.ProductMajorVersion;

                // line 1: product major version which also functions as a header
                newContent.Append("[" + sectionName + "]");
                newContent.Append(Environment.NewLine);

                // line 2: editable setting
                newContent.Append("LogLevel=");
                newContent.Append(logLevel ?? "");
                newContent.Append(Environment.NewLine);

                // optional lines 3 and 4
                newContent.Append("ProxyIP=");
                newContent.Append(Environment.NewLine);
                newContent.Append("ProxyPort=");
                newContent.Append(Environment.NewLine);

            }
            File.WriteAllText(configPath, newContent.ToString());
        }

        /// <summary>
        /// Deletes every file except .log files directly inside the expanded folder; a file that
        /// fails to delete, such as a locked one, is skipped so the rest are still attempted, and
        /// any other failure ends the method silently.
        /// </summary>
        public static void DeleteLicenseCache(string cachePath)
        {
            try
            {
                string expandedPath = Environment.ExpandEnvironmentVariables(cachePath);
                if (Directory.Exists(expandedPath))
                {
                    var files = Directory.GetFiles(expandedPath).Where(x => !x.EndsWith(".log"));
                    foreach (var file in files)
                    {
                        try
                        {
                            File.Delete(file);
                        }
                        catch (Exception) { }
                    }
                }
            }
            catch (Exception) { }
        }
    }
}
