/*
 * Builds and maintains the list of output view models that the editor offers, and answers the
 * native host's questions about those outputs. Outputs come in two ways: built-in ones through
 * LoadBuiltInOutput, and plugin modules through LoadPlugins, which registers them with the feature
 * provider and receives them back in OnModulesAdded. Each view model's IsEnabled flag is saved to
 * its registry key and announced through OutputEnabledStateChanged. Most id lookups search only
 * ViewModel.EnabledOutputs, while a few go to the feature provider's modules so they also find
 * outputs with no view model. Usage tracking runs once after plugins load and records each event
 * only once across runs, using registry flags.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices.ComTypes;
using System.Security.Cryptography;
using System.Windows;
using Box;
using Camtasia;
using CamtasiaOnline;
using Dropbox;
using Evernote;
using Excel;
using GoogleDrive;
using OneDrive;
using OneNote;
using Powerpoint;
using Screencast;
using SharePoint;
using Slack;
using static ObsaDex.DependencyInjection.Dependency;
using ObsaDex.ExtensibilityFramework.Plugins;
using ObsaDex.ExtensibilityFramework.Plugins.Import;
using ObsaDex.ExtensibilityFramework.Plugins.Output;
using Twitter;
using SnagitCommonDotNet.Registry;
using SnagitCommonDotNet.Trackerbird;
using SnagitCommonDotNet.Utilities;
using SnagitCommonDotNet.Utilities.MessageBoxes;
using Teams;
using WPFCommonViewModel.Command;
using Word;
using YouTube;

namespace SnagitCommonDotNet.Outputs
{
    internal sealed class OutputManager : IOutputManager, IOutputManagerInterop
    {
        /// <summary>
        /// The tracker is resolved from the container only when first used, which happens in
        /// TrackInitialPluginState, not when the manager is built.
        /// </summary>
        private readonly Lazy<ITrackerbirdController> _lazyTrackerbird =
            new Lazy<ITrackerbirdController>(DependencyContainer.Resolve<ITrackerbirdController>);
        private readonly IThreadSafeFeatureProvider _featureProvider;
        private readonly IRegistryConfig _registry;

        public OutputsViewModel ViewModel { get; }
        public event EventHandler<OutputEnabledStateChangedEventArgs> OutputEnabledStateChanged;

        public OutputManager(IThreadSafeFeatureProvider featureProvider, IRegistryConfig registry, IAppUtilsController appUtils)
        {
            _featureProvider = featureProvider;
            _registry = registry;

            // Whether the user may edit outputs is read once here; OnModulesAdded later uses it to
            // decide whether disabled outputs are shown at all.
            ViewModel = new OutputsViewModel(registry)
            {
                CanEditOutputs = _registry.GetValue(BoolItem.AllowOutputManager)
            };

            // Subscribing last means every module announced after construction, including those
            // from LoadPlugins, passes through OnModulesAdded.
            _featureProvider.ModulesAdded += OnModulesAdded;
        }

        /// <summary>
        /// This loads a SnagitEditorOutput that has already been loaded via something like LoadPlugins() or AddFeatures. For plugins/outputs that aren't loaded/installed yet,
        /// use LoadPlugins() or AddFeatures(), both of which ultimately use the OnModulesAdded() callback
        /// </summary>
        public void LoadBuiltInOutput(string id, string title, string description, IntPtr iconHandle, DocumentShareType shareTypes)
        {
            UtilityMethods.CallOnUIThread(() =>
            {
                // True when no existing entry has this id, so a second call with the same id adds
                // nothing.
                if (ViewModel.Outputs.All(y => y == null || y != null && y.OutputId != id))
                {
                    OutputViewModel outputVm = new OutputViewModel(id, title, description, iconHandle, shareTypes);
                    ViewModel.Outputs.Add(outputVm);
                }

                // The icon handle is destroyed in both branches, so the caller gives up the handle
                // when it calls this method.
                NativeMethods.DestroyIcon(iconHandle);
            });
        }

        public void LoadPlugins()
        {
            UtilityMethods.CallOnUIThread(() =>
            {
                List<ObsaDexPlugin> plugins = new List<ObsaDexPlugin>
                {
                    new BoxPlugin(), new CamtasiaPlugin(), new CamtasiaOnlinePlugin(), new DropboxPlugin(),
                    new EvernotePlugin(), new ExcelPlugin(), new GoogleDrivePlugin(), new TeamsPlugin(),
                    new OneDrivePlugin(), new OneNotePlugin(), new PowerpointPlugin(), new ScreencastPlugin(),
                    new SharePointPlugin(), new SlackPlugin(), new TwitterPlugin(), new WordPlugin(), new YouTubePlugin()
                };

                // Adding the features raises ModulesAdded, so the plugin view models are created
                // in OnModulesAdded before the refresh and tracking below run.
                _featureProvider.AddFeatures(plugins);
                ViewModel.RefreshOutputs();
                TrackInitialPluginState();
            });
        }

        /// <summary>
        /// The native host names the import module by its id; an unknown id imports nothing.
        /// </summary>
        public async void ImportAsync(string id)
        {
            // Matches on Id without regard to case; the first match wins.
            ObsaDexImport import = _featureProvider.GetModules<ObsaDexImport>().FirstOrDefault(x =>
                x.Id.Equals(id, StringComparison.OrdinalIgnoreCase));
            if (import != null)
            {
                await new ImportListener(import, DependencyContainer.Resolve<IImportController>(),
                    DependencyContainer.Resolve<IMessageBoxFactory>()).ImportAsync();
            }
        }

        /// <summary>
        /// Turns newly added output modules into view models and skips any that fail the checks in
        /// the condition below.
        /// </summary>
        private void OnModulesAdded(object sender, ModulesAddedEventArgs args)
        {
            foreach (ObsaDexOutput output in args.Modules.OfType<ObsaDexOutput>())
            {
                // An output is added only if it is available on this machine, no view model
                // already matches its PluginId, and it has a registry key for its enabled state;
                // outputs without such a key are never shown.
                if (output != null &&
                    IsOutputAvailable(output) &&
                    !ViewModel.Outputs.Any(y => y.MatchesId(output.PluginId)) &&
                    OutputIds.OutputIdToEnabledRegKeyMap.TryGetValue(output.PluginId,
                        out BoolItem enabledRegKey))
                {
                    bool enabled = _registry.GetValue(enabledRegKey);

                    // When editing is not allowed, disabled outputs are left out entirely instead
                    // of being listed as off.
                    if (ViewModel.CanEditOutputs || enabled)
                    {
                        try
                        {
                            OutputViewModel outputVm = new OutputViewModel(output, enabled, enabledRegKey, ViewModel.CanEditOutputs);

                            // The options command can run only while the output both has options
                            // and is enabled.
                            outputVm.ShowOptionsCommand = new RelayCommand(
                                () => { ShowOutputOptions(output); }, 
                                () => outputVm.HasOptions && outputVm.IsEnabled);

                            outputVm.PropertyChanged += OnOutputVmPropertyChanged;

                            // A plugin that throws while its view model is being built is skipped,
                            // and the remaining modules still load.
                            ViewModel.Outputs.Add(outputVm);
                        }
                        catch // skip out bad/unexpected plugins, leaving the reset of the outputs loading in the editor
                        {
                            // ignored
                        }
                    }
                }
            }

            UtilityMethods.CallOnUIThread(ViewModel.NotifyOutputsUpdated);
        }

        /// <summary>
        /// Persists a changed IsEnabled flag at once, then refreshes the lists and raises
        /// OutputEnabledStateChanged on the UI thread so listeners see the updated EnabledOutputs.
        /// </summary>
        private void OnOutputVmPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OutputViewModel outputVm = (OutputViewModel)sender;

            if (e.PropertyName == nameof(OutputViewModel.IsEnabled))
            {
                _registry.SetValue(outputVm.IsEnabledRegKey, outputVm.IsEnabled);

                UtilityMethods.CallOnUIThread(() =>
                {
                    ViewModel.RefreshOutputs();
                    OutputEnabledStateChanged?.Invoke(this, new OutputEnabledStateChangedEventArgs(outputVm));
                });
            }
        }

        /// <summary>
        /// The None sentinel is returned for its own id; any other id is looked up in
        /// EnabledOutputs only, so a disabled or unknown output gives null.
        /// </summary>
        public OutputViewModel GetOutputVmById(string outputId)
        {
            if (outputId == OutputViewModel.None.OutputId)
            {
                return OutputViewModel.None;
            }

            return ViewModel.EnabledOutputs.FirstOrDefault((x) => x.OutputId.Equals(outputId, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Errors thrown by a plugin's options dialog are swallowed so they cannot break the
        /// editor.
        /// </summary>
        private static void ShowOutputOptions(ObsaDexOutput output)
        {
            try
            {
                if (output != null)
                {
                    output.ShowOptions();
                }
            }
            catch
            {
                // ignored
            }
        }

        /// <returns>Whether or not an installed output with the given outputId supports the given docType. Always true for the "None" output</returns>
        public bool IdSupportsDocType(string outputId, DocumentShareType docType)
        {
            // HasFlag requires all bits of docType: an output with ShareTypes Image|Video passes
            // for Image but not for Image|Audio.
            return outputId == OutputViewModel.None.OutputId ||
                   ViewModel.EnabledOutputs.Any(output => output.OutputId == outputId && output.ShareTypes.HasFlag(docType));
        }

        /// <summary>
        /// Copies stored option values from the registry into the options view models;
        /// CommitRegistryOutputOptions writes the same three values back. Each part is skipped when
        /// its output is not enabled or its options are of another type.
        /// </summary>
        public void RefreshRegistryOutputOptions()
        {
            EmailOptionsViewModel emailOptionsVm = GetOutputVmById("25231")?.Options as EmailOptionsViewModel;
            if (emailOptionsVm != null)
            {
                emailOptionsVm.PasteAsHTML = _registry.GetValue(BoolItem.EmailOutputOptionsUseHtml);
                emailOptionsVm.EmbedImagesInEmail = _registry.GetValue(BoolItem.EmailOutputOptionEmbedImages);
            }

            ClipboardOptionsViewModel clipboardOptionsVm = GetOutputVmById("25234")?.Options as ClipboardOptionsViewModel;
            if (clipboardOptionsVm != null)
            {
                clipboardOptionsVm.PreventClipboardTransparency = _registry.GetValue(BoolItem.ClipboardOutputOptionPreventTransparency);
            }
        }

        public void CommitRegistryOutputOptions()
        {
            EmailOptionsViewModel emailOptionsVm = GetOutputVmById("25231")?.Options as EmailOptionsViewModel;
            if (emailOptionsVm != null)
            {
                _registry.SetValue(BoolItem.EmailOutputOptionsUseHtml, emailOptionsVm.PasteAsHTML);
                _registry.SetValue(BoolItem.EmailOutputOptionEmbedImages, emailOptionsVm.EmbedImagesInEmail);
            }

            ClipboardOptionsViewModel clipboardOptionsVm = GetOutputVmById("25234")?.Options as ClipboardOptionsViewModel;
            if (clipboardOptionsVm != null)
            {
                _registry.SetValue(BoolItem.ClipboardOutputOptionPreventTransparency, clipboardOptionsVm.PreventClipboardTransparency);
            }
        }

        /// <summary>
        /// Maps a PluginId to the module's Id, and returns the input unchanged when no module has
        /// that PluginId.
        /// </summary>
        public string ConvertIdToOutputId(string id)
        {
            ObsaDexOutput output = _featureProvider.GetModules<ObsaDexOutput>().FirstOrDefault(x =>
                x.PluginId.Equals(id, StringComparison.OrdinalIgnoreCase));

            return output == null ? id : output.Id;
        }

        /// <summary>
        /// Returns an empty list when no module matches, when it lists no formats, or when it does
        /// not support images; otherwise the extensions of all its image formats, flattened into
        /// one list.
        /// </summary>
        public List<string> GetSupportedImageExtensions(string pluginId)
        {
            ObsaDexOutput output = _featureProvider.GetModules<ObsaDexOutput>().FirstOrDefault(x =>
                x.PluginId.Equals(pluginId, StringComparison.OrdinalIgnoreCase));

            if (output?.SupportedFileFormats == null || !output.SupportsImages)
            {
                return new List<string>();
            }

            return output.SupportedFileFormats
                .Where(x => x.IsOfType(FileFormatType.Image))
                .SelectMany(x => x.GetExtensions()).ToList();
        }

        public bool IsPluginInstalled(string pluginId)
        {
            return ViewModel.EnabledOutputs.Any(x => x.MatchesId(pluginId));
        }

        public string GetOutputTitleById(string pluginId)
        {
            // This first lookup matches on OutputId and searches only enabled outputs; the
            // fallback below matches PluginId across all modules and gives null when nothing
            // matches.
            OutputViewModel outputVm = GetOutputVmById(pluginId);

            if (outputVm == null) //maybe uninstalled
            {
                IEnumerable<ObsaDexOutput> allOutputs = _featureProvider.GetModules<ObsaDexOutput>(); //includes uninstalled
                ObsaDexOutput matchingPlugin = allOutputs.FirstOrDefault(x => x.PluginId.Equals(pluginId, StringComparison.OrdinalIgnoreCase));
                return matchingPlugin?.Name;
            }

            return outputVm.Title;
        }

        public void SaveOutputIconToPng(string outputId, string filePathToSaveTo)
        {
            // Unlike most lookups here, this one matches the module's Id rather than its PluginId.
            ObsaDexOutput output = _featureProvider.GetModules<ObsaDexOutput>().FirstOrDefault(x =>
                x.Id.Equals(outputId, StringComparison.OrdinalIgnoreCase));

            if (output == null)
            {
                return;
            }

            // Any failure while converting or saving the icon is swallowed, so the file may simply
            // not be written.
            try
            {
                using (Bitmap bmp = output.PluginIcon.ToBitmap())
                {
                    bmp.Save(filePathToSaveTo, System.Drawing.Imaging.ImageFormat.Png);
                }
            }
            catch
            {
                // ignored
            }
        }

        public bool OutputSupportsShareType(string pluginId, DocumentShareType shareType)
        {
            OutputViewModel outputVm = ViewModel.EnabledOutputs.FirstOrDefault(x => x.MatchesId(pluginId));
            return outputVm != null && outputVm.ShareTypes.HasFlag(shareType);
        }

        /// <summary>
        /// Does nothing unless the tracker has started. Each check is guarded by its own registry
        /// flag, so each event is sent at most once across runs.
        /// </summary>
        private void TrackInitialPluginState()
        {
            if (!_lazyTrackerbird.Value.IsStarted())
                return;

            bool screencastPluginTracked = _registry.GetValue(BoolItem.ScreencastNotInstalledTracked);

            // The event fires only if the output with this id is not installed, and the flag is
            // then set so later runs skip the check.
            if (screencastPluginTracked == false && !IsPluginInstalled("{672CDBDB-0270-4eb9-83EC-216377522D21}"))
            {
                _lazyTrackerbird.Value.TrackEventUnderGroup(TrackerGroup.Environment, 
                    TrackerEvent.ScreencastNotInstalled);
                _registry.SetValue(BoolItem.ScreencastNotInstalledTracked, true);
            }

            bool shareLinkTracked = _registry.GetValue(BoolItem.CustomizedShareLinkTracked);
            OutputViewModel selectedShareLinkOutput = ViewModel.ShareLinkOutput;

            // Only a share link output other than the one with this id counts as customized.
            if (shareLinkTracked == false && 
                selectedShareLinkOutput != null && 
                !selectedShareLinkOutput.MatchesId("{672CDBDB-0270-4eb9-83EC-216377522D21}"))
            {
                if (selectedShareLinkOutput.MatchesId("{808B71EE-F742-4561-9EEA-B75D85DFF706}"))
                {
                    _lazyTrackerbird.Value.TrackEventUnderGroup(TrackerGroup.Environment,
                        TrackerEvent.ShareLinkCustomizedOneDrive);
                }
                else if (selectedShareLinkOutput.MatchesId("{94330D48-EB33-49BB-87F1-AD8C0352C010}"))
                {
                    _lazyTrackerbird.Value.TrackEventUnderGroup(TrackerGroup.Environment,
                        TrackerEvent.ShareLinkCustomizedGoogleDrive);
                }

                // The flag is set even when the selected output matches neither id, in which case
                // no event is sent.
                _registry.SetValue(BoolItem.CustomizedShareLinkTracked, true);
            }
        }

        /// <summary>
        /// Four plugin ids need a COM program registered on the machine; all other outputs count as
        /// available.
        /// </summary>
        private static bool IsOutputAvailable(ObsaDexOutput output)
        {
            if (output.PluginId == "{0BBFE402-CCA1-4f64-9322-13B66D841049}" ||
                output.PluginId == "{54050FBB-F2AE-404b-8BFD-7EE3EC784A52}" ||
                output.PluginId == "{25D005BF-FE63-4cce-AA25-CE952B1D9381}" ||
                output.PluginId == "{7E230376-4C82-4539-A828-CE1BB88A8F9F}")
            {
                Guid guid = Guid.Empty;
                switch (output.PluginId)
                {
                    case "{0BBFE402-CCA1-4f64-9322-13B66D841049}":
                        NativeMethods.CLSIDFromProgID("Word.Application", out guid);
                        break;
                    case "{54050FBB-F2AE-404b-8BFD-7EE3EC784A52}":
                        NativeMethods.CLSIDFromProgID("Excel.Application", out guid);
                        break;
                    case "{25D005BF-FE63-4cce-AA25-CE952B1D9381}":
                        NativeMethods.CLSIDFromProgID("PowerPoint.Application", out guid);
                        break;
                    case "{7E230376-4C82-4539-A828-CE1BB88A8F9F}":
                        NativeMethods.CLSIDFromProgID("OneNote.Application.15", out guid);
                        break;
                }

                // Available only when the ProgID lookup produced a non-empty CLSID; the guid
                // starts empty, so a lookup that fails leaves the output unavailable.
                return guid != Guid.Empty;
            }
            
            return true;
        }
    }
}
