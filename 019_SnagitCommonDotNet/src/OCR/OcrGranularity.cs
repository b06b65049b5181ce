/*
 * Sets the text-block size for IOcrTextFinder; Paragraph, with value 0, is its default.
 */
namespace SnagitCommonDotNet.OCR
{
    public enum OcrGranularity
    {
        Paragraph,
        Word
    }
}
