/*
 * Declares ShowOcrResult, which takes a native-sized integer handle as an nint.
 */
namespace SnagitCommonDotNet.OCR
{
    public interface IOcrResult
    {
        void ShowOcrResult(nint intPtr);
    }
}
