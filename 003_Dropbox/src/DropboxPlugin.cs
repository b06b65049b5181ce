/*
 * Registers the Dropbox plugin with the host, supplying its name, an icon read from an embedded
 * resource, and a single output module.
 */
using System.Collections.Generic;
using System.Drawing;
using ObsaDex.ExtensibilityFramework;
using ObsaDex.ExtensibilityFramework.Plugins;

namespace Dropbox
{
    [PluginMetadata("{F7CA46A9-ACA5-45A6-967E-03FF5A282D01}", "4.6")]
    public sealed class DropboxPlugin : ObsaDexPlugin
    {
        public override string Name => "Dropbox";

        public override Icon PluginIcon
        {
            get
            {
                using (var stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("Dropbox.Dropbox.ico"))
                {
                    return new System.Drawing.Icon(stream);
                }
            }
        }
        /// <summary>
        /// Each call returns one new DropboxOutput that shares this plugin's ContextProvider and
        /// the given module id.
        /// </summary>
        protected override IEnumerable<IFeatureModule> CreateModules(string moduleId)
        {
            return new []
            {
                new DropboxOutput(this, ContextProvider, moduleId)
            };
        }
    }
}
