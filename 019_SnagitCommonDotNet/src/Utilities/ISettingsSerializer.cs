/*
 * Declares typed settings persistence. Reading a file can run an optional migration callback over
 * older file names. Other members parse XML text, read without migrating, and write or migrate
 * folders, reporting success as a boolean.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ObsaDex.Logging;

namespace SnagitCommonDotNet.Utilities
{
    public interface ISettingsSerializer<T>
    {
        T MigrateAndDeserialize(string fileName, Action<T> migrationLogic = null, IReadOnlyCollection<string> oldFileNames = null, Action<string> modifyFileAfterMigrateAction = null);
        T DeserializeFromXml(string xml);
        T DeserializeWithoutMigrating(string fileName);
        bool Serialize(string fileName, T objectToSerialize);
        bool MigrateFolder(string folderName);
    }
}
