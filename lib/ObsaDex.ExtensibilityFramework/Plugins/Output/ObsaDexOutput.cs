/*
 * Defines the contract between the host and an output module, plus the result and menu types
 * passed across it. A derived module implements PrepareOutputAsync and OutputAsync. The host calls
 * the public Try wrappers, which await those methods and turn any exception into false or a
 * Failure result. Name, version, icon and plugin id are read from the owning plugin on every
 * access. Capabilities default to false and file formats to empty until overridden.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace ObsaDex.ExtensibilityFramework.Plugins.Output
{
    /// <summary>
    /// Base of an output module: the host reads its name, icon and abilities and shares files
    /// through the Try* methods, which turn a module's exception into a failed result.
    /// </summary>
    public abstract class ObsaDexOutput : IFeatureModule
    {
        /// <summary>
        /// Held so that PluginId, Name, Version and PluginIcon read the plugin on each access
        /// rather than values taken at construction.
        /// </summary>
        private readonly ObsaDexPlugin _plugin;

        protected ObsaDexOutput(ObsaDexPlugin plugin, IAppContextProvider appContextProvider, string moduleId)
        {
            // The plugin is stored before the settings directory is computed because that line
            // reads PluginId through this field; reordering would dereference a null field.
            _plugin = plugin;
            Id = moduleId;
            // PluginContext must be set first: the next line calls it to find the per-module
            // preferences directory, keyed by plugin id and module id.
            PluginContext = appContextProvider.GetContext<IPluginContext>();
            SettingsDirectory = PluginContext.GetPreferencesDirectory(PluginId, moduleId);
        }

        public string Id { get; }

        public string PluginId => _plugin.Id;

        public string Name => _plugin.Name;

        public Version Version => _plugin.Version;

        public Icon PluginIcon => _plugin.PluginIcon;

        /// <summary>
        /// Capability flags the host checks; each is false unless a derived module overrides it.
        /// </summary>
        public virtual bool CanCancel => false;
        public virtual bool CanReportProgress => false;
        public virtual bool CanShowOptions => false;
        public virtual bool CanOutputMultiple => false;
        public virtual bool HasMenu => false;

        /// <summary>
        /// By default this is a fresh empty list on every read, so SupportsImages, SupportsVideos
        /// and SupportsAnimatedGifs are all false for a module that does not override it.
        /// </summary>
        public virtual IEnumerable<FileFormat> SupportedFileFormats => new List<FileFormat>();

        public bool SupportsImages => SupportedFileFormats.Any(format => format.IsOfType(FileFormatType.Image));
        public bool SupportsVideos => SupportedFileFormats.Any(format => format.IsOfType(FileFormatType.Video));
        public bool SupportsAnimatedGifs => SupportedFileFormats.Any(format => format.IsOfType(FileFormatType.AnimatedGif));
        public virtual bool SupportsStepCapture => false;

        protected IPluginContext PluginContext { get; }

        protected string SettingsDirectory { get; }

        /// <summary>
        /// A new instance per read, with Message, OutputLocations and the other members left null.
        /// </summary>
        protected OutputResultInfo CancelledResult => new OutputResultInfo { Result = OutputResult.Canceled };

        public virtual List<IOutputMenuItem> GetMenu()
        {
            return new List<IOutputMenuItem>();
        }

        public virtual void ShowOptions()
        {
        }

        /// <summary>
        /// Any exception from the module becomes false, the same value as a refusal, and the
        /// exception's message is discarded.
        /// </summary>
        public async Task<bool> TryPrepareOutputAsync(string suggestedFileName, List<FileMetadata> files, bool promptlessOutput)
        {
            try
            {
                return await PrepareOutputAsync(suggestedFileName, files, promptlessOutput);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Exceptions become a Failure carrying the exception's message. An
        /// OperationCanceledException raised on cancelToken is also caught here and reported as
        /// Failure, so a module that wants Canceled returns CancelledResult itself.
        /// </summary>
        public async Task<OutputResultInfo> TryOutputAsync(List<FileMetadata> files, IOutputListener listener, CancellationToken cancelToken)
        {
            try
            {
                return await OutputAsync(files, listener, cancelToken);
            }
            catch (Exception e)
            {
                return FailedResult(e.Message);
            }
        }

        public async Task<OutputResultInfo> TryOutputStepCaptureAsync(List<string> lines, List<bool> lineIsImage, IOutputListener listener, CancellationToken cancelToken)
        {
            try
            {
                return await OutputStepCaptureAsync(lines, lineIsImage, listener, cancelToken);
            }
            catch (Exception e)
            {
                return FailedResult(e.Message);
            }
        }

        protected abstract Task<bool> PrepareOutputAsync(string suggestedFileName, IEnumerable<FileMetadata> files, bool promptlessOutput);

        protected abstract Task<OutputResultInfo> OutputAsync(IEnumerable<FileMetadata> files, IOutputListener listener, CancellationToken cancelToken);

        /// <summary>
        /// Only a module whose SupportsStepCapture is true gets step captures.
        /// </summary>
        protected virtual Task<OutputResultInfo> OutputStepCaptureAsync(List<string> lines, List<bool> lineIsImage, IOutputListener listener, CancellationToken cancelToken)
        {
            // This is the default for modules without step capture: a completed Failure with a
            // null message, not an exception.
            return Task.FromResult(FailedResult(null));
        }

        protected OutputResultInfo FailedResult(string message)
        {
            return new OutputResultInfo { Result = OutputResult.Failure, Message = message };
        }
    }

    public interface IOutputListener
    {
        /// <summary>
        /// Progress in percent of the file at fileIdx.
        /// </summary>
        void ReportOutputProgress(int progress, int fileIdx = 0);
    }

    /// <summary>
    /// Retry: failed, and the module says that trying again may work.
    /// </summary>
    public enum OutputResult
    {
        Success,
        Failure,
        Retry,
        Canceled
    }

    /// <summary>
    /// The module fills this and it is returned through the Try methods; in CancelledResult and
    /// FailedResult only Result and Message are set, so OutputLocations, ClipboardData and
    /// OpenOutputDestinationAction are null there.
    /// </summary>
    public sealed class OutputResultInfo
    {
        public OutputResult Result { get; set; }

        public string Message { get; set; }

        public List<string> OutputLocations { get; set; }

        public string ClipboardData { get; set; }

        public Action OpenOutputDestinationAction { get; set; }
    }

    public interface IOutputMenuItem
    {
    }

    /// <summary>
    /// When a menu button runs its callback: alone, after the output starts, or after the output
    /// has ended.
    /// </summary>
    public enum MenuItemOutputTiming
    {
        BeforeOutput,
        AfterOutputStarts,
        AfterOutputEnds
    }

    public sealed class ButtonOutputMenuItem : IOutputMenuItem
    {
        /// <summary>
        /// All three values are fixed at construction; the callback is stored as given, with no
        /// null check.
        /// </summary>
        public ButtonOutputMenuItem(string text, Action callback, MenuItemOutputTiming outputTiming)
        {
            Text = text;
            Callback = callback;
            OutputTiming = outputTiming;
        }

        public string Text { get; }

        public Action Callback { get; }

        public MenuItemOutputTiming OutputTiming { get; }
    }

    public sealed class SeparatorOutputMenuItem : IOutputMenuItem
    {
    }
}
