using ObsaDex.ExtensibilityFramework.Plugins;

namespace PluginCommon.UI
{
    /// <summary>
    /// The data context of a TitleAndDescriptionControl.
    /// </summary>
    public interface ITitleAndDescriptionViewModel
    {
        string Description { get; }

        int MaxDescriptionChars { get; }

        IPluginContext PluginContext { get; }
    }
}
