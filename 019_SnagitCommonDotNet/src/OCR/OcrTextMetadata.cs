/*
 * Plain data holder for one piece of recognised text, with its appearance, its bounding rectangle
 * and its paragraph and block position; it has no behaviour of its own.
 */
using System.Drawing;
using System.Windows;


namespace SnagitCommonDotNet.OCR
{
    public class OcrTextMetadata
    {
        public string Text { get; set; }
        public double Size { get; set; }
        public Color Color { get; set; }
        public Color Background { get; set; }
        public Rect Rect { get; set; }
        public int ParagraphNumber { get; set; }
        public int BlockNumber { get; set; }
    }
}
