/*
 * Registers the OneDrive plug-in with the host under a fixed id and version, giving it a display
 * name, an icon read from an embedded resource, and one import module.
 */
using System.Collections.Generic;
using System.Drawing;
using ObsaDex.ExtensibilityFramework;
using ObsaDex.ExtensibilityFramework.Plugins;
using OneDrive.Import;

namespace OneDrive
{
    /// <summary>
    /// The OneDrive plug-in as the host loads it; its one module imports files from OneDrive.
    /// </summary>
    [PluginMetadata("{808B71EE-F742-4561-9EEA-B75D85DFF706}", "1.0")]
    public sealed class OneDrivePlugin : ObsaDexPlugin
    {
        public override string Name => "OneDrive";

        public override Icon PluginIcon
        {
            get
            {
                // A new Icon is built on each get; the stream is closed once the constructor has
                // read it.
                using (var stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("OneDrive.OneDrive.ico"))
                {
                    return new System.Drawing.Icon(stream);
                }
            }
        }

        protected override IEnumerable<IFeatureModule> CreateModules(string moduleId)
        {
            // Each call builds a new import module bound to this plug-in, its context provider and
            // the module id it was given.
            return new[]
            {
                new OneDriveImport(this, ContextProvider, moduleId)
            };
        }
    }
}
