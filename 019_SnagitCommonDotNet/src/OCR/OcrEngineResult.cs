/*
 * Ocr status codes: Success and SuccessTable first, then four non-success outcomes.
 */
namespace SnagitCommonDotNet.OCR
{
    public enum OcrEngineResult
    {
        Success,
        SuccessTable,
        OutOfMemory,
        DiskFull,
        Canceled,
        UnknownError
    }
}
