/*
 * Finds the local sync folder of each supported cloud storage client by probing where that client
 * leaves traces. These traces are text and JSON files under the user's AppData, values under the
 * current-user and local-machine registry, and user-scope environment variables. GetFolderPath
 * dispatches on the location type and turns any exception from those lookups into an empty string,
 * so callers see either a path or empty. The Dropbox personal and business paths come from one
 * JSON read and are cached in fields, and ClearCachedPaths empties them so the next request reads
 * the file again. Files, registry and environment are reached through injected wrappers.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SnagitCommonDotNet.Registry;
using SnagitCommonDotNet.Utilities;

namespace Library.LibraryLocation
{
    internal sealed class CloudLibraryDetector : ICloudLibraryDetector
    {
        private const string SyncRootManagerRegKey = @"Software\Microsoft\Windows\CurrentVersion\Explorer\SyncRootManager\";
        private const string ICloudDriveRegKeyName = "iCloudDrive";
        private const string OneDriveBusinessEnvironmentVariable = "OneDriveCommercial";
        private const string OneDrivePersonalEnvironmentVariable = "OneDriveConsumer";

        private readonly SnagitCommonDotNet.Utilities.Wrappers.IEnvironment _environment;
        private readonly SnagitCommonDotNet.Utilities.Wrappers.IFileAccessor _fileAccessor;
        private readonly IRegistryKeyWrapper _registryKeyWrapper;
        /// <summary>
        /// GetDropboxPaths fills this cache for both Dropbox types at once. An empty value means
        /// either not yet read or not found, and in both cases the next request reads the file
        /// again.
        /// </summary>
        private string _dropboxPersonalPath;
        private string _dropboxBusinessPath;

        public CloudLibraryDetector(SnagitCommonDotNet.Utilities.Wrappers.IEnvironment environment,
            SnagitCommonDotNet.Utilities.Wrappers.IFileAccessor fileAccessor,
            IRegistryKeyWrapper registryKeyWrapper)
        {
            _environment = environment;
            _fileAccessor = fileAccessor;
            _registryKeyWrapper = registryKeyWrapper;
        }

        public string GetFolderPath(LocationType locationType)
        {
            // Every lookup that throws lands in the catch below and yields string.Empty. Examples
            // are malformed Dropbox JSON, an unreadable file, or a registry value of an unexpected
            // type.
            try
            {
                switch (locationType)
                {
                    case LocationType.Box:
                        return GetBoxFolderPath();
                    case LocationType.DropboxPersonal:
                        return GetDropboxPersonalFolderPath();
                    case LocationType.DropboxBusiness:
                        return GetDropboxBusinessFolderPath();
                    case LocationType.GoogleDrive:
                        return GetGoogleDriveFolderPath();
                    case LocationType.ICloud:
                        return GetICloudDriveFolderPath();
                    case LocationType.OneDriveBusiness:
                        // OneDrive paths are read from user-scope environment variables with no
                        // existence check here; LibraryLocationFactory checks the directory
                        // afterwards.
                        return _environment.GetEnvironmentVariable(OneDriveBusinessEnvironmentVariable, EnvironmentVariableTarget.User);
                    case LocationType.OneDrivePersonal:
                        return _environment.GetEnvironmentVariable(OneDrivePersonalEnvironmentVariable, EnvironmentVariableTarget.User);
                    default:
                        return string.Empty;
                }
            }
            catch
            {
                return string.Empty;
            }
        }

        public void ClearCachedPaths()
        {
            _dropboxPersonalPath = string.Empty;
            _dropboxBusinessPath = string.Empty;
        }

        private string GetBoxFolderPath()
        {            
            // The whole file text is returned as the folder path as it is, without trimming.
            string filePath = FindFileInAppData(@"Box Sync\sync_root_folder.txt");
            if (!string.IsNullOrEmpty(filePath))
            {
                return _fileAccessor.ReadAllText(filePath);
            }

            return string.Empty;
        }

        private string GetDropboxPersonalFolderPath()
        {
            // GetDropboxPaths fills both fields, so asking for personal after business, or the
            // reverse, reuses one file read unless the first result was empty.
            if (string.IsNullOrEmpty(_dropboxPersonalPath))
            {
                GetDropboxPaths();
            }
            return _dropboxPersonalPath;
        }

        private string GetDropboxBusinessFolderPath()
        {
            if (string.IsNullOrEmpty(_dropboxBusinessPath))
            {
                GetDropboxPaths();
            }
            return _dropboxBusinessPath;
        }

        private void GetDropboxPaths()
        {
            // Both fields are reset first, so a missing file or a missing key leaves them empty
            // rather than holding an earlier path.
            _dropboxPersonalPath = string.Empty;
            _dropboxBusinessPath = string.Empty;
            string filePath = FindFileInAppData(@"Dropbox\info.json");
            if (string.IsNullOrEmpty(filePath))
            {
                return;
            }

            JObject json = JObject.Parse(_fileAccessor.ReadAllText(filePath));
            if (json != null)
            {
                // Each top-level key holds an object whose path property is the folder. For
                // example, {"personal":{"path":"C:\\Dropbox"}} sets only the personal field and
                // leaves business empty, and a key without path yields null.
                if (json.TryGetValue("personal", StringComparison.InvariantCulture, out JToken personal))
                {
                    _dropboxPersonalPath = personal.Value<string>("path");
                }

                if (json.TryGetValue("business", StringComparison.InvariantCulture, out JToken business))
                {
                    _dropboxBusinessPath = business.Value<string>("path");
                }
            }
        }

        private string GetGoogleDriveFolderPath()
        {
            if (!_registryKeyWrapper.KeyExists(RegistryHive.CurrentUser, RegistryView.Registry64, @"Software\Google\DriveFS\Share"))
            {
                return string.Empty;
            }

            byte[] blob = (byte[])_registryKeyWrapper.GetValue(RegistryHive.CurrentUser, RegistryView.Registry64, @"Software\Google\DriveFS\Share", "SyncTargets", null);
            if (blob == null || blob.Length == 0)
            {
                return string.Empty;
            }

            // The registry blob is decoded as UTF-8 and split into lines. Only lines containing
            // the 0x1A character are examined, each is split on that character into items, and
            // empty items or items starting with 0x15 are skipped.
            string[] lines = Encoding.UTF8.GetString(blob, 0, blob.Length).Split('\n');

            // We need to look in the SyncTargets registry key and get the value that corresponds to an account id value,
            // and then we need to check if the desktop.ini file in that folder has the term "GoogleDriveFS.exe" in it.
            foreach (var line in lines)
            {
                if (line.Contains('\u001A'))
                {
                    string[] items = line.Split('\u001A');

                    foreach (var item in items)
                    {
                        if (string.IsNullOrEmpty(item) || item[0] == '\u0015')
                        {
                            continue;
                        }

                        string folderPath = string.Empty;
                        // The folder starts at the first colon that follows a letter, taken
                        // together with that letter. So an item such as "xyzG:\My Drive" gives
                        // "G:\My Drive", and items without that pattern are skipped.
                        for (int pos = 0; pos < item.Length; pos++)
                        {
                            if (item[pos] == ':' && pos > 0 && char.IsLetter(item[pos - 1]))
                            {
                                folderPath = item.Substring(pos - 1);
                                break;
                            }
                        }

                        if (string.IsNullOrEmpty(folderPath))
                        {                            
                            continue;
                        }

                        // The first candidate that passes is returned. A candidate with no
                        // desktop.ini falls through to the next item, just as one whose text lacks
                        // the marker does.
                        string desktopIni = Path.Combine(folderPath, "desktop.ini");
                        if (_fileAccessor.Exists(desktopIni))
                        {
                            string text = _fileAccessor.ReadAllText(desktopIni);
                            if (string.IsNullOrEmpty(text) || !text.Contains("GoogleDriveFS.exe"))
                            {
                                continue;
                            }

                            return folderPath;
                        }
                    }
                }
            }

            return string.Empty;
        }

        private string GetICloudDriveFolderPath()
        {
            if (!_registryKeyWrapper.KeyExists(RegistryHive.LocalMachine, RegistryView.Registry64, SyncRootManagerRegKey))
            {
                return string.Empty;
            }            
                                                                                                 
            // Takes a SyncRootManager subkey whose name starts with iCloudDrive, as picked by
            // IfAnyGetFirst; when that yields nothing the result is empty.
            if (!_registryKeyWrapper.GetSubKeyNames(RegistryHive.LocalMachine, RegistryView.Registry64, SyncRootManagerRegKey).IfAnyGetFirst(x => x.StartsWith(ICloudDriveRegKeyName), out string subkey))
            {
                return string.Empty;
            }
            
            // The subkey name must have exactly three '!'-separated parts, and the middle one
            // names the value to read. For "iCloudDrive!abc!def", the value "abc" is read from
            // ...\SyncRootManager\iCloudDrive!abc!def\UserSyncRoots, with empty as the default.
            string[] parts = subkey.Split('!');
            if (parts.Length != 3)
            {
                return string.Empty;
            }

            string valueName = parts[1];
            string fullPath = Path.Combine(SyncRootManagerRegKey, subkey, "UserSyncRoots");
            return (string)_registryKeyWrapper.GetValue(RegistryHive.LocalMachine, RegistryView.Registry64, fullPath, valueName, string.Empty);
        }

        /// <summary>
        /// Looks in the local AppData folder first and the roaming one second, and returns the
        /// first full path that exists, or empty when neither does. For example, Dropbox\info.json
        /// under local AppData wins over a roaming copy.
        /// </summary>
        private string FindFileInAppData(string subFilePath)
        {
            string filePath = Path.Combine(
                _environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                subFilePath);
            if (!_fileAccessor.Exists(filePath))
            {
                filePath = Path.Combine(
                    _environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                    subFilePath);

                if (!_fileAccessor.Exists(filePath))
                {
                    return string.Empty;
                }
            }

            return filePath;
        }
    }
}
