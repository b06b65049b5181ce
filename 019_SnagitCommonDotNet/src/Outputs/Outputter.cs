/*
 * Sends a set of documents through one output plug-in and drives the shared sharing state, taskbar
 * progress and result display around it. A share goes from OutputAsync into OutputAsyncImpl, which
 * prepares the plug-in, starts progress with a fresh cancellation token, runs the output with this
 * object as its listener, deletes flagged files and hands the result to DisplayOutputResult. While
 * it runs, the plug-in calls back into ReportOutputProgress and ForceCleanupAfterOutput, and
 * CancelOutput cancels the token. The finally block in the Task overload of OutputAsync runs
 * FinishOutputProgress, which frees thumbnails, disposes the token and resets the state unless the
 * finished timer is holding it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Threading;
using Microsoft.WindowsAPICodePack.Taskbar;
using ObsaDex.ExtensibilityFramework.Plugins;
using ObsaDex.ExtensibilityFramework.Plugins.Output;
using ObsaDex.Win32;
using SnagitCommonDotNet.Trackerbird;
using WPFCommonControls.ExtensionMethods;
using SnagitCommonDotNet.Utilities;
using SnagitCommonDotNet.Registry;
using SnagitCommonDotNet.Redirect;
using SnagitCommonDotNet.Utilities.MessageBoxes;
using SnagitCommonDotNet.Outputs.Dialogs;
using SnagitCommonDotNet.Utilities.Wrappers;
using SnagitCommonDotNet.FeatureSwitch;
using SnagitCommonDotNet.ShareHistory;
using SnagitCommonDotNetRes;

namespace SnagitCommonDotNet.Outputs
{
    public sealed class Outputter : IOutputter, IOutputterInterop, IOutputListener, IDisposable
    {
        /// <summary>
        /// Releases a token source that is still around while an output runs; normally
        /// FinishOutputProgress has already disposed it and set the field to null.
        /// </summary>
        public void Dispose()
        {
            if (_cancelTokenForOutput != null)
            {
                _cancelTokenForOutput.Dispose();
                _cancelTokenForOutput = null;
            }
        }

        /// <summary>
        /// The native host names the output by its id or plug-in id; an unknown id shares nothing.
        /// </summary>
        public async void OutputAsync(string id, List<DocumentInfo> docInfoList, bool showProgress)
        {
            // Case-insensitive match against either the module's Id or its PluginId; the first
            // module that matches either one wins.
            ObsaDexOutput output = _featureProvider.GetModules<ObsaDexOutput>().FirstOrDefault(x =>
                x.Id.Equals(id, StringComparison.OrdinalIgnoreCase) || x.PluginId.Equals(id, StringComparison.OrdinalIgnoreCase));
            if (output == null)
            {
                return;
            }

            OutputProgressDialog progressDialog = null;
            if (showProgress)
            {
                // CancelOutput is passed to the dialog, so its cancel action goes through the same
                // can-cancel and in-progress checks as any other cancel.
                progressDialog = new OutputProgressDialog(output.Name, output.CanReportProgress, output.CanCancel, _sharingState, CancelOutput);
                progressDialog.Show();
            }
            // False: a call by id never counts as a share-link output. Exceptions during the share
            // are caught and reported inside the awaited overload, and the dialog is closed once
            // it returns, whatever the result.
            await OutputAsync(output, docInfoList, false);
            progressDialog?.Close();
        }

        public async Task OutputAsync(ObsaDexOutput output, List<DocumentInfo> docInfoList, bool isShareLinkOutput)
        {
            try
            {
                // The share-link in-progress flag is set for real share-link outputs and also for
                // every output when the popup feedback feature is off.
                _sharingState.ShareLinkInProgress = isShareLinkOutput || !_featureSwitch.IsFeatureEnabled(SwitchedFeature.USE_POPUP_FOR_SHARE_FEEDBACK);
                // Sleep stays blocked for the whole share; the matching AllowSleep is in finally,
                // so exceptions and early returns restore it too.
                _powerOptions.PreventSleep();
                await OutputAsyncImpl(output, docInfoList, isShareLinkOutput);
            }
            catch (Exception ex)
            {
                // Any exception from preparing, sending or displaying ends up here: it is tracked
                // as a failure and its message is shown in an error box.
                TrackShareFailed(output.Name, ex.Message);
                _messageBoxFactory.ShowOkMessageBox(ex.Message, Resources.ShareFailedErrorDialogTitle, CustomMessageBoxIconType.Error);
            }
            finally
            {
                // Runs on every path, including early returns for an empty list or a declined
                // dialog, so thumbnails are freed and the state is reset even when nothing was
                // sent.
                FinishOutputProgress(docInfoList);
                _powerOptions.AllowSleep();
            }
        }

        private async Task OutputAsyncImpl(ObsaDexOutput output, List<DocumentInfo> docInfoList, bool isShareLinkOutput)
        {
            // A null or empty list sends nothing; the caller's finally still calls
            // FinishOutputProgress, which accepts null.
            if (docInfoList == null || docInfoList.Count == 0)
            {
                return;
            }

            DocumentInfo firstDoc = docInfoList[0];
            // The first document decides the mode for the whole list: step-capture mode is used
            // only when the output supports it and that first document is a step capture.
            var isStepCaptureShare = output.SupportsStepCapture && firstDoc.IsStepCapture;

            // For this one plug-in id the share goes on only when ShowTermsOfServiceDialog returns
            // true; a declined dialog returns here before any progress starts.
            if (output.PluginId.Equals("{672CDBDB-0270-4eb9-83EC-216377522D21}", StringComparison.OrdinalIgnoreCase) && !ShowTermsOfServiceDialog())
            {
                return;
            }

            var fileInfoList = docInfoList.ConvertAll(x => x.GetFileMetadata());

            _sharingState.ActiveOutputTitle = output.Name;
            _sharingState.FilesBeingUploaded = fileInfoList.Count;
            // Must come before the output calls below, because it creates the token source whose
            // Token they receive.
            StartOutputProgress(output.CanReportProgress, output.CanCancel);

            // Tracking happens before preparation, so a share that then fails to prepare is still
            // counted.
            TrackEventsForShare(output, isStepCaptureShare, fileInfoList.Any(x => x.Format == FileFormat.Snagx));

            // A false result ends the share without any message: no result is displayed and no
            // files are deleted.
            if (!await output.TryPrepareOutputAsync(firstDoc.SuggestedTitle, fileInfoList, isShareLinkOutput))
            {
                return;
            }

            OutputResultInfo outputResult;

            if (isStepCaptureShare)
            {
                // Step-capture mode sends the first document's lines instead of the files; passing
                // this as listener lets the plug-in report progress and request cleanup.
                outputResult = await output.TryOutputStepCaptureAsync(firstDoc.StepCaptureLines, firstDoc.StepCaptureIsImage, this, _cancelTokenForOutput.Token);
            }
            else
            {
                outputResult = await output.TryOutputAsync(fileInfoList, this, _cancelTokenForOutput.Token);
            }

            // Uses the same lock as ForceCleanupAfterOutput, because the plug-in may set the flag
            // from another thread. Where is evaluated lazily, so with the flag set the first
            // document is deleted and the flag is cleared; after that, each remaining document is
            // deleted only if its own ShouldCleanupFile is true.
            lock (_forceFileCleanupLock)
            {
                foreach (var docInfo in docInfoList.Where(docInfo => docInfo.ShouldCleanupFile || _forceFileCleanup))
                {
                    _fileAccessor.DeleteIfExists(docInfo.FilePath);
                    _forceFileCleanup = false;
                }
            }

            // Runs after cleanup but before the caller's finally, so any thumbnail handles passed
            // on from here have not yet been deleted.
            DisplayOutputResult(docInfoList, output.Name, outputResult);
        }

        private void TrackEventsForShare(ObsaDexOutput output, bool isStepCapture, bool sharingSnagx)
        {
            // The non-short-circuit & evaluates both sides. At most one of the two special events
            // is tracked, and the controller's per-plug-in share tracking below runs in every
            // case.
            if (output.PluginId.Equals("{293600C7-E7B6-4f06-9329-D8522A33C7E8}", StringComparison.OrdinalIgnoreCase) & sharingSnagx)
            {
                _tracking.TrackEventUnderGroup(TrackerGroup.Share, TrackerEvent.SharingSnagxToCamtasia);
            }
            else if (output.PluginId.Equals("{0BBFE402-CCA1-4f64-9322-13B66D841049}", StringComparison.OrdinalIgnoreCase) & isStepCapture)
            {
                _tracking.TrackEventUnderGroup(TrackerGroup.Share, TrackerEvent.ShareStepCaptureToWord);
            }

            _controller.TrackShare(output.PluginId);
        }
        // ReSharper disable once FunctionComplexityOverflow
        private void DisplayOutputResult(List<DocumentInfo> docInfoList, string outputName, OutputResultInfo result)
        {
            // When called off the UI thread, the whole method runs again on the dispatcher thread
            // and this call blocks until it finishes; with no application dispatcher it runs on
            // the current thread.
            var dispatcher = Application.Current?.Dispatcher;
            if (dispatcher != null && !dispatcher.CheckAccess())
            {
                dispatcher.Invoke(() => DisplayOutputResult(docInfoList, outputName, result));
                return;
            }

            // Any result value other than the four handled cases changes no state and shows
            // nothing.
            switch (result.Result)
            {
                case OutputResult.Success:
                    // Clipboard data means the output produced something to paste, so the finished
                    // text says a link was copied.
                    if (result.ClipboardData != null)
                    {
                        _sharingState.OutputFinishedText = Resources.LinkCopiedText;
                        // Passing true keeps the data on the clipboard after the application
                        // exits; the call retries 2 times with 200 ms between attempts if the
                        // clipboard is busy.
                        System.Windows.Forms.Clipboard.SetDataObject(result.ClipboardData, true, 2 /* retry n times until success*/, 200);
                    }
                    else
                    {
                        _sharingState.OutputFinishedText = Resources.SharedText;
                    }
                    _sharingState.OutputFinished = true;
                    // Keeps the finished text visible; FinishOutputProgress sees the running timer
                    // and leaves the reset to its tick.
                    StartOutputFinishedTimer();

                    // ReSharper disable once InconsistentNaming
                    string titleText;
                    IntPtr previewImageHandle = IntPtr.Zero;
                    if (result.OutputLocations != null)
                    {
                        // Locations are matched to documents by index, so OutputLocations[i]
                        // belongs to docInfoList[i], and only non-empty locations are recorded in
                        // share history.
                        for (var i = 0; i < docInfoList.Count; i++)
                        {
                            var destinationPath = result.OutputLocations[i];
                            if (!string.IsNullOrEmpty(destinationPath))
                            {
                                var docInfo = docInfoList[i];
                                _shareHistory.AddShareEvent(docInfo.OriginalFileName, outputName, destinationPath, docInfo.ThumbnailHandle);
                            }
                        }
                    }

                    // Only a single document supplies a preview thumbnail and the singular title;
                    // with several documents the toaster gets IntPtr.Zero and the plural title.
                    // The toaster's location is the first output location, or null when there is
                    // none.
                    if (docInfoList.Count == 1)
                    {
                        previewImageHandle = docInfoList[0].ThumbnailHandle;
                        titleText = string.Format(Resources.FileShareToToasterTitle, outputName);
                    }
                    else
                    {
                        titleText = string.Format(Resources.FilesShareToToasterTitle, outputName);
                    }
                    _toaster.ShowToaster(titleText, result.Message, result.OutputLocations?.FirstOrDefault(), result.OpenOutputDestinationAction, previewImageHandle);
                    break;
                case OutputResult.Failure:
                // Retry is handled the same way as Failure: it is tracked, and a message box
                // appears only when the plug-in supplied a message.
                case OutputResult.Retry:
                    TrackShareFailed(outputName, result.Message);
                    if (!string.IsNullOrEmpty(result.Message))
                    {
                        _messageBoxFactory.ShowContextualMessageBox(ContextualMessageBoxType.PluginOutputError, result.Message);
                    }
                    break;
                // A cancel shows the canceled text and marks the state as canceled; it is tracked
                // as its own event, not as a failure.
                case OutputResult.Canceled:
                    _tracking.TrackEventUnderGroupText(TrackerGroup.Share, TrackerEvent.ShareCancelled, outputName);
                    _sharingState.OutputFinishedText = Resources.ShareCanceledText;
                    _sharingState.OutputFinished = true;
                    _sharingState.OutputCanceled = true;
                    StartOutputFinishedTimer();
                    break;
            }
        }


        private void StartOutputFinishedTimer()
        {
            // With the delay off, no timer starts, so FinishOutputProgress resets the state at
            // once.
            if (!DelayResettingShareStateOnOutputFinish)
            {
                return;
            }

            // An earlier timer is stopped and unhooked first, so only one tick handler can fire.
            if (_outputFinishedTimer != null)
            {
                _outputFinishedTimer.Stop();
                _outputFinishedTimer.Tick -= OnOutputFinishedTimerTick;
            }

            // DispatcherTimer ticks on the dispatcher of the thread that creates it, and
            // DisplayOutputResult has already moved onto the UI thread.
            _outputFinishedTimer = new DispatcherTimer
            {
                Interval = TimeSpan.FromSeconds(3.0)
            };
            _outputFinishedTimer.Tick += OnOutputFinishedTimerTick;
            _outputFinishedTimer.Start();
        }

        private void OnOutputFinishedTimerTick(object sender, EventArgs e)
        {
            // One-shot: after resetting the shared state it stops and drops the timer, so it does
            // not fire again and FinishOutputProgress no longer treats it as active.
            _sharingState.Reset();

            if (_outputFinishedTimer != null)
            {
                _outputFinishedTimer.Stop();
                _outputFinishedTimer.Tick -= OnOutputFinishedTimerTick;
                _outputFinishedTimer = null;
            }
        }

        // Ensures the given file will be deleted at the end of the Outputter operation
        public void ForceCleanupAfterOutput()
        {
            lock (_forceFileCleanupLock)
            {
                _forceFileCleanup = true;
            }
        }

        public void CancelOutput()
        {
            // Ignored unless the current output is both cancellable and in progress; the token
            // source may already be disposed and null, hence the null check.
            if (!_sharingState.CanCancelOutput || !_sharingState.OutputInProgress)
            {
                return;
            }

            _cancelTokenForOutput?.Cancel();
        }

        private void StartOutputProgress(bool bIsContinuous, bool bCanCancel)
        {
            // A fresh source for each share; FinishOutputProgress disposes it and sets the field
            // to null.
            _cancelTokenForOutput = new CancellationTokenSource();

            // Outputs that cannot report progress get an indeterminate bar; a determinate bar
            // starts at 0.
            _sharingState.ProgressIsIndeterminate = !bIsContinuous;
            _sharingState.CanCancelOutput = bCanCancel;
            _sharingState.OutputProgress = 0;
            _sharingState.OutputInProgress = true;
            _sharingState.SharingButtonText = Resources.UploadingText;
            
            if (_taskbarManager.GetIsPlatformSupported())
            {
                _taskbarManager.SetProgressState(bIsContinuous ? TaskbarProgressBarState.Normal : TaskbarProgressBarState.Indeterminate);
            }

            // Asks WPF to re-query CanExecute, so commands bound to the sharing state update.
            CommandManager.InvalidateRequerySuggested();
        }

        public void ReportOutputProgress(int progress, int fileIdx)
        {
            if (!_sharingState.OutputInProgress)
            {
                return;
            }

            int numFiles = _sharingState.FilesBeingUploaded;
            // Clamping keeps an out-of-range index between 0 and numFiles - 1. Example: with 3
            // files, fileIdx 1 and progress 50, (1 + 0.5) / 3 * 100 gives 50 percent overall, and
            // the button text is given 2 and 3.
            fileIdx = fileIdx.Clamp(0, numFiles - 1);
            int totalProgress = (int)Math.Round((fileIdx + (progress / 100d)) / numFiles * 100d);

            _sharingState.OutputProgress = totalProgress;
            if (numFiles > 1)
            {
                _sharingState.SharingButtonText = string.Format(Resources.UploadingMultipleText, fileIdx + 1, _sharingState.FilesBeingUploaded);
            }

            if (_taskbarManager.GetIsPlatformSupported())
            {
                // The same overall percentage as OutputProgress, out of 100.
                _taskbarManager.SetProgressValue(totalProgress, 100);
            }
        }

        private void FinishOutputProgress(List<DocumentInfo> docInfoList)
        {
            // A null list and null entries are skipped; each non-zero thumbnail handle is freed
            // with the GDI DeleteObject call and cannot be used afterwards.
            foreach (var docInfo in (docInfoList ?? new List<DocumentInfo>()).Where(docInfo => docInfo != null && docInfo.ThumbnailHandle != IntPtr.Zero))
            {
                GDI32.DeleteObject(docInfo.ThumbnailHandle);
            }

            if (_cancelTokenForOutput != null)
            {
                _cancelTokenForOutput.Dispose();
                _cancelTokenForOutput = null;
            }

            // While the finished timer is running, the reset is left to its tick so the finished
            // message stays up; with no timer, or a stopped one, the reset happens now.
            if (!(_outputFinishedTimer?.IsEnabled ?? false))
            {
                _sharingState.Reset();
            }

            if (_taskbarManager.GetIsPlatformSupported())
            {
                _taskbarManager.SetProgressState(TaskbarProgressBarState.NoProgress);
            }
        }

        private bool ShowTermsOfServiceDialog()
        {
            // The flag is written before the dialog opens, so the dialog appears at most once:
            // later calls return true even if the first one was declined.
            if (_registry.GetValue(BoolItem.ScreencastTermsOfServiceShown))
            {
                return true;
            }

            _registry.SetValue(BoolItem.ScreencastTermsOfServiceShown, true);
            var tos = new ScreencastTermsOfServiceDialog(_redirect);
            // Makes the parent window the owner of the WPF dialog; a dialog that closes with a
            // null result counts as declined.
            new WindowInteropHelper(tos) { Owner = _parentWindow.Handle };
            return tos.ShowDialog() ?? false;
        }

        private void TrackShareFailed(string outputName, string errorMessage)
        {
            // The tracked text is the output name and the error message joined by " - ".
            var text = outputName + " - " + errorMessage;
            _tracking.TrackEventUnderGroupText(TrackerGroup.Share, TrackerEvent.ShareFailed, text);
        }

        /// <summary>
        /// Defaults to true; when it is false, finished and canceled states are reset as soon as
        /// the share ends.
        /// </summary>
        public bool DelayResettingShareStateOnOutputFinish { get; set; } = true;

        private CancellationTokenSource _cancelTokenForOutput;
        /// <summary>
        /// Set by the plug-in through ForceCleanupAfterOutput while an output runs, and used up by
        /// the cleanup loop in OutputAsyncImpl; read and written only under _forceFileCleanupLock.
        /// </summary>
        private bool _forceFileCleanup;
        private readonly object _forceFileCleanupLock = new object();
        /// <summary>
        /// Non-null only while a finished message is being held on screen; FinishOutputProgress
        /// checks whether it is enabled to decide whether to reset now.
        /// </summary>
        private DispatcherTimer _outputFinishedTimer;

        private readonly IOutputController _controller;
        private readonly IThreadSafeFeatureProvider _featureProvider;
        private readonly SharingStateViewModel _sharingState;
        private readonly IShareHistory _shareHistory;
        private readonly IToaster _toaster;
        private readonly IMessageBoxFactory _messageBoxFactory;
        private readonly IFileAccessor _fileAccessor;
        private readonly ITaskbarManager _taskbarManager;
        private readonly IPowerOptions _powerOptions;
        private readonly IFeatureSwitch _featureSwitch;
        private readonly IParentWindowWrapper _parentWindow;
        private readonly IRedirect _redirect;
        private readonly IRegistryConfig _registry;
        private readonly Trackerbird.ITrackerbirdController _tracking;

        public Outputter(IOutputController controller, SharingStateViewModel sharingState, IShareHistory shareHistory, IToaster toaster, IMessageBoxFactory messageBoxFactory, 
                         IFileAccessor fileAccessor, ITaskbarManager taskbarManager, IPowerOptions powerOptions, IFeatureSwitch featureSwitch, IParentWindowWrapper parentWindow, 
                         IRedirect redirect, IRegistryConfig registry, ITrackerbirdController tracking, IThreadSafeFeatureProvider featureProvider)
        {
            _featureProvider = featureProvider;
            _controller = controller;
            _sharingState = sharingState;
            _shareHistory = shareHistory;
            _toaster = toaster;
            _messageBoxFactory = messageBoxFactory;
            _fileAccessor = fileAccessor;
            _taskbarManager = taskbarManager;
            _powerOptions = powerOptions;
            _featureSwitch = featureSwitch;
            _parentWindow = parentWindow;
            _redirect = redirect;
            _registry = registry;
            _tracking = tracking;
        }
    }
}
