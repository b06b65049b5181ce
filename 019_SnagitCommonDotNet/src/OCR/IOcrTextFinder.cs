/*
 * Finds text blocks in a bitmap handle and returns OcrTextMetadata for each block; granularity
 * defaults to Paragraph.
 */
using System;
using System.Collections.Generic;

namespace SnagitCommonDotNet.OCR
{
    public interface IOcrTextFinder
    {
        IList<OcrTextMetadata> FindTextBlocksInImage(
            IntPtr hbitmap,
            int horizRes,
            int vertRes,
            bool detectColors,
            OcrGranularity granularity = OcrGranularity.Paragraph);
    }
}
