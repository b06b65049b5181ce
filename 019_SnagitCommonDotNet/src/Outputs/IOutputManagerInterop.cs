/*
 * Declares the calls into the output plugin layer. Built-in outputs are loaded with an id, title,
 * description, a native icon handle and DocumentShareType flags, and LoadPlugins loads the rest.
 * Per-id queries cover installation, title, image extensions and share-type support, and
 * SaveOutputIconToPng writes an output's icon to a file.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using ObsaDex.ExtensibilityFramework.Plugins.ContextObject;
using ObsaDex.ExtensibilityFramework.Plugins.Output;

namespace SnagitCommonDotNet.Outputs
{
    public interface IOutputManagerInterop
    {
        void LoadBuiltInOutput(string id, string title, string description, IntPtr iconHandle, DocumentShareType shareTypes);
        void LoadPlugins();
        /// <summary>
        /// Starts the import module with that id; its files reach IImportController.ImportComplete.
        /// </summary>
        void ImportAsync(string id);

        List<string> GetSupportedImageExtensions(string pluginId);

        bool IsPluginInstalled(string pluginId);

        string GetOutputTitleById(string id);

        void SaveOutputIconToPng(string outputId, string filePathToSaveTo);
        bool OutputSupportsShareType(string pluginId, DocumentShareType shareType);
    }
}
