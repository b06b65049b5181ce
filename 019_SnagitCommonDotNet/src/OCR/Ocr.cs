/*
 * Runs text recognition on the active document or its selection on a background worker, then shows
 * the result on the UI thread. DoOcr waits for any earlier run to stop, renders the image to a
 * native bitmap handle, logs a usage event, splits the packed resolution and starts the worker. It
 * then closes any open result dialog and shows a progress bar whose cancel action cancels the
 * worker. The worker asks the factory for an engine, runs it and frees the bitmap. The completion
 * handler then copies the RTF to the clipboard, opens a result window or shows an error box.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using SnagitCommonDotNet.Progress;
using SnagitCommonDotNet.RenderedImage;
using SnagitCommonDotNet.Trackerbird;
using SnagitCommonDotNet.Utilities;
using SnagitCommonDotNet.Utilities.MessageBoxes;

namespace SnagitCommonDotNet.OCR
{
    /// <summary>
    /// One instance reuses a single BackgroundWorker for every run; Dispose unhooks its handlers
    /// and sets it to null, and DoOcr needs it to be present.
    /// </summary>
    public class Ocr : IOcr, IDisposable
    {
        #region Fields and Constructor
        /// <summary>
        /// Boxed into RunWorkerAsync and unboxed from e.Argument in BackgroundWorkerDoWork, so the
        /// worker reads only these copies and no shared fields.
        /// </summary>
        private struct BackgroundWorkerDoWorkArgs
        {
            /// <summary>
            /// Once RunWorkerAsync starts, the worker owns this handle and deletes it in its
            /// finally block, whether the engine succeeds, fails or is cancelled.
            /// </summary>
            public IntPtr hbitmap;
            public int horizRes;
            public int vertRes;
            public bool previewInEditor;
            public bool detectColors;
            public bool copyToClipboard;
        }

        /// <summary>
        /// Passed back through e.Result; BackgroundWorkerDoWork starts it as UnknownError with
        /// empty RTF, so a run that skips the engine reads as a failure.
        /// </summary>
        private struct BackgroundWorkerRunWorkerCompletedArgs
        {
            public OcrEngineResult ocrEngineResult;
            public string rtf;
            public bool previewInEditor;
            public bool copyToClipboard;
        }

        private readonly IParentWindowWrapper _parentWindowWrapper;
        private readonly IOcrFactory _ocrFactory;
        private readonly ITrackerbirdController _trackerbird;
        private readonly IMessageBoxFactory _messageBoxFactory;
        private readonly IProgressBar _progressBar;
        private readonly IImageHelper _imageHelper;
        /// <summary>
        /// Set on each DoOcr call and read later by the completion handler, so the result window
        /// gets the flag of the latest run.
        /// </summary>
        private bool _isCaptureOcr;

        private BackgroundWorker _backgroundWorker = new BackgroundWorker();
        /// <summary>
        /// int.MinValue makes sure the first percent of a run always differs and gets shown; DoOcr
        /// resets it before each run.
        /// </summary>
        private int _lastProgressPercent = int.MinValue;

        public Ocr(IParentWindowWrapper parentWindowWrapper, IProgressBar progressBar, IOcrFactory ocrFactory, IImageHelper imageHelper, ITrackerbirdController trackerbird, IMessageBoxFactory messageBoxFactory)
        {
            _parentWindowWrapper = parentWindowWrapper;
            _progressBar = progressBar;
            _ocrFactory = ocrFactory;
            _imageHelper = imageHelper;
            _trackerbird = trackerbird;
            _messageBoxFactory = messageBoxFactory;

            // Wired once for the life of the instance; Dispose removes these same three handlers.
            _backgroundWorker.DoWork += BackgroundWorkerDoWork;
            _backgroundWorker.ProgressChanged += BackgroundWorkerProgressChanged;
            _backgroundWorker.RunWorkerCompleted += BackgroundWorkerRunWorkerCompleted;
        }
        #endregion

        #region Public methods
        public async Task DoOcr(bool previewInEditor, bool detectColors, bool copyToClipboard, bool isCaptureOcr)
        {
            _isCaptureOcr = isCaptureOcr;
            // Must finish first, because BackgroundWorker throws if RunWorkerAsync is called while
            // it is still busy.
            await CancelExistingBackgroundWorker();

            _lastProgressPercent = int.MinValue;
            var hbitmap = _imageHelper.GetActiveDocOrSelectionAsBitmap();
            // A zero handle means the render failed; no worker starts and no progress bar appears.
            if (hbitmap.ToInt64() == 0)
            {
                _messageBoxFactory.ShowMessageBox(MessageBoxType.OcrFailedToPrepareDocument, false);
                return;
            }
            
            // Usage is logged only on the editor path: any non-capture run, or a capture run that
            // asks for an editor preview.
            if (!isCaptureOcr || previewInEditor)
            {
                if (_imageHelper.DocumentHasSelection())
                    _trackerbird.TrackEventUnderGroup(TrackerGroup.GrabText, TrackerEvent.EditorOcrSelection);
                else
                    _trackerbird.TrackEventUnderGroup(TrackerGroup.GrabText, TrackerEvent.EditorOcrWholeImage);
            }

            // Horizontal resolution sits in the upper 16 bits and vertical in the lower 16; e.g.
            // 0x00600060 splits into 96 and 96.
            int compositeRes = _imageHelper.GetActiveDocHorizVertResolution();

            //  Do OCR on a worker thread because it takes a while
            BackgroundWorkerDoWorkArgs doWorkArgs = new BackgroundWorkerDoWorkArgs
            {
                hbitmap = hbitmap,
                horizRes = HorizResFromCompositeRes(compositeRes),
                vertRes = VertResFromCompositeRes(compositeRes),
                previewInEditor = previewInEditor,
                detectColors = detectColors,
                copyToClipboard = copyToClipboard
            };

            // Both must be on before starting, since the engine gets the worker and may report
            // progress or check CancellationPending through it.
            _backgroundWorker.WorkerReportsProgress = true;
            _backgroundWorker.WorkerSupportsCancellation = true;
            _backgroundWorker.RunWorkerAsync(doWorkArgs);

            // close any previous ocr window that may be open
            var currentWindow = Application.Current.Windows.OfType<OcrResultDialog>().FirstOrDefault();
            currentWindow?.Close();

            // Cancelling from the progress bar only requests cancellation; the worker stops when
            // the engine notices, and the completion handler then sees Cancelled.
            _progressBar.Show(new ProgressBarController(_backgroundWorker.CancelAsync),
                              SnagitCommonDotNetRes.Resources.OcrProgressText, true, "",
                              cancelButton: false);
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Returns at once if idle; otherwise it requests cancellation and waits in 100 ms steps,
        /// and awaiting yields the UI thread so the old run's completion can be dispatched.
        /// </summary>
        private async Task CancelExistingBackgroundWorker()
        {
            while (_backgroundWorker.IsBusy)
            {
                _backgroundWorker.CancelAsync();
                while (_backgroundWorker.CancellationPending)
                    await Task.Delay(100);

                await Task.Delay(100);
            }
        }

        /// <summary>
        /// Do the OCR operation on a separate thread
        /// </summary>
        private void BackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            // These defaults make a zero handle, or an engine call that never happens, come back
            // as UnknownError with no preview and no copy.
            var runWorkerCompletedArgs = new BackgroundWorkerRunWorkerCompletedArgs
            {
                ocrEngineResult = OcrEngineResult.UnknownError,
                rtf = string.Empty,
                previewInEditor = false,
                copyToClipboard = false,
            };

            // Read before the try so the finally block can free it even when the engine throws.
            IntPtr hbitmap = ((BackgroundWorkerDoWorkArgs)e.Argument).hbitmap;
            try
            {
                // hbitmap will == 0 if the WIC render engine failed to render it.
                if (hbitmap.ToInt64() != 0)
                {
                    int horizRes = ((BackgroundWorkerDoWorkArgs)e.Argument).horizRes;
                    int vertRes = ((BackgroundWorkerDoWorkArgs)e.Argument).vertRes;
                    bool detectColors = ((BackgroundWorkerDoWorkArgs)e.Argument).detectColors;
                    var ocrEngine = _ocrFactory.GetOcrEngine();
                    // The engine gets the worker for progress and cancellation, and writes the RTF
                    // straight into the result struct through the out parameter.
                    runWorkerCompletedArgs.ocrEngineResult = ocrEngine.Ocr(hbitmap, horizRes, vertRes, detectColors, out runWorkerCompletedArgs.rtf, _backgroundWorker);
                    runWorkerCompletedArgs.previewInEditor = ((BackgroundWorkerDoWorkArgs)e.Argument).previewInEditor;
                    runWorkerCompletedArgs.copyToClipboard = ((BackgroundWorkerDoWorkArgs)e.Argument).copyToClipboard;
                }
            }
            catch (Exception ex)
            {
                // The wrapped exception reaches RunWorkerCompleted as e.Error, and that handler
                // maps it to UnknownError.
                throw new OcrException("Internal OCR exception", ex);
            }
            finally
            {
                _imageHelper.DeleteBitmap(hbitmap);
                // Copying the pending flag into e.Cancel lets the completion handler tell a user
                // cancel apart from a normal result.
                e.Cancel = _backgroundWorker.CancellationPending;
                e.Result = runWorkerCompletedArgs;
            }
        }
        
        private void BackgroundWorkerProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            UpdateProgressBarPercent(e.ProgressPercentage);
        }

        /// <summary>
        /// Update UI and show results to user
        /// </summary>
        private void BackgroundWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // must execute in application's main thread
            Application.Current.Dispatcher.Invoke(() =>
            {
                OcrEngineResult ocrResult;
                // Error and Cancelled are checked before e.Result, because reading Result throws
                // when either is set.
                if (e.Error != null)
                {
                    ocrResult = OcrEngineResult.UnknownError;
                }
                else if (e.Cancelled)
                {
                    ocrResult = OcrEngineResult.Canceled;
                }
                else
                {
                    ocrResult = ((BackgroundWorkerRunWorkerCompletedArgs)e.Result).ocrEngineResult;
                }
                
                // Pushing 100 finishes the bar whatever the outcome; UpdateProgressBarPercent
                // skips it if the user already cancelled.
                UpdateProgressBarPercent(100);

                switch (ocrResult)
                {
                    // Show preview and \ or copy to clipboard
                    case OcrEngineResult.Success:
                    case OcrEngineResult.SuccessTable:
                        string rtf = ((BackgroundWorkerRunWorkerCompletedArgs) e.Result).rtf;
                        // The RTF is loaded into a WinForms RichTextBox to test for any text. An
                        // empty result shows the failed-to-grab message, and the box is also the
                        // source for the clipboard copy.
                        using (var textBox = new System.Windows.Forms.RichTextBox { Rtf = rtf })
                        if (textBox.TextLength > 0)
                        {
                            bool copyToClipboard = ((BackgroundWorkerRunWorkerCompletedArgs) e.Result).copyToClipboard;
                            bool previewInEditor = ((BackgroundWorkerRunWorkerCompletedArgs) e.Result).previewInEditor;
                            bool isTable = ocrResult == OcrEngineResult.SuccessTable;
                            if (copyToClipboard)
                            {
                                // textBox.Rtf is plain text format (not rich features).
                                // TSC99167 - Changing to set SelectionRtf will lose plain text format when set to rich text features in Snagit Settings.
                                textBox.SelectAll();
                                textBox.Copy();
                            }

                            // A run with both preview and copy off still opens the window, so
                            // recognized text is never silently thrown away.
                            if (previewInEditor || !copyToClipboard)
                            {
                                OcrResult ocrResultWindow = new OcrResult(rtf, isTable, _isCaptureOcr);
                                ocrResultWindow.ShowOcrResult(_parentWindowWrapper.Handle);
                            }
                        }
                        else
                            _messageBoxFactory.ShowMessageBox(MessageBoxType.OcrFailedToGrabText, false);
                        break;
                    // Error
                    case OcrEngineResult.OutOfMemory:
                        _messageBoxFactory.ShowMessageBox(MessageBoxType.OcrOutOfMemory, false);
                        break;
                    case OcrEngineResult.DiskFull:
                        _messageBoxFactory.ShowMessageBox(MessageBoxType.OcrOutOfDiskSpace, false);
                        break;
                    // User canceled the operation
                    case OcrEngineResult.Canceled:
                        break;
                    default:
                        _messageBoxFactory.ShowMessageBox(MessageBoxType.OcrUnknownError, false);
                        break;
                }
            });

        }

        /// <summary>
        /// Runs on the UI thread and drops repeated percents and any update after the user
        /// cancelled; the third argument becomes true once the percent reaches 100.
        /// </summary>
        private void UpdateProgressBarPercent(int percent)
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                if (!_progressBar.IsProgressCanceled() && percent != _lastProgressPercent)
                {
                    _progressBar.UpdateProgressPercent(percent, true, percent >= 100);
                    _lastProgressPercent = percent;
                }
            });
        }
        #endregion

        #region Dispose methods
        //Implement IDisposable.
        public void Dispose()
        {
            _backgroundWorker.DoWork -= BackgroundWorkerDoWork;
            _backgroundWorker.ProgressChanged -= BackgroundWorkerProgressChanged;
            _backgroundWorker.RunWorkerCompleted -= BackgroundWorkerRunWorkerCompleted;

            _backgroundWorker.Dispose();
            _backgroundWorker = null;
        }
        #endregion

        #region helpers
        /// <summary>
        /// Adapts the worker's CancelAsync to the progress bar's cancel callback interface.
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

        /// <summary>
        /// Shifting right by 16 keeps the upper half; for 0x00600060 it gives 0x60, that is 96.
        /// </summary>
        private static int HorizResFromCompositeRes(int i)
        {
            return i >> 16;
        }

        /// <summary>
        /// Masking with 0xFFFF keeps the lower 16 bits, the vertical resolution.
        /// </summary>
        private static int VertResFromCompositeRes(int i)
        {
            return i & 0xFFFF;
        }
        #endregion
    }
}
