/*
 * Wraps recognized RTF with its table and capture flags in a view model and shows it as a dialog
 * owned by a native window handle; any exception thrown while showing is swallowed.
 */
using System;

namespace SnagitCommonDotNet.OCR
{
    internal class OcrResult : IOcrResult
    {
        public OcrResult(string rtf, bool isTable, bool isCaptureOcr)
        {
            ViewModel = new OcrResultVm
            {
                OcrResultRtf = rtf,
                IsTable = isTable,
                IsCaptureOcr = isCaptureOcr
            };
        }

        private OcrResultVm ViewModel { get; set; }

        public void ShowOcrResult(IntPtr parentHandle)
        {
            try
            {
                ViewModel?.ShowDialog(parentHandle);
            }
            catch (Exception)
            {
            }
        }
    }
}
