/*
 * Runs OCR on a GDI bitmap handle and returns the recognized text as RTF together with a result
 * code. Ocr saves the bitmap as a temporary PNG at the given resolution and loads the engine
 * through EngineLoader for this one call. It then processes the image and exports RTF into a
 * TorlatixRtfMemoryWriter. While the engine runs, ProgressHandler merges the engine's per-pass
 * progress into one percentage on the BackgroundWorker and passes cancellation back. Failures are
 * mapped to OcrEngineResult values, and the temporary file is deleted on every exit path.
 */
using FREngine;
using SnagitCommonDotNet.OCR;
using SnagitCommonDotNet.Utilities.Wrappers;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace SnagitCommonDotNet.TORLATIX
{
    public class TorlatixFreOcr : IOcrEngine
    {
        const int ERR_FREN_OPERATION_CANCELED = -2147467260;
        /// <summary>
        /// The engine's progress restarts at 0 for each pass, and this count of passes is what the
        /// combined 0 to 100 scale is divided by.
        /// </summary>
        const int _freExpectedPasses = 3;

        int _prevProgressPercentage = 0;
        int _freEnginePass = 0;

        BackgroundWorker _backgroundWorker;

        readonly IFileAccessor _fileAccessor;


        public TorlatixFreOcr(IFileAccessor fileAccessor)
        {
            _fileAccessor = fileAccessor;
        }

        /// <summary>
        /// Recognizes the bitmap with the engine and exports the text as RTF. The bitmap goes to the
        /// engine as a PNG file with its resolution, which the temporary file keeps only for the
        /// call.
        /// </summary>
        public OcrEngineResult Ocr(nint hbitmap, int horizRes, int vertRes, bool detectColors, out string rtf, BackgroundWorker backgroundWorker)
        {
            rtf = string.Empty;
            // The worker and pass counters are instance state shared with ProgressHandler, so they
            // are reset at the start of each call and the worker is cleared in the finally block.
            _backgroundWorker = backgroundWorker;
            _prevProgressPercentage = 0;
            _freEnginePass = 0;
            string imagePath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".png");
            try
            {
                using (Bitmap bitmap = Image.FromHbitmap(hbitmap))
                {
                    // The resolution is stored in the PNG so the engine receives the caller's DPI
                    // along with the pixels.
                    bitmap.SetResolution(horizRes, vertRes);
                    bitmap.Save(imagePath, ImageFormat.Png);
                }

                // The engine is created and disposed within each call. The inner finally closes
                // the document before disposal deinitializes the engine.
                using (var loader = new EngineLoader())
                {
                    FRDocument document = loader.Engine.CreateFRDocument();
                    try
                    {
                        // The handler is attached before Process so that progress and cancellation
                        // cover recognition, and it is detached in the finally block even when
                        // processing throws.
                        document.OnProgress += ProgressHandler;
                        document.AddImageFile(imagePath, null, null);
                        document.Process(null);

                        RTFExportParams exportParams = loader.Engine.CreateRTFExportParams();
                        // Pictures are left out of the export so the RTF carries only the
                        // recognized text and formatting.
                        exportParams.PutWritePictures(false);
                        var writer = new TorlatixRtfMemoryWriter();
                        document.ExportToMemory(writer, FileExportFormatEnum.FEF_RTF, exportParams);
                        rtf = writer.GetRtf();
                    }
                    finally
                    {
                        document.OnProgress -= ProgressHandler;
                        document.Close();
                    }
                }

                return OcrEngineResult.Success;
            }
            catch (COMException e) when (e.ErrorCode == ERR_FREN_OPERATION_CANCELED)
            {
                return OcrEngineResult.Canceled;
            }
            catch (OutOfMemoryException)
            {
                return OcrEngineResult.OutOfMemory;
            }
            // ERROR_DISK_FULL and ERROR_HANDLE_DISK_FULL.
            catch (IOException e) when ((e.HResult & 0xFFFF) == 0x70 || (e.HResult & 0xFFFF) == 0x27)
            {
                return OcrEngineResult.DiskFull;
            }
            catch (Exception)
            {
                return OcrEngineResult.UnknownError;
            }
            finally
            {
                _backgroundWorker = null;
                _fileAccessor.DeleteIfExists(imagePath);
            }
        }

        void ProgressHandler(FRDocument sender, int percentage, ref bool cancel)
        {
            // A drop back to 0 after non-zero progress marks the start of a new pass.
            if (percentage == 0 && _prevProgressPercentage != 0)
            {
                _prevProgressPercentage = 0;
                _freEnginePass++;
            }

            _prevProgressPercentage = percentage;

            // Pass index and percentage combine into one figure. For example, pass 1 at 50% gives
            // (100 × 1 + 50) / 3 = 50, and the last pass at 100% gives (100 × 2 + 100) / 3 = 100.
            int allPercentage = (int)((100 * _freEnginePass + percentage) / _freExpectedPasses);
            _backgroundWorker?.ReportProgress(allPercentage);

            // Setting cancel asks the engine to stop processing. Ocr maps the engine's canceled
            // error code to OcrEngineResult.Canceled.
            if (_backgroundWorker != null && _backgroundWorker.CancellationPending)
            {
                cancel = true;
            }
        }
    }
}
