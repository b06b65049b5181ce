/*
 * Drives the Dropbox output module. It checks connectivity and authentication, gathers upload
 * settings, and then uploads the first given file on a background thread. PrepareOutputAsync,
 * through AuthenticateIfNecessary, hands the client to DropboxApi, and Output relies on that
 * client for the space check and the upload. The client is rebuilt from the tokens in preferences
 * each time authentication is checked. The settings dialog lives in a static field so that
 * HasOpenWindow and CloseAllWindows can reach it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ObsaDex.ExtensibilityFramework;
using ObsaDex.ExtensibilityFramework.Plugins;
using ObsaDex.ExtensibilityFramework.Plugins.Output;
using PluginCommon.UI;
using PluginCommon.Utils;
using PluginCommon.DataTypes;
using CommonManagedRes;
using System.Threading;
using System.Collections;
using System.Net.Http;
using System.Net.Http.Headers;
using Dropbox.Api;
using Dropbox.Api.Users;
using Dropbox.Windows;
using System.Windows.Interop;

namespace Dropbox
{
    public sealed class DropboxOutput : ObsaDexOutput
    {
        /// <summary>
        /// Preferences must be initialized with the settings directory before anything reads them,
        /// and RequestManager needs the plugin context before any request.
        /// </summary>
        public DropboxOutput(ObsaDexPlugin plugin, IAppContextProvider appContextProvider, string moduleId)
            : base(plugin, appContextProvider, moduleId)
        {
            AsyncHelper.SetThreadCultureInfo();
            PreferencesManager.Initialize(SettingsDirectory);
            RequestManager.SetPluginContext(PluginContext);
        }
            
        public DropboxClient Client { get; private set; }

        /// <summary>
        /// True whenever a token is stored in preferences; the token is not checked with Dropbox
        /// here.
        /// </summary>
        public bool IsAuthenticated => Client != null;

        public override bool CanCancel => true;
        public override bool CanReportProgress => true;
        public override bool CanShowOptions => true;
        /// <summary>
        /// PrepareOutputAsync and Output both use only the first file.
        /// </summary>
        public override bool CanOutputMultiple => false;
        public override bool HasMenu => true;

        public override IEnumerable<FileFormat> SupportedFileFormats
        {
            get
            {
                return new List<FileFormat>()
                {
                    FileFormat.Mp3,
                    FileFormat.Mp4,
                    FileFormat.M4a,
                    FileFormat.Smkm,
                    FileFormat.Avi,
                    FileFormat.Mov,
                    FileFormat.Png,
                    FileFormat.Snagx,
                    FileFormat.Bmp,
                    FileFormat.Cpr,
                    FileFormat.Dib,
                    FileFormat.Dng,
                    FileFormat.Gif,
                    FileFormat.Jpg,
                    FileFormat.Pct,
                    FileFormat.Pict,
                    FileFormat.Tif,
                    FileFormat.Tiff,
                    FileFormat.Webp
                };
            }
        }

        #region Methods

        /// <summary>
        /// The first entry has no action and shows after output ends; Account opens the account
        /// window without auto-close.
        /// </summary>
        public override List<IOutputMenuItem> GetMenu()
        {
            return new List<IOutputMenuItem>
            {
                new ButtonOutputMenuItem(PluginResources.Dropbox_UploadingWindowTitle, null, MenuItemOutputTiming.AfterOutputEnds),
                new SeparatorOutputMenuItem(),
                new ButtonOutputMenuItem(PluginResources.MenuTextAccount, () => ShowAccountWindow(false), MenuItemOutputTiming.BeforeOutput),
                new ButtonOutputMenuItem(PluginResources.MenuTextOptions, ShowOptions, MenuItemOutputTiming.BeforeOutput)
            };
        }
        
        public override void ShowOptions()
        {
            if (AuthenticateIfNecessary())
            {
                ShowUploadSettingsDialog(false);
            }
        }

        /// <summary>
        /// Returns false when there is no file with a path, when the offline prompt is cancelled,
        /// when authentication fails, or when the settings dialog is dismissed. An empty typed name
        /// becomes DefaultEmptyFileName. Without the prompt, the suggested name goes into
        /// preferences.FileName, which Output uploads under.
        /// </summary>
        protected override Task<bool> PrepareOutputAsync(string suggestedFileName, IEnumerable<FileMetadata> files, bool promptlessOutput)
        {
            var file = files?.FirstOrDefault();
            if (file == null || string.IsNullOrEmpty(file.FilePath))
            {
                return Task.FromResult(false);
            }

            // Keeps asking while offline; only Retry, the first button, loops again.
            while (!NativeMethods.IsConnectedToInternet())
            {
                var result = PluginMessageBoxWrapper.ShowModal(
                    PluginContext.GetParentWindowHwnd(),
                    PluginResources.Dropbox_ErrorFormTitleCommunicating, 
                    string.Format(PluginResources.ErrorConnectingToServerHeader, PluginContext.GetProductDisplayName()),
                    PluginResources.ErrorConnectingToServerBody,
                    MessageBoxImageType.Warning,
                    PluginResources.ButtonTextRetry, PluginResources.ButtonTextCancel);
                if (result != PluginDialogResult.FirstButtonPressed)
                {
                    return Task.FromResult(false);
                }
            }

            if (!AuthenticateIfNecessary())
                return Task.FromResult(false);

            Preferences preferences = PreferencesManager.Preferences;
            if (preferences.PromptForSettings)
            {
                if (!ShowUploadSettingsDialog(true, suggestedFileName))
                {
                    return Task.FromResult(false);
                }
                else if (string.IsNullOrEmpty(preferences.FileName))
                {
                    preferences.FileName = PluginResources.DefaultEmptyFileName;
                }
            }
            else
            {
                preferences.FileName = suggestedFileName;
            }

            return Task.FromResult(true);
        }

        // Do this off the UI thread since it will take a long time to upload.
        protected override async Task<OutputResultInfo> OutputAsync(IEnumerable<FileMetadata> files, IOutputListener listener, CancellationToken cancelToken)
        {
            return await UtilityMethods.CallOnBackgroundThreadAsync(() => Output(files, listener, cancelToken));
        }

        /// <summary>
        /// Fails early when space usage cannot be read or when used bytes reach the individual or
        /// team allocation; for example, 2,000,000,000 used of 2,000,000,000 allocated fails. A
        /// retry from the uploader reopens the settings dialog with the current name, and
        /// cancelling that dialog ends with CancelledResult.
        /// </summary>
        private OutputResultInfo Output(IEnumerable<FileMetadata> files, IOutputListener listener, CancellationToken cancelToken)
        {
            var file = files?.FirstOrDefault();
            var spaceUsage = DropboxApi.GetUserSpaceUsage();

            if (spaceUsage == null)
            {
                return FailedResult(string.Format(PluginResources.ErrorConnectingToServerHeader, PluginContext.GetProductDisplayName()));
            }

            var allocatedBytes = spaceUsage.Allocation.IsIndividual ? spaceUsage.Allocation.AsIndividual.Value.Allocated : spaceUsage.Allocation.AsTeam.Value.Allocated;
            if (spaceUsage.Used >= allocatedBytes)
            {
                return FailedResult(PluginResources.Dropbox_ErrorDropboxNoSpace);
            }

            Preferences preferences = PreferencesManager.Preferences;
            var uploader = new Uploader(listener, PluginContext.GetParentWindowHwnd());

            while (true)
            {
                OutputResultInfo result = uploader.Upload(file.FilePath, preferences.FileName, cancelToken, out var retryUpload);
                if (!retryUpload)
                {
                    return result;
                }
                else if (!ShowUploadSettingsDialog(true, preferences.FileName))
                {
                    return CancelledResult;
                }
                else if (string.IsNullOrEmpty(preferences.FileName))
                {
                    preferences.FileName = PluginResources.DefaultEmptyFileName;
                }
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Rebuilds Client from preferences on every call. DropboxApi receives it only when a
        /// client exists, and must receive it before any DropboxApi call.
        /// </summary>
        private bool AuthenticateIfNecessary()
        {
            CreateClient();
            if (!IsAuthenticated && !InvokeLogin())
                return false;

            DropboxApi.Initialize(Client);
            return IsAuthenticated;
        }

        // Return true if the user is connected after the window closes.
        private bool ShowAccountWindow(bool autoClose)
        {
            // Shows the window modally on the UI thread, owned by the host window; CreateClient
            // then picks up whatever tokens preferences hold after it closes.
            System.Windows.Application.Current.Dispatcher.Invoke(() =>
            {
                var accountWindow = new AccountWindow(autoClose, PluginContext.GetProductDisplayName());
                new WindowInteropHelper(accountWindow).Owner = PluginContext.GetParentWindowHwnd();
                accountWindow.ShowDialog();
                CreateClient();
            });

            return IsAuthenticated;
        }

        private bool InvokeLogin()
        {
            // Skips the window when a client already exists.
            return IsAuthenticated || ShowAccountWindow(true);
        }

        /// <summary>
        /// Dispatcher.Invoke blocks until the modal dialog closes, and Closed fires before
        /// ShowDialog returns, so result is set when returned. It is true only for the first
        /// button, which DropboxUploadSettingsVm requests from its OK command.
        /// </summary>
        private bool ShowUploadSettingsDialog(bool promptForFileName, string fileName = "")
        {
            bool result = false;
            System.Windows.Application.Current.Dispatcher.Invoke(() =>
            {
                var parentHwnd = PluginContext.GetParentWindowHwnd();
                RequestManager.Reset();
                _uploadSettingsWindow = new PluginDialog(new UploadSettingsDialogContent(new DropboxUploadSettingsVm(promptForFileName, parentHwnd, fileName)));
                new WindowInteropHelper(_uploadSettingsWindow).Owner = parentHwnd;
                _uploadSettingsWindow.Closed += (_, _) =>
                {
                    result = _uploadSettingsWindow.Result == PluginDialogResult.FirstButtonPressed;
                    _uploadSettingsWindow = null;
                };
                _uploadSettingsWindow.ShowDialog();
            });

            return result;
        }

        public static bool HasOpenWindow()
        {
            return _uploadSettingsWindow != null;
        }

        public static void CloseAllWindows()
        {
            // Closes the tracked dialog on its own dispatcher so any thread can call this; does
            // nothing when no dialog is open.
            _uploadSettingsWindow?.Dispatcher.Invoke(_uploadSettingsWindow.Close);
        }

        private void CreateClient()
        {
            var preferences = PreferencesManager.Preferences;
            // Client is null when no access token is stored, and a missing expiry becomes
            // DateTime.MaxValue, so the token never counts as expired.
            Client = string.IsNullOrEmpty(preferences.AccessToken3) ? null : new DropboxClient(
                preferences.AccessToken3,
                preferences.RefreshToken,
                preferences.ExpiresAt ?? DateTime.MaxValue,
                Constants.ApiKey,
                Constants.AppSecret);
        }

        #endregion

        /// <summary>
        /// Static, so a single dialog is tracked across all DropboxOutput instances; it is cleared
        /// on close.
        /// </summary>
        private static PluginDialog _uploadSettingsWindow;
    }
}
