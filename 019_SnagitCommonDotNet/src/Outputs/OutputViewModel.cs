using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using SnagitCommonDotNet.Registry;
using SnagitCommonDotNetRes;
using ObsaDex.ExtensibilityFramework.Plugins.Output;
using WPFCommonViewModel.ViewModel;

namespace SnagitCommonDotNet.Outputs
{

    /// <summary>
    /// Represents an output for the UI to use.
    /// </summary>
    public class OutputViewModel : ViewModelBase
    {
        /// <summary>
        /// Null when built by the id-based or private constructor, so Menu falls back to an empty
        /// list for those outputs.
        /// </summary>
        private readonly ObsaDexOutput _output;
        private bool _isEnabled;
        /// <summary>
        /// Shared placeholder meaning no output is selected; the converter returns its id when the
        /// bound value is null.
        /// </summary>
        public static readonly OutputViewModel None = new OutputViewModel();

        private OutputViewModel()
        {
            // Both ids are "0" so the placeholder is told apart from real outputs through either
            // MatchesId or OutputId.
            OutputId = PluginId = "0";
            Title = Resources.OutputNoneTitle;
            OptionsHelpTextLabel = string.Empty;
            ShareTypes = DocumentShareType.ImageAndVideo;
        }

        /// <summary>
        /// Creates an output for the UI based on the given id, title, description, icon, and share types.
        /// </summary>
        /// <param name="id">Output Id.</param>
        /// <param name="title">Output Name.</param>
        /// <param name="description">Output Description.</param>
        /// <param name="iconHandle">Output Icon Handle from ObsaDexOutput's PluginIcon.</param>
        /// <param name="shareTypes">Output Share Types.</param>
        public OutputViewModel(string id, string title, string description, IntPtr iconHandle,
            DocumentShareType shareTypes)
        {
            // Outputs made through this constructor never get CanBeDisabled set, so IsEnabled
            // ignores writes and stays true.
            IsBuiltIn = true;
            OutputId = PluginId = id;
            Title = title;
            ShareTypes = shareTypes;
            // The null fallback keeps String.Format from throwing when the resource string is
            // missing; the format then gives an empty label.
            OptionsHelpTextLabel = String.Format(Resources.OutputOptions ?? string.Empty, Title);
            _isEnabled = true;

            // A zero handle leaves IconBitmap null, so the UI has to tolerate an output with no
            // icon.
            if (iconHandle != IntPtr.Zero)
                IconBitmap = Imaging.CreateBitmapSourceFromHIcon(iconHandle, System.Windows.Int32Rect.Empty,
                    BitmapSizeOptions.FromEmptyOptions());

            // Only these three ids get a specialised options view model; any other id falls back
            // to the generic OutputOptionsViewModel.
            switch (id)
            {
                case "25234":
                    Options = new ClipboardOptionsViewModel();
                    break;
                case "25231":
                    Options = new EmailOptionsViewModel();
                    break;
                case "25233":
                    Options = new ProgramOutputOptionsViewModel();
                    break;
                default:
                    Options = new OutputOptionsViewModel();
                    break;
            }
        }

        /// <summary>
        /// Creates an output for the UI based on a obsadex output.
        /// </summary>
        /// <param name="output">The Snagit Output being represented.</param>
        /// <param name="isEnabled">Whether or not the output is enabled.</param>
        /// <param name="isEnabledRegKey">The registry key that contains whether or not the output is enabled.</param>
        /// <param name="canBeDisabled">Whether or not the output can be enabled/disabled in the UI.</param>
        public OutputViewModel(ObsaDexOutput output, bool isEnabled, BoolItem isEnabledRegKey, bool canBeDisabled)
        {
            _output = output;
            _isEnabled = isEnabled;
            IsEnabledRegKey = isEnabledRegKey;
            CanBeDisabled = canBeDisabled;

            // Options stays null here, so the options converter hands back this view model itself
            // as the options context.
            if (output.PluginIcon != null)
                IconBitmap = Imaging.CreateBitmapSourceFromHIcon(output.PluginIcon.Handle, System.Windows.Int32Rect.Empty,
                    BitmapSizeOptions.FromEmptyOptions());

            OutputId = output.Id;
            PluginId = output.PluginId;
            Title = output.Name;
            OptionsHelpTextLabel = String.Format(Resources.OutputOptions ?? string.Empty, Title);
            HasOptions = output.CanShowOptions;
            CurrentVersion = output.Version;
            HasMenu = output.HasMenu;
            // ShareTypes starts at the enum default and is built up with OR, so an output that
            // supports nothing keeps that default value.
            if (output.SupportsVideos)
            {
                ShareTypes |= DocumentShareType.Video;
            }
            if (output.SupportsAnimatedGifs)
            {
                ShareTypes |= DocumentShareType.AnimatedImage;
            }
            if (output.SupportsImages)
            {
                ShareTypes |= DocumentShareType.Image;
            }
            if (output.CanOutputMultiple)
            {
                ShareTypes |= DocumentShareType.MultiFile;
            }
        }

        /// <summary>
        /// Whether or not the provided pluginId matches this output
        /// </summary>
        /// <param name="pluginId">PluginId to check against</param>
        public bool MatchesId(string pluginId)
        {
            // Case is ignored, so "ABC" and "abc" count as the same plugin; a null PluginId makes
            // this call throw.
            return PluginId.Equals(pluginId, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Returns whether or not this is a built in output from Snagit
        /// </summary>
        public bool IsBuiltIn { get; }
        /// <summary>
        /// Icon bitmap for the output
        /// </summary>
        public BitmapSource IconBitmap { get; }
        /// <summary>
        /// Has a menu to show
        /// </summary>
        public bool HasMenu { get; }
        /// <summary>
        /// Has its own options and the button should be shown
        /// </summary>
        public bool HasOptions { get; }
        /// <summary>
        /// Title of the output
        /// </summary>
        public string Title { get; }
        /// <summary>
        /// Id of the output
        /// </summary>
        public string OutputId { get; }
        /// <summary>
        /// Plugin Id of the output
        /// </summary>
        public string PluginId { get; }
        /// <summary>
        /// Help text for the options of the output
        /// </summary>
        public string OptionsHelpTextLabel { get; }
        /// <summary>
        /// Share types supported
        /// </summary>
        public DocumentShareType ShareTypes { get; }
        /// <summary>
        /// Output options
        /// </summary>
        public OutputOptionsViewModel Options { get; }
        /// <summary>
        /// Whether or not the output can be disabled
        /// </summary>
        public bool CanBeDisabled { get; }
        /// <summary>
        /// Registry key for whether or not an output is enabled
        /// </summary>
        public BoolItem IsEnabledRegKey { get; }
        /// <summary>
        /// Current version of the output
        /// </summary>
        public Version CurrentVersion { get; }
        /// <summary>
        /// Output menu (Useful for context menu items, such as Edit, Properties, About etc.)
        /// </summary>
        public IEnumerable<IOutputMenuItem> Menu
        {
            get
            {
                // Plugin code runs inside GetMenu, so any exception it throws is swallowed and an
                // empty menu is shown in its place.
                try {
                    return _output?.GetMenu() ?? new List<IOutputMenuItem>();
                } catch {
                    return new List<IOutputMenuItem>();
                }
            }
        }
        /// <summary>
        /// Whether or not the output is currently enabled
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                return _isEnabled;
            }
            set
            {
                // Writes are silently dropped when the output cannot be disabled, and no change
                // notification is raised.
                if (CanBeDisabled)
                {
                    SetProperty(ref _isEnabled, value);
                }
            }
        }
        /// <summary>
        /// Command to show output's options
        /// </summary>
        public System.Windows.Input.ICommand ShowOptionsCommand { get; set; }
    }
}
