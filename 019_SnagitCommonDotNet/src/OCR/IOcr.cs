/*
 * Declares an IDisposable OCR runner whose async DoOcr takes four option flags.
 */
using System;
using System.Threading.Tasks;


namespace SnagitCommonDotNet.OCR
{
    public interface IOcr : IDisposable
    {
        Task DoOcr(bool previewInEditor, bool detectColors, bool copyToClipboard, bool isCaptureOcr);
    }
}
