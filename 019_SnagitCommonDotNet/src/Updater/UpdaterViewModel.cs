/*
 * Checks a remote update service for a newer product version, downloads the installer and offers
 * it to the user through a release-notes dialog. A check starts either from the menu
 * (MenuCheckForUpdatesAsync, which may show a progress window) or in the background
 * (AutoCheckForUpdatesAsync, which never does). Both store the reply in LatestUpdateResponse and
 * then start a download. The updater's completion and error events come back into this class: a
 * finished download is stored in LatestDownloadResult and shown in the release-notes dialog, whose
 * buttons either install it or postpone it. The _userInitiatedUpdateCheck flag, set by whichever
 * check started last, decides whether errors are shown to the user and whether the dialog waits
 * for the host application to become idle.
 */
using Identity.Product.Services.Interfaces;
using SnagitCommonDotNet.FeatureSwitch;
using SnagitCommonDotNet.Logging;
using SnagitCommonDotNet.Progress;
using SnagitCommonDotNet.Redirect;
using SnagitCommonDotNet.Registry;
using SnagitCommonDotNet.ObsaDexServerEnvironment;
using SnagitCommonDotNet.Trackerbird;
using SnagitCommonDotNet.Utilities;
using SnagitCommonDotNet.Utilities.MessageBoxes;
using SnagitCommonDotNet.Utilities.Wrappers;
using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using TorroTro;
using WPFCommonViewModel.Command;
using WPFCommonViewModel.ViewModel;

namespace SnagitCommonDotNet.Updater
{
    /// <summary>
    /// View model behind the updater dialogs. It also raises ProductUpdateAvailableChanged when the
    /// update reply changes, and it must be disposed so its subscriptions to the updater and
    /// parent-window events are removed.
    /// </summary>
    public class UpdaterViewModel : ViewModelBase, IUpdaterViewModel, IDisposable, IProductUpdateNotifier, IUpdaterInterop
    {
        private readonly IServerEnvironmentManager _environmentManager;
        private readonly IRegistryConfig _registryConfig;
        private readonly IRedirect _redirect;
        private readonly IMessageBoxFactory _messageBoxFactory;
        private readonly IUpdater _updater;
        private readonly IDirectory _directory;
        private readonly IFileAccessor _file;
        private readonly IDialogService _dialogService;
        private readonly IReleaseNotesDialogFactory _releaseNotesDialogFactory;
        private readonly IDateTime _dateTime;
        private readonly ITask _task;
        private readonly IEnvironment _environment;
        private readonly ITrackerbirdController _trackerbird;
        private readonly ICommonMessageLogger _messageLogger;
        private readonly IParentWindowWrapper _parentWindowWrapper;
        private readonly IFeatureSwitch _featureSwitch;

        /// <summary>
        /// Holds the open release-notes dialog, or null when none is shown.
        /// ReleaseNotesDialogClosed resets it so that the next ShowReleaseNotesDialog builds a
        /// fresh dialog instead of activating this one.
        /// </summary>
        private ReleaseNotesDialog _releaseNotesDialog = null;
        /// <summary>
        /// Created only while ShowReleaseNotesDialog is waiting for the host application to become
        /// idle. The parent window closing or Dispose cancels it, which ends that wait without
        /// showing the dialog.
        /// </summary>
        internal CancellationTokenSource _delayedNotificationCancelToken = null;
        private const int _sleepDuration = 1000; // ms
        /// <summary>
        /// The -1 sentinel differs from every real percentage, so the first report of 0 is still
        /// logged. MenuCheckForUpdatesAsync resets it before each check.
        /// </summary>
        internal int _lastProgressValue = -1;
        internal IProgressBar _progressBar = null;
        private bool _disposedValue = false;
        /// <summary>
        /// Set at the start of each check and read later by the download event handlers and
        /// ShowReleaseNotesDialog, which run after the check has finished. It therefore reflects
        /// the most recently started check.
        /// </summary>
        private bool _userInitiatedUpdateCheck = false;

        /// <summary>
        /// All work on the progress window and the release-notes dialog is sent through this
        /// dispatcher, so callers on other threads reach those windows on the thread that owns
        /// them.
        /// </summary>
        public IDispatcher Dispatcher;

        private IUpdaterUtils _updaterUtils;
        /// <summary>
        /// Created lazily on first read unless a different implementation has already been assigned
        /// through the setter.
        /// </summary>
        internal IUpdaterUtils UpdaterUtils
        {
            get
            {
                if (_updaterUtils == null)
                {
                    _updaterUtils = new UpdaterUtils();
                }
                return _updaterUtils;
            }

            set => _updaterUtils = value;
        }


        /// <summary>
        /// Its argument is true only when a non-null reply reports that it is not up to date; a
        /// null reply gives false.
        /// </summary>
        public event EventHandler<ProductUpdateAvailableChangedEventArgs> ProductUpdateAvailableChanged;

        public UpdaterViewModel(IServerEnvironmentManager environmentManager,
                    IRegistryConfig registryConfig, IRedirect redirect, IMessageBoxFactory messageBoxFactory,
                    IUpdater updater, IDirectory directory, IFileAccessor file, IDialogService dialogService,
                    IReleaseNotesDialogFactory releaseNotesDialogFactory, IDateTime dateTime, ITask task,
                    IEnvironment environment, ITrackerbirdController trackerbird, IProgressBar progressBar,
                    ICommonMessageLogger messageLogger, IFeatureSwitch featureSwitch,
                    IParentWindowWrapper parentWindowWrapper)
        {
            _environmentManager = environmentManager;
            _registryConfig = registryConfig;
            _redirect = redirect;
            _messageBoxFactory = messageBoxFactory;
            _updater = updater;
            _directory = directory;
            _file = file;
            _dialogService = dialogService;
            _releaseNotesDialogFactory = releaseNotesDialogFactory;
            _dateTime = dateTime;
            _task = task;
            _environment = environment;
            _trackerbird = trackerbird;
            _progressBar = progressBar;
            _delayedNotificationCancelToken = null;
            _messageLogger = messageLogger;
            _parentWindowWrapper = parentWindowWrapper;
            _featureSwitch = featureSwitch;

            // Uses the application's dispatcher when there is a WPF application, otherwise the
            // dispatcher of the thread that builds this object.
            Dispatcher = new DispatcherWrapper(Application.Current?.Dispatcher ?? System.Windows.Threading.Dispatcher.CurrentDispatcher);

            // These subscriptions tie the download results back to this object. Dispose removes
            // them, along with the window-closing subscription.
            _updater.DownloadCompleted += UpdaterDownloadCompleted;
            _updater.DownloadError += UpdaterDownloadError;

            _parentWindowWrapper.WindowBeforeClosing += ParentWindowWrapperWindowBeforeClosing;

            // Set once here; the progress window and the message boxes use it as their caption.
            UpdaterWindowTitle = string.Format(SnagitCommonDotNetRes.Resources.UpdaterWindowTitle, Constants.SnagitTitle);
        }

        /// <summary>
        /// Fire-and-forget entry point for callers that cannot await. It runs the same flow as the
        /// menu check.
        /// </summary>
        public async void CheckForUpdatesAsync()
        {
            await MenuCheckForUpdatesAsync();
        }

        /// <summary>
        /// This is called by the user
        /// </summary>
        public async Task MenuCheckForUpdatesAsync()
        {
            // Only ArgumentException, DirectoryNotFoundException and CheckForUpdatesException are
            // reported through HandleCheckForUpdatesException, and cancellation closes the
            // progress window. Any other exception propagates to the caller.
            try
            {
                _messageLogger?.LogInfo("TSC Updater: MenuCheckForUpdatesAsync() - Doing a menu check for updates...");
                // Marks this as a user-initiated check, so failures show a message box and the
                // release notes skip the wait for the host to become idle.
                _userInitiatedUpdateCheck = true;

                var cancellationToken = new CancellationTokenSource();
                // Canceling from the progress window calls CancelUpdaterProcesses, which cancels
                // this check's token and also any download already started, so one cancel button
                // covers both phases.
                var progressController = new ProgressBarController(() => CancelUpdaterProcesses(cancellationToken));

                var progressIndicator = new Progress<int>(ReportProgress);
                // Reset so that the first progress report of a new download is logged even if the
                // previous download ended on the same value.
                _lastProgressValue = -1;

                // Records whether the progress window is already open. The download branch then
                // either retitles that window or opens a new one.
                bool progressDialogShown = false;

                // Create task for checking for updates
                Task checkForUpdatesTask = CheckForUpdatesAsync(cancellationToken);

                // Create timeout task for showing progress bar
                // This timeout task is the interesting portion of this function.
                // If the check for updates is not finished in the next 750 ms we will show a progress bar.
                // This eliminates annoying progress bars when the network is fast, but still provides
                //   user feedback through a progress bar if the network is slow.
                Task checkForUpdatesTimeoutTask = _task.Delay(TimeSpan.FromMilliseconds(750));

                // One of these will finish first
                Task completedTask = await _task.WhenAny(checkForUpdatesTask, checkForUpdatesTimeoutTask);

                // We want the actual exception details from whichever task failed including task(s) run by recursion
                await completedTask;

                // If check for updates timed out, then show the progress bar
                if (completedTask == checkForUpdatesTimeoutTask)
                {
                    // Reached only when the 750 ms delay finished first. Because the check is
                    // still running, the window is indeterminate and offers cancel, which leads to
                    // OperationCanceledException from the await below.
                    _progressBar.Show(progressController, UpdaterWindowTitle, false,
                        SnagitCommonDotNetRes.Resources.UpdaterCheckingForUpdatesHeader,
                        cancelButton: true, indeterminate: true);
                    progressDialogShown = true;
                    // Awaiting the check here surfaces its failures and cancellation to the catch
                    // blocks while the progress window is open.
                    await checkForUpdatesTask;
                }

                // These _latestUpdateResponse checks need to be AFTER the await
                // Do not keep the progress window up if the return is up to date
                if (GetUpdateType() == UpdaterViewModel.UpdateType.UpToDate)
                {
                    // The progress window is closed before the up-to-date message box, so both are
                    // never visible together.
                    CloseProgressWindow();
                    _messageBoxFactory.ShowMessageBox(MessageBoxType.UpdaterUpToDate, false);
                    _trackerbird.TrackEventUnderGroupText(TrackerGroup.Updater, TrackerEvent.UpdaterResponse, $"Manual check-for-updates found up-to-date. Current version: {SnagitVersionConstants.CurrVersionAsVersion}");
                }
                else
                {
                    // At this point the reply has a version newer than the current one in major,
                    // minor or build. The download below uses manual options, which turn off
                    // automatic retry, and reports its percentages through ReportProgress.
                    _trackerbird.TrackEventUnderGroupText(TrackerGroup.Updater, TrackerEvent.UpdaterResponse, $"Manual check-for-updates found new version: {LatestUpdateResponse.UpdateVersion}.");
                    // Keep progress dialog showing if the whole update check ran slower than 750 ms and
                    //    showed the progress bar as part of automatically checking for updates.
                    if (await _updater.StartDownloadAsync(GetDownloadOptions(true), LatestUpdateResponse, progressIndicator))
                    {
                        _messageLogger?.LogVerbose("TSC Updater: MenuCheckForUpdatesAsync() - StartDownloadAsync( with progressbar ) is downloading = 'true'.");
                        // If the check already opened the progress window, the same window
                        // switches from indeterminate checking to a determinate download bar
                        // instead of being reopened.
                        if (progressDialogShown)
                        {
                            _progressBar.SetMessageText(SnagitCommonDotNetRes.Resources.UpdaterDownloadingUpdatesHeader);
                            _progressBar.SetIndeterminate(false);
                        }
                        else
                        {
                            // The check finished within 750 ms, so no window is open yet; a new
                            // one is shown for the download phase.
                            _progressBar.Show(progressController, UpdaterWindowTitle, false,
                                SnagitCommonDotNetRes.Resources.UpdaterDownloadingUpdatesHeader,
                                cancelButton: true, indeterminate: true);
                        }
                    }
                    else
                    {
                        _messageLogger?.LogVerbose("TSC Updater: MenuCheckForUpdatesAsync() - StartDownloadAsync( with progressbar ) returned is downloading = 'false'.");
                    }
                }
            }
            catch (Exception checkException) when (checkException is ArgumentException
                                    || checkException is DirectoryNotFoundException
                                    || checkException is CheckForUpdatesException)
            {
                // This path is also reached when GetDownloadOptions throws
                // DirectoryNotFoundException because it could not create the installer folder.
                HandleCheckForUpdatesException(checkException);
            }
            catch (OperationCanceledException)
            {
                // Cancellation from the progress window lands here; the window is closed and
                // nothing is shown to the user.
                CloseProgressWindow();
                _messageLogger?.LogInfo("TSC Updater: MenuCheckForUpdatesAsync() - Check for updates was canceled.");
            }
        }

        /// <summary>
        /// Checks for updates in the background without showing progress.
        /// </summary>
        public async Task AutoCheckForUpdatesAsync()
        {
            // Same flow as the menu check but without any progress window. Because the flag below
            // is false, the error handlers only log and track, and they show no message box.
            try
            {
                _messageLogger?.LogInfo("TSC Updater: AutoCheckForUpdatesAsync() - Doing automatic check for updates...");
                _userInitiatedUpdateCheck = false;

                var cancellationToken = new CancellationTokenSource();
                // A background check that runs longer than 60 seconds is canceled and ends quietly
                // in the OperationCanceledException handler below.
                cancellationToken.CancelAfter(TimeSpan.FromSeconds(60));

                // Awaited directly, because there is no progress window to time.
                await CheckForUpdatesAsync(cancellationToken);
                // These _latestUpdateResponse checks need to be AFTER the await
                if (GetUpdateType() == UpdaterViewModel.UpdateType.UpToDate)
                {
                    _trackerbird.TrackEventUnderGroupText(TrackerGroup.Updater, TrackerEvent.UpdaterResponse, $"Automatic check-for-updates found up-to-date. Current version: {SnagitVersionConstants.CurrVersionAsVersion}");
                }
                else
                {
                    _trackerbird.TrackEventUnderGroupText(TrackerGroup.Updater, TrackerEvent.UpdaterResponse, $"Automatic check-for-updates found new version: {LatestUpdateResponse.UpdateVersion}.");
                    // With automatic options the updater's automatic retry stays enabled, and no
                    // progress reporter is passed, so ReportProgress is not called for this
                    // download.
                    var downloadOptions = GetDownloadOptions(false);
                    var isDownloading = await _updater.StartDownloadAsync(downloadOptions, LatestUpdateResponse);
                    _messageLogger?.LogVerbose($"TSC Updater: AutoCheckForUpdatesAsync() - StartDownloadAsync( no progressbar ) returned is downloading = '{isDownloading}'.");
                }
            }
            catch (Exception checkException) when (checkException is ArgumentException
                                                    || checkException is DirectoryNotFoundException
                                                    || checkException is CheckForUpdatesException)
            {
                // Tracked and logged only. No dialog appears, because _userInitiatedUpdateCheck is
                // false.
                HandleCheckForUpdatesException(checkException);
            }
            catch (OperationCanceledException)
            {
                // Reached through the 60-second timeout or through a cancel that arrives from
                // elsewhere; it is logged and nothing else happens.
                _messageLogger?.LogInfo("TSC Updater: AutoCheckForUpdatesAsync() - Check for updates was canceled.");
            }
        }

        /// <summary>
        /// This uses the updater exposed interface to check for updates.
        /// </summary>
        /// <param name="cts"></param>
        private async Task CheckForUpdatesAsync(CancellationTokenSource cts)
        {
#pragma warning disable CS0618 // Used only for cross-process version signaling
            // The product sends its own running version, so the service can decide which newer
            // version to return.
            System.Version currentVersion = SnagitVersionConstants.CurrVersionAsVersion;
#pragma warning restore CS0618 // Used only for cross-process version signaling
            // Always asks for the production ring. The server environment decides which service
            // answers, or whether a local reply file is used instead.
            ProductInfo productInfo = new ProductInfo(Constants.SnagitTitle, currentVersion, Ring.Production, GetServerEnvironment());

            // Only the first reply in the returned collection is used. Assigning it through the
            // property raises ProductUpdateAvailableChanged and refreshes LatestReleaseNotes.
            LatestUpdateResponse = (await _updater.CheckForUpdatesAsync(productInfo, cts.Token))[0];
            if (LatestUpdateResponse != null)
            {
                _messageLogger?.LogVerbose($"TSC Updater: CheckForUpdatesAsync() - Completed with {LatestUpdateResponse}");
            }
        }

        private IServerEnvironment GetServerEnvironment()
        {
            // A registry value can point to a local file that stands in for the server reply. It
            // is used only when the value is non-empty and the file exists; otherwise the
            // configured server environment decides.
            string updateResponseFileLocation = _registryConfig.GetValue(StringItem.LocalUpdateResponseFileLocation);
            if (!string.IsNullOrEmpty(updateResponseFileLocation))
            {
                if (_file.Exists(updateResponseFileLocation))
                {
                    _messageLogger?.LogVerbose($"TSC Updater: SetUpdaterServerUri() - Using Local File path {updateResponseFileLocation} to fake server response.");
                    return TorroTro.ServerEnvironment.Local(updateResponseFileLocation);
                }
            }
            // Maps the application's environment setting to the updater's environment. Dev and
            // Stage map to their counterparts, and any other value, including one added later,
            // falls to Live.
            switch (_environmentManager.GetServerEnvironment())
            {
                case SnagitCommonDotNet.ObsaDexServerEnvironment.ServerEnvironment.Dev:
                    return TorroTro.ServerEnvironment.Dev();
                case SnagitCommonDotNet.ObsaDexServerEnvironment.ServerEnvironment.Stage:
                    return TorroTro.ServerEnvironment.Stage();
                default:
                    return TorroTro.ServerEnvironment.Live();
            }
        }

#region Helper Functions

        /// <summary> Pulls the update type from the returned response.</summary>
        internal UpdaterViewModel.UpdateType GetUpdateType()
        {
#pragma warning disable CS0618 // Used only for cross-process version signaling
            // Revision is ignored; only major, minor and build are compared. A null UpdateVersion
            // in the reply counts as up to date.
            Version currentVersion = SnagitVersionConstants.CurrVersionAsVersion;
#pragma warning restore CS0618 // Used only for cross-process version signaling
            _messageLogger?.LogVerbose($"TSC Updater: GetUpdateType() - Has current version '{currentVersion}' and next version '{LatestUpdateResponse?.UpdateVersion}'.");
            if (LatestUpdateResponse.UpdateVersion == null)
            {
                _messageLogger?.LogVerbose($"TSC Updater: GetUpdateType() - Update type is '{UpdaterViewModel.UpdateType.UpToDate}'.");
                return UpdaterViewModel.UpdateType.UpToDate;
            }

            // Each comparison gives a positive number when the reply's component is larger. For
            // example, current 5.2.7 against reply 5.3.0 gives major 0 and minor positive, so the
            // result is NewMinorVersion even though the reply's build number is lower.
            int majorResult = LatestUpdateResponse.UpdateVersion.Major.CompareTo(currentVersion.Major);
            int minorResult = LatestUpdateResponse.UpdateVersion.Minor.CompareTo(currentVersion.Minor);
            int buildResult = LatestUpdateResponse.UpdateVersion.Build.CompareTo(currentVersion.Build);

            UpdaterViewModel.UpdateType updateType;
            // The components are checked from most to least significant, and a lower component
            // counts only when all higher ones are equal. A reply 6.0.0 against current 5.9.9 is
            // NewMajorVersion, while 4.9.9 against 5.0.0 falls through to UpToDate.
            if (majorResult > 0)
            {
                updateType = UpdaterViewModel.UpdateType.NewMajorVersion;
            }
            else if (majorResult == 0 && minorResult > 0)
            {
                updateType = UpdaterViewModel.UpdateType.NewMinorVersion;
            }
            else if (majorResult == 0 && minorResult == 0 && buildResult > 0)
            {
                updateType = UpdaterViewModel.UpdateType.NewMaintVersion;
            }
            else
            {
                // Equal and older versions are both reported as UpToDate, so a reply that is older
                // than the running version never starts a download.
                updateType = UpdaterViewModel.UpdateType.UpToDate;
            }
            _messageLogger?.LogVerbose($"TSC Updater: GetUpdateType() - Update type is '{updateType}'.");
            return updateType;
        }

        /// <summary>
        /// Builds the download settings. The flag is true for menu checks and false for background
        /// checks, and it is also copied into DisableAutomaticRetry, so only background downloads
        /// retry automatically.
        /// </summary>
        private DownloadOptions GetDownloadOptions(bool manualCheckForUpdates = true)
        {
            string localData = _environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

            // Installers are downloaded into a fixed subfolder under the local application data
            // folder of the current user.
            var path = Path.Combine(localData, "ObsaDex", "Updater", "Installers");
            // If the folder cannot be created, the exception thrown here is caught by the calling
            // check method and reported like a failed update check.
            if (!_directory.CreateDirectoryIfItDoesntExist(path))
            {
                // The per-user folder prefix is replaced with %localappdata% so the logged and
                // thrown message does not contain the user's own path.
                var exceptionMessage = "The directory '" + path.Replace(localData, "%localappdata%") + "' was not found or cannot be created.";
                _messageLogger?.LogError("TSC Updater: GetDownloadOptions() - " + exceptionMessage);
                throw new DirectoryNotFoundException(exceptionMessage);
            }
            else
            {
                var downloadOptions = new DownloadOptions(path, manualCheckForUpdates, true)
                {
                    DisableAutomaticRetry = manualCheckForUpdates
                };

                // A proxy list is set only when the registry holds a non-empty value; otherwise
                // the updater's default is left unchanged.
                string proxyIpList = _registryConfig.GetValue(StringItem.UpdateProxyList);
                if (!string.IsNullOrEmpty(proxyIpList))
                {
                    downloadOptions.ProxyList = proxyIpList;
                }

                _messageLogger?.LogVerbose($"TSC Updater: GetDownloadOptions() - {downloadOptions}");
                return downloadOptions;
            }
        }

        /// <summary>
        /// Formats as upper-case hexadecimal with a 0x prefix. For example, 255 becomes 0xFF, and a
        /// negative HRESULT such as -1 becomes 0xFFFFFFFF.
        /// </summary>
        private string IntToHexString(int value)
        {
            return "0x" + String.Format("{0:X}", value);
        }

#endregion Helper Functions

#region Exception Handlers

        /// <summary>
        /// Reports a failed update check, using the innermost exception, which carries the
        /// underlying cause and its HResult.
        /// </summary>
        private void HandleCheckForUpdatesException(Exception checkException)
        {
            Exception realException = checkException;
            while (realException.InnerException != null)
            {
                realException = realException.InnerException;
            }

            // The hex code is used both in the tracked event and in the user message, so the two
            // can be matched.
            string hexString = IntToHexString(realException.HResult);
            string errorMessage = hexString + Environment.NewLine + realException.Message;
            _trackerbird.TrackEventUnderGroupText(TrackerGroup.Updater, TrackerEvent.CheckForUpdatesFail, errorMessage);
            _messageLogger?.LogError("TSC Updater: HandleCheckForUpdatesException() - " + errorMessage);

            // Only a menu-triggered check shows an error. Its progress window is closed first so
            // the message box is not hidden behind it.
            if (_userInitiatedUpdateCheck)
            {
                string exceptionMessage = Environment.NewLine + SnagitCommonDotNetRes.Resources.Error + " " + hexString;
                string errorText = string.Format(SnagitCommonDotNetRes.Resources.UpdaterCheckForUpdatesGenericError, exceptionMessage);
                CloseProgressWindow();
                ShowMessageWithIcon(errorText, CustomMessageBoxIconType.Error);
            }
        }

        // This is the event handler where TorroTro gives us a download error
        private void UpdaterDownloadError(object sender, DownloadErrorArgs args)
        {
            // The progress window is closed for every download error, including background ones,
            // where none is open.
            CloseProgressWindow();

            DownloadError downloadError = args.Result;

            // When there is an API error map the native Windows error code returned from the API call, otherwise use the downloader error.
            int errorCodeValue = (downloadError.ApiErrorCode != 0) ? downloadError.ApiErrorCode : (int)downloadError.DownloadErrorCode;

            // When ApiErrorCode is non-zero, the native code takes precedence over the
            // downloader's own code. An ApiErrorCode of 5, for example, is shown as 0x5 regardless
            // of DownloadErrorCode.
            string hexString = IntToHexString(errorCodeValue);
            // The tracked message has the user profile path replaced, so paths from the error do
            // not leave the machine with the user's folder name.
            string redactedErrorMessage = RedactUserProfile(downloadError.NonLocalizedErrorMessage);
            _trackerbird.TrackEventUnderGroupText(TrackerGroup.Updater, TrackerEvent.DownloadUpdatesFail, hexString + ": " + redactedErrorMessage);
            _messageLogger?.LogError($"TSC Updater: UpdaterDownloadError() - {downloadError}");

            // Background downloads fail silently for the user. Only a menu check maps the error
            // code to a specific message, and codes that are not listed use the generic text.
            if (_userInitiatedUpdateCheck)
            {
                var exceptionMessage = Environment.NewLine + SnagitCommonDotNetRes.Resources.Error + " " + hexString;
                string errorText;

                switch (downloadError.DownloadErrorCode)
                {
                    case DownloadErrorCodes.InvalidHashcodeError:
                        errorText = SnagitCommonDotNetRes.Resources.UpdaterDownloadInvalidHashcodeErrorMessage;
                        break;
                    case DownloadErrorCodes.RemoteFileWebException:
                        errorText = string.Format(SnagitCommonDotNetRes.Resources.UpdaterDownloadConnectionErrorMessage, exceptionMessage);
                        break;
                    case DownloadErrorCodes.LocalFileDirectoryException:
                        errorText = string.Format(SnagitCommonDotNetRes.Resources.UpdaterDownloadLocalFileErrorMessage, exceptionMessage);
                        break;
                    case DownloadErrorCodes.RemoteFileDirectoryException:
                        errorText = string.Format(SnagitCommonDotNetRes.Resources.UpdaterDownloadRemoteFileErrorMessage, exceptionMessage);
                        break;
                    default:
                        errorText = string.Format(SnagitCommonDotNetRes.Resources.UpdaterDownloadGenericErrorMessage, exceptionMessage);
                        break;
                }
                ShowMessageWithIcon(errorText, CustomMessageBoxIconType.Error);
            }
        }

        /// <summary>
        /// Replaces every occurrence of the current user's profile path with the %USERPROFILE%
        /// placeholder.
        /// </summary>
        private string RedactUserProfile(string stringToRedact)
        {
            string userProfile = _environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            // Skipped when the profile path is empty, because String.Replace throws
            // ArgumentException for an empty search string.
            if (!string.IsNullOrEmpty(userProfile))
            {
                return stringToRedact.Replace(userProfile, "%USERPROFILE%");
            }
            return stringToRedact;
        }

        // This is the event handler where TorroTro gives us a successful download.
        private void UpdaterDownloadCompleted(object sender, DownloadCompletedArgs e)
        {
            // A successful download closes the progress window before the release notes appear, so
            // the two are not shown together.
            CloseProgressWindow();

            // Stored because the Update Now command later passes this result to
            // InstallUpdateAsync.
            LatestDownloadResult = e.Result;

            // Show the release notes for the just downloaded update
            _messageLogger?.LogInfo($"TSC Updater: UpdaterDownloadCompleted() - {LatestDownloadResult}");
            // For background checks this may wait until the host application can show updater
            // messages.
            ShowReleaseNotesDialog();
        }

        /// <summary>
        /// Reports a failed installation. The innermost exception supplies the tracked and logged
        /// HResult and message.
        /// </summary>
        private void HandleUnableToInstallUpdateException(UnableToInstallUpdateException installException)
        {
            Exception realException = installException;
            while (realException.InnerException != null)
            {
                realException = realException.InnerException;
            }

            string errorMessage = IntToHexString(realException.HResult) + Environment.NewLine + realException.Message;
            _trackerbird.TrackEventUnderGroupText(TrackerGroup.Updater, TrackerEvent.InstallUpdatesFail, errorMessage);
            _messageLogger?.LogError("TSC Updater: HandleUnableToInstallUpdateException() - " + errorMessage);

            // A Win32Exception directly inside the install exception is treated as the user
            // declining the elevation prompt. It is only logged, with no message box and no help
            // link.
            if (installException.InnerException is Win32Exception)
            {
                _messageLogger?.LogWarning("TSC Updater: HandleUnableToInstallUpdateException() - Declining UAC prompt after attempting to install update");
                return;
            }
            // Answering No in this message box opens the help page for failed update installs.
            var messageBoxResult = _messageBoxFactory.ShowMessageBox(MessageBoxType.UpdaterUnableToInstall, false);
            if (messageBoxResult.MessageBoxResponse == MessageBoxResponse.No)
            {
                _redirect.LaunchHelpRedirect(Redirects.HelpUpdateInstallFailed);
            }
        }

#endregion Exception Handlers

#region Helper Methods

        /// <summary>
        /// Can be called from the download event handlers and the cancel path. Invoke runs the
        /// close on the dispatcher's thread and returns when it has run.
        /// </summary>
        private void CloseProgressWindow()
        {
            Dispatcher.Invoke(() => { _progressBar?.CloseProgressWindow(); });
        }

        /// <summary>
        /// Receives download percentages from the Progress&lt;int&gt; created in
        /// MenuCheckForUpdatesAsync.
        /// </summary>
        private void ReportProgress(int value)
        {
            // Logs only multiples of 10 and only once per value. For example, the reports 10, 10,
            // 15 and 20 produce log lines for 10 and 20, while the bar is updated on all four.
            if ((value % 10) == 0)
            {
                if (_lastProgressValue != value)
                {
                    _lastProgressValue = value;
                    _messageLogger?.LogInfo($"TSC Updater: ReportProgress() - Percent downloaded %'{value}'.");
                }
            }
            // The progress bar is updated for every value, whether or not it was logged.
            _progressBar?.UpdateProgressPercent(value);
        }

        /// <summary>
        /// Invoked through ProgressBarController when the user cancels the progress window. It
        /// cancels both the update check and any running download, whichever phase is active.
        /// </summary>
        private void CancelUpdaterProcesses(CancellationTokenSource checkForUpdatesCancellationToken)
        {
            checkForUpdatesCancellationToken.Cancel();
            _updater?.CancelDownloadingUpdate();
            _messageLogger?.LogInfo("TSC Updater: CancelUpdaterProcesses() - Check for update was canceled!");
        }

        /// <summary>
        /// Shows an OK-only message box captioned with the updater window title.
        /// </summary>
        private void ShowMessageWithIcon(string message, CustomMessageBoxIconType messageType)
        {
            _messageBoxFactory.ShowOkMessageBox(message, UpdaterWindowTitle, messageType);
        }

#endregion Helper Methods

#region Properties

        public string UpdaterWindowTitle
        {
            get { return _updaterWindowTitle; }
            set { SetProperty(ref _updaterWindowTitle, value); }
        }

        public string ReleaseNotesHeaderText
        {
            get { return _releaseNotesHeaderText; }
            set { SetProperty(ref _releaseNotesHeaderText, value); }
        }

        public object ReleaseNotesPrimaryButtonLabel
        {
            get { return _releaseNotesPrimaryButtonLabel; }
            set { SetProperty(ref _releaseNotesPrimaryButtonLabel, value); }
        }

        public System.Windows.Input.ICommand ReleaseNotesPrimaryButtonCommand { get; set; }

        public object ReleaseNotesSecondaryButtonLabel
        {
            get { return _releaseNotesSecondaryButtonLabel; }
            set { SetProperty(ref _releaseNotesSecondaryButtonLabel, value); }
        }

        public System.Windows.Input.ICommand ReleaseNotesSecondaryButtonCommand { get; set; }

        public string ReleaseNotesDescriptionText
        {
            get { return _releaseNotesDescriptionText; }
            set { SetProperty(ref _releaseNotesDescriptionText, value); }
        }

        /// <summary>
        /// The reply from the last check. Setting it updates LatestReleaseNotes from the reply's
        /// info link, even when the same reply is assigned again.
        /// </summary>
        public UpdateResponse LatestUpdateResponse
        {
            get => _latestUpdateResponse;
            set
            {
                // The availability event fires only when SetProperty reports a different value, so
                // repeated assignments do not notify listeners again.
                if (SetProperty(ref _latestUpdateResponse, value))
                {
                    // true if UpdateResponse.NextAssets are not null, false otherwise
                    ProductUpdateAvailableChanged?.Invoke(this, new ProductUpdateAvailableChangedEventArgs(_latestUpdateResponse?.IsUpToDate() == false));
                }
                LatestReleaseNotes = _latestUpdateResponse?.InfoLink;
            }
        }

        /// <summary>
        /// Link to the release notes of the latest reply, or null when there is no reply.
        /// </summary>
        public Uri LatestReleaseNotes
        {
            get => _latestReleaseNotes;
            set => SetProperty(ref _latestReleaseNotes, value);
        }

        /// <summary>
        /// The result of the last finished download, which the Update Now command installs.
        /// </summary>
        public DownloadResult LatestDownloadResult
        {
            get => _latestDownloadResult;
            set => SetProperty(ref _latestDownloadResult, value);
        }

        private string _updaterWindowTitle;
        private string _releaseNotesHeaderText;
        private object _releaseNotesPrimaryButtonLabel;
        private object _releaseNotesSecondaryButtonLabel;
        private string _releaseNotesDescriptionText;
        private UpdateResponse _latestUpdateResponse;
        private Uri _latestReleaseNotes;
        private DownloadResult _latestDownloadResult;

#endregion Properties

#region Delayed Release Notifications

        // Waits until Snagit can show updater messages or the wait is canceled.
        private async Task WaitForSnagitAsync(CancellationTokenSource cts)
        {
            // Polls once per _sleepDuration, one second, until the host application can show
            // updater messages or the token is canceled. A null token returns at once.
            _messageLogger?.LogVerbose("TSC Updater: WaitForSnagitAsync() - Waiting until Snagit can show the release notes...");
            while (cts != null && !cts.IsCancellationRequested && !UpdaterUtils.CanShowUpdaterMessages())
            {
                await Task.Delay(_sleepDuration);
            }

            // Reached both after a cancel and after the host became ready; only the canceled case
            // is logged as such.
            if (cts == null || cts.IsCancellationRequested)
            {
                _messageLogger?.LogVerbose("TSC Updater: WaitForSnagitAsync() - Canceled waiting for Snagit.");
            }
            _messageLogger?.LogVerbose("TSC Updater: WaitForSnagitAsync() - Leaving wait loop now.");
        }

#endregion Delayed Release Notifications

#region Release Notes

        /// <summary>
        /// Populates the release notes view model/dialog and displays it.
        /// </summary>
        public async void ShowReleaseNotesDialog()
        {
            // We don't want to wait if Snagit is busy and the user wants to download the latest update now.
            // Snagit is not busy if they clicked the button on the alert screen, so this is the same as
            // what they did.
            if (!_userInitiatedUpdateCheck && !UpdaterUtils.CanShowUpdaterMessages())
            {
                // Background checks wait here while the host is busy, while menu checks show the
                // dialog at once. The token is kept in a field so the parent window closing can
                // end the wait.
                _messageLogger?.LogVerbose("TSC Updater: ShowReleaseNotesDialog() - Starting wait on Snagit before showing the release notes...");
                _delayedNotificationCancelToken = new CancellationTokenSource();
                await WaitForSnagitAsync(_delayedNotificationCancelToken);
                // A canceled wait means the parent window is closing or the object was disposed,
                // so no dialog is shown.
                if (_delayedNotificationCancelToken.IsCancellationRequested)
                {
                    return;
                }

                // After a completed wait the token is canceled, so a later cancel from the
                // window-closing handler or Dispose has no further effect.
                _delayedNotificationCancelToken?.Cancel();
            }

            // If the dialog is already open it is only brought to the front, which keeps a second
            // download completion from opening a duplicate dialog.
            if (_releaseNotesDialog != null)
            {
                UtilityMethods.CallOnUIThread(() => _dialogService.Activate(_releaseNotesDialog));
            }
            else if (LatestUpdateResponse.UpdateVersion != null)
            {
                // Content is filled in before the dialog is created, because the factory receives
                // this view model and binds to these properties.
                ReleaseNotesHeaderText = string.Format(SnagitCommonDotNetRes.Resources.UpdaterWindowReleaseNotesHeader, Constants.SnagitTitle);

                var updateType = GetUpdateType();
                SetupReleaseNotesContentUpdateAvailable();

                _messageLogger?.LogVerbose("TSC Updater: ShowReleaseNotesDialog() - Show release notes for the next available update...");
                // Creation, the closed handler and Show all run on the dispatcher thread. The
                // closed handler clears _releaseNotesDialog when the user dismisses the dialog.
                Dispatcher.Invoke(() =>
                                      {
                                          _releaseNotesDialog = _releaseNotesDialogFactory.CreateDialog(this, _parentWindowWrapper.Handle);
                                          _dialogService.AddClosedEvent(_releaseNotesDialog, ReleaseNotesDialogClosed);
                                          _dialogService.Show(_releaseNotesDialog);
                                      });
            }
        }

#endregion Release Notes

#region Alert

        /// <summary>
        /// Closes the release-notes dialog and the progress window. It is also used when the parent
        /// window is about to close.
        /// </summary>
        public void CloseUpdaterWindows()
        {
            _dialogService?.Close(_releaseNotesDialog);
            CloseProgressWindow();
        }

        /// <summary>
        /// Populates the release notes view model with release notes that have
        /// buttons with settable text and install or later decision actions.
        /// </summary>
        private void SetupReleaseNotesContentUpdateAvailable()
        {
            // The description shows both the available version and the running one. For example, a
            // reply of 5.3.0 on 5.2.7 fills in both numbers.
            ReleaseNotesDescriptionText = string.Format(SnagitCommonDotNetRes.Resources.UpdaterWindowReleaseNotesDescriptionMinor,
                Constants.SnagitTitle, LatestUpdateResponse.UpdateVersion, SnagitVersionConstants.CurrVersionAsVersion);
            ReleaseNotesSecondaryButtonLabel = SnagitCommonDotNetRes.Resources.UpdaterWindowReleaseNotesLaterButton;
            ReleaseNotesPrimaryButtonLabel = SnagitCommonDotNetRes.Resources.UpdaterWindowReleaseNotesUpdateNowButton;
            // Update Now checks that the host can close, closes the dialog, records the start
            // time, installs the downloaded result interactively and then closes the host
            // application.
            ReleaseNotesPrimaryButtonCommand = new RelayCommand(async () =>
            {
                // If the host cannot close, installation is refused with an alert, and the dialog
                // stays open so the user can try again.
                if (!UpdaterUtils.CanCloseSnagit())
                {
                    _messageLogger?.LogWarning("TSC Updater: SetupReleaseNotesContentUpdateAvailable() - Cannot close snagit to install new update!");
                    ShowMessageWithIcon(SnagitCommonDotNetRes.Resources.UpdaterInstallBlockedMessage, CustomMessageBoxIconType.Alert);
                    return;
                }

                try
                {
                    _messageLogger?.LogVerbose($"TSC Updater: SetupReleaseNotesContentUpdateAvailable() - Install options: '{TorroTro.InstallOptions.Interactive}'\n{LatestDownloadResult}");
                    _messageLogger?.LogInfo("TSC Updater: SetupReleaseNotesContentUpdateAvailable() - Starting to install new update...");

                    _dialogService.Close(_releaseNotesDialog);
                    // The start time is written before installing, using the current culture's
                    // date format.
                    _registryConfig.SetValue(StringItem.UpdateStartTime, _dateTime.Now.ToString());

                    await _updater.InstallUpdateAsync(LatestDownloadResult, InstallOptions.Interactive);
                    // Runs only after InstallUpdateAsync returns normally. An
                    // UnableToInstallUpdateException skips it and goes to the handler below.
                    UpdaterUtils.CloseSnagit();
                }
                catch (UnableToInstallUpdateException installException)
                {
                    HandleUnableToInstallUpdateException(installException);
                }
            });

            // Later stores a next scheduled update date seven days after now as a
            // culture-formatted string, then closes the dialog.
            ReleaseNotesSecondaryButtonCommand = new RelayCommand(() =>
            {
                DateTime dateToUpdateOn = _dateTime.Now.AddDays(7);
                _registryConfig.SetValue(StringItem.NextScheduledUpdateDate, dateToUpdateOn.ToString());
                _dialogService.Close(_releaseNotesDialog);
                _messageLogger?.LogInfo($"TSC Updater: SetupReleaseNotesContentUpdateAvailable() - User selected to install the new update later '{dateToUpdateOn}'.");
            });
        }

        /// <summary>
        /// Handles the release notes window close event.  Releases references to the window data
        /// and object.
        /// </summary>
        private void ReleaseNotesDialogClosed(object sender, EventArgs args)
        {
            // Runs on every close, including a close by either button or by CloseUpdaterWindows.
            _messageLogger?.LogInfo("TSC Updater: ReleaseNotesDialogClosed() - Release notes window closed.");
            // Unhooking this handler and clearing the data context releases the dialog's link to
            // this view model before the reference is dropped.
            _dialogService.RemoveClosedEvent(_releaseNotesDialog, ReleaseNotesDialogClosed);
            _dialogService.SetDataContext(_releaseNotesDialog, null);
            // With the field null, the next ShowReleaseNotesDialog builds a new dialog instead of
            // activating a closed one.
            _releaseNotesDialog = null;
        }

#endregion Alert

#region Events

        /// <summary>
        /// When the parent window is about to close, any pending wait for the host is canceled
        /// first, so the release notes do not open afterwards, and then the updater windows are
        /// closed.
        /// </summary>
        private void ParentWindowWrapperWindowBeforeClosing(object sender, EventArgs e)
        {
            _delayedNotificationCancelToken?.Cancel();
            CloseUpdaterWindows();
        }
        #endregion Events

        #region IDisposable Support

        /// <summary>
        /// Calling it more than once is harmless, because the flag makes later calls return
        /// immediately.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposedValue) return;

            // Event subscriptions are removed so the updater and parent window no longer hold or
            // call into this object. The pending wait for the host is canceled so no dialog
            // appears later.
            if (disposing)
            {
                _updater.DownloadCompleted -= UpdaterDownloadCompleted;
                _updater.DownloadError -= UpdaterDownloadError;

                _parentWindowWrapper.WindowBeforeClosing -= ParentWindowWrapperWindowBeforeClosing;

                _releaseNotesDialog?.Dispose();
                _delayedNotificationCancelToken?.Cancel();
            }

            _disposedValue = true;
        }

        #region Inner Class - ProgressBarController
        /// <summary>
        /// Adapts the progress window's cancel callback to a delegate, letting each menu check bind
        /// the cancel to its own token.
        /// </summary>
        private class ProgressBarController : IProgressBarController
        {
            private readonly Action _canceler;

            public ProgressBarController(Action canceler)
            {
                _canceler = canceler;
            }
            public void ProgressCanceled()
            {
                _canceler();
            }
        }
        #endregion

        #region Inner Class - UpdateType
        /// <summary>
        /// Ordered from largest change to none; GetUpdateType returns UpToDate for both equal and
        /// older versions.
        /// </summary>
        internal enum UpdateType
        {
            NewMajorVersion = 0,
            NewMinorVersion,
            NewMaintVersion,
            UpToDate
        }
        #endregion Inner Class - UpdateType

        /// <summary>
        /// Runs the managed cleanup and suppresses finalization, since that cleanup has already
        /// been done.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion IDisposable Support
    }

}
