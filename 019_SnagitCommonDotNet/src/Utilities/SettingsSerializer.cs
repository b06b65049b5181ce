/*
 * Loads and saves one settings type as files in the user settings directory. When the current file
 * is missing, it migrates files from older names and directories. MigrateAndDeserialize reads the
 * current file if present. Otherwise MigrateFile copies the first match into place, and then an
 * optional file edit, deserialization and an optional object migration run in that order.
 * Deserialize and serialize failures become default(T) or false rather than exceptions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SnagitCommonDotNet.Utilities.Wrappers;

namespace SnagitCommonDotNet.Utilities
{
    internal sealed class SettingsSerializer<T> : ISettingsSerializer<T>
    {
        private readonly ISnagitPaths _snagitPaths;
        private readonly IDirectory _directory;
        private readonly IFileAccessor _fileAccessor;
        private readonly ISerializer<T> _serializer;

        public SettingsSerializer(ISnagitPaths snagitPaths, IDirectory directory, IFileAccessor fileAccessor, 
                                  ISerializer<T> serializer)
        {
            _snagitPaths = snagitPaths;
            _directory = directory;
            _fileAccessor = fileAccessor;
            _serializer = serializer;

            // Side effect: the settings directory exists once construction finishes, so later
            // copies and saves have a target.
            directory.CreateDirectoryIfItDoesntExist(snagitPaths.UserSettingsDirectory);
        }

        public T MigrateAndDeserialize(string fileName, Action<T> migrationLogic = null, IReadOnlyCollection<string> oldFileNames = null,
                                       Action<string> modifyFileAfterMigrateAction = null)
        {
            string currentVersionPath = Path.Combine(_snagitPaths.UserSettingsDirectory, fileName);
            if (_fileAccessor.Exists(currentVersionPath))
            {
                return Deserialize(currentVersionPath);
            }

            // Try loading previous version - will also copy it from an old settings directory if necessary.
            if (MigrateFile(fileName, oldFileNames))
            {
                // The file edit runs on the copied file before it is parsed, so the deserializer
                // sees any changes it makes.
                if (modifyFileAfterMigrateAction != null)
                {
                    modifyFileAfterMigrateAction(currentVersionPath);
                }

                // Deserialize returns default(T) on any failure, so migrationLogic can receive
                // default(T).
                T settings = Deserialize(currentVersionPath);
                if (migrationLogic != null)
                {
                    migrationLogic(settings);
                }

                return settings;
            }

            // No luck, file isn't there.
            return default;
        }

        public T DeserializeFromXml(string xml)
        {
            try
            {
                // Any exception, including malformed XML, returns default(T).
                return _serializer.DeserializeXml(xml);
            }
            catch
            {
                return default;
            }
        }

        /// <summary>
        /// Reads only the current name in the current directory and never copies from old
        /// locations; failures give default(T).
        /// </summary>
        public T DeserializeWithoutMigrating(string fileName)
        {
            string fullPath = Path.Combine(_snagitPaths.UserSettingsDirectory, fileName);
            return Deserialize(fullPath);
        }

        /// <summary>
        /// Search order, where the first copy wins: each old name in the current directory, then,
        /// for each old directory in order, the current name followed by each old name. Example:
        /// with old names [a, b] and old directories [d1, d2], the checks run cur/a, cur/b, d1/new,
        /// d1/a, d1/b, d2/new, d2/a, d2/b.
        /// </summary>
        private bool MigrateFile(string fileName, IReadOnlyCollection<string> oldFileNames)
        {
            string targetFileLocation = Path.Combine(_snagitPaths.UserSettingsDirectory, fileName);

            if (oldFileNames != null)
            {
                // Look for current app data directory versions of old file names
                if (oldFileNames.Any(x => CopyFile(x, _snagitPaths.UserSettingsDirectory, targetFileLocation)))
                {
                    return true;
                }
            }

            // Try loading up from old version directories with new file name, then with old file names.
            foreach (string oldDirectory in _snagitPaths.OldSettingsDirectories)
            {
                // If original filename is in old directory, use it.
                if (CopyFile(fileName, oldDirectory, targetFileLocation))
                {
                    return true;
                }

                // If any old file names are present in old directory, use it.
                if (oldFileNames != null && oldFileNames.Any(x => CopyFile(x, oldDirectory, targetFileLocation)))
                {
                    return true;
                }
            }

            // Not there, tried everything.
            return false;
        }

        private bool CopyFile(string sourceFileName, string sourceDirectory, string destination)
        {
            string sourceFilePath = Path.Combine(sourceDirectory, sourceFileName);
            // A missing source or a failed copy returns false, and the search moves on to the next
            // candidate.
            return _fileAccessor.Exists(sourceFilePath) && _fileAccessor.Copy(sourceFilePath, destination);
        }

        /// <summary>
        /// Single read path for files; any exception from the serializer yields default(T).
        /// </summary>
        private T Deserialize(string filePath)
        {
            try
            {
                return _serializer.Deserialize(filePath);
            }
            catch
            {
                return default;
            }
        }

        public bool Serialize(string fileName, T objectToSerialize)
        {
            bool saved = false;
            try
            {
                string fullPath = Path.Combine(_snagitPaths.UserSettingsDirectory, fileName);
                // Exceptions are swallowed and reported as false, the same as an unsuccessful
                // save.
                saved = _serializer.Serialize(fullPath, false, objectToSerialize);
            }
            catch (Exception)
            {
            }

            return saved;
        }

        public bool MigrateFolder(string folderName)
        {
            bool migrated = false;
            string targetDirectory = Path.Combine(_snagitPaths.UserSettingsDirectory, folderName);
            // Migrates only when the target folder is absent, so this method leaves an existing
            // folder alone.
            if (!_directory.Exists(targetDirectory))
            {
                foreach (string oldSourceDirectory in _snagitPaths.OldSettingsDirectories)
                {
                    string oldFolder = Path.Combine(oldSourceDirectory, folderName);
                    if (_directory.Exists(oldFolder))
                    {
                        // The first old directory that holds the folder is copied, and the search
                        // stops.
                        _directory.Copy(oldFolder, targetDirectory);
                        migrated = true;
                        break;
                    }
                }
            }
            return migrated;
        }        
    }
}
