/*
 * Hands out an IOcrEngine through GetOcrEngine, which takes no arguments.
 */
namespace SnagitCommonDotNet.OCR
{
    public interface IOcrFactory
    {
        IOcrEngine GetOcrEngine();
    }
}
