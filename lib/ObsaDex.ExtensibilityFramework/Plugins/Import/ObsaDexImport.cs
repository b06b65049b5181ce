using System.Threading.Tasks;

namespace ObsaDex.ExtensibilityFramework.Plugins.Import
{
    /// <summary>
    /// Base of an import module: it fetches files and hands them to the host's listener.
    /// </summary>
    public abstract class ObsaDexImport : IFeatureModule
    {
        protected ObsaDexImport(ObsaDexPlugin plugin, IAppContextProvider appContextProvider, string moduleId)
        {
            Id = moduleId;
            PluginContext = appContextProvider.GetContext<IPluginContext>();
            SettingsDirectory = PluginContext.GetPreferencesDirectory(plugin.Id, moduleId);
        }

        public string Id { get; }

        protected IPluginContext PluginContext { get; }

        protected string SettingsDirectory { get; }

        public abstract Task ImportFilesAsync(IImportListener listener);
    }

    public interface IImportListener
    {
        /// <summary>
        /// filePaths are local copies, originalFileNames their names at the source.
        /// </summary>
        void ImportComplete(string[] filePaths, string[] originalFileNames, bool success, string[] errors);
    }
}
