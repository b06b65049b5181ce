/*
 * Runs OCR on a bitmap handle, returning an OcrEngineResult status and the recognized text through
 * out rtf.
 */
using System.ComponentModel;

namespace SnagitCommonDotNet.OCR
{
    public interface IOcrEngine
    {
        OcrEngineResult Ocr(nint hbitmap, int horizRes, int vertRes,
                            bool detectColors, out string rtf,
                            BackgroundWorker backgroundWorker);
    }
}
