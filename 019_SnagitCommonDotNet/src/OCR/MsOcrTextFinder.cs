/*
 * Finds text in a bitmap handle with the Windows OCR engine and returns one metadata entry per
 * line or per word, with position, estimated font size, and foreground and background colours.
 * Small images are enlarged four times before recognition. The OCR rectangles are then scaled
 * back, so positions and colour sampling use the original bitmap. Colours come from the injected
 * computer-vision service when it returns two, otherwise from ColorUtils, or are fixed to black on
 * white when detection is off. The image is converted to a Bgra8 SoftwareBitmap by copying its
 * locked pixel bytes.
 */
using SnagitCommonDotNet.ComputerVision;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows;
using System.Runtime.InteropServices.WindowsRuntime;
using BitmapAlphaMode = Windows.Graphics.Imaging.BitmapAlphaMode;
using BitmapPixelFormat = Windows.Graphics.Imaging.BitmapPixelFormat;
using BitmapDecoder = Windows.Graphics.Imaging.BitmapDecoder;
using IRandomAccessStream = Windows.Storage.Streams.IRandomAccessStream;
using OcrEngine = Windows.Media.Ocr.OcrEngine;
using OcrResult = Windows.Media.Ocr.OcrResult;
using RandomAccessStream = Windows.Storage.Streams.RandomAccessStream;
using SoftwareBitmap = Windows.Graphics.Imaging.SoftwareBitmap;
using ObsaDex.Win32;

namespace SnagitCommonDotNet.OCR
{
    public class MsOcrTextFinder : IOcrTextFinder
    {
        /// <summary>
        /// An image is enlarged only when one side is below MinOcrDimension and both sides are
        /// below MaxOcrDimension.
        /// </summary>
        private const int MinOcrDimension = 250;
        private const int MaxOcrDimension = 1000;
        /// <summary>
        /// Used both to enlarge the image and to divide OCR rectangles back down; the two uses must
        /// match.
        /// </summary>
        private const int upscaleFactor = 4;

        /// <summary>
        /// May be null; GetTwoMostProminentColors then uses the .NET fallback only.
        /// </summary>
        private IComputerVision _cvController;

        public MsOcrTextFinder(IComputerVision cvController)
        {
            _cvController = cvController;
        }

        /// <summary>
        /// Maps a rectangle from upscaled coordinates back to the original image: (40, 80, 200, 48)
        /// becomes (10, 20, 50, 12).
        /// </summary>
        private Rect CorrectForUpscale(Rect rect)
        {
            rect.X /= upscaleFactor;
            rect.Y /= upscaleFactor;
            rect.Width /= upscaleFactor;
            rect.Height /= upscaleFactor;

            return rect;
        }

        /// <summary>
        /// Block numbers run across the whole image. With Paragraph granularity, each OCR line
        /// becomes one block and one paragraph. With Word granularity, each word is a block and all
        /// words of a line share that line's paragraph number. An empty list is returned when OCR
        /// finds nothing.
        /// </summary>
        public IList<OcrTextMetadata> FindTextBlocksInImage(
            IntPtr hbitmap,
            int horizRes,
            int vertRes,
            bool detectColors,
            OcrGranularity granularity = OcrGranularity.Paragraph)
        {
            // The GDI+ copy of the handle is disposed here; the caller keeps ownership of the
            // hbitmap itself.
            using (var loadedBitmap = Image.FromHbitmap(hbitmap))
            {
                var workingBitmap = loadedBitmap;
                bool isUpscaled = false;

                // For example, 200x800 is enlarged to 800x3200, while 200x1200 and 300x300 are
                // recognized at their original size.
                if (loadedBitmap.Width < MinOcrDimension || loadedBitmap.Height < MinOcrDimension)
                {
                    if (loadedBitmap.Width < MaxOcrDimension && loadedBitmap.Height < MaxOcrDimension)
                    {
                        isUpscaled = true;

                        int upscaledWidth = loadedBitmap.Width * upscaleFactor;
                        int upscaledHeight = loadedBitmap.Height * upscaleFactor;

                        workingBitmap = Resize(
                            loadedBitmap,
                            upscaledWidth,
                            upscaledHeight,
                            horizRes,
                            vertRes,
                            System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear
                        );
                    }
                }

                try
                {
                    // When no engine exists or the text is blank, GetOcrResult returns null, which
                    // leads to the empty list below.
                    var ocrResult = MsOcr.GetOcrResult(ConvertToSoftwareBitmap(workingBitmap));

                    var paragraphMetadata = new List<OcrTextMetadata>();

                    if (ocrResult == null ||
                        ocrResult.Lines.Count == 0)
                    {
                        return paragraphMetadata;
                    }

                    // Both counters keep counting across all lines, so numbers stay unique within
                    // the image.
                    int paragraphNumber = 0;
                    int blockNumber = 0;
                    foreach (var line in ocrResult.Lines)
                    {
                        if (granularity == OcrGranularity.Word)
                        {
                            foreach (var word in line.Words)
                            {
                                Rect rect = new Rect(
                                    word.BoundingRect.X,
                                    word.BoundingRect.Y,
                                    word.BoundingRect.Width,
                                    word.BoundingRect.Height
                                );

                                if (isUpscaled)
                                {
                                    rect = CorrectForUpscale(rect);
                                }

                                // Colours are sampled from the original bitmap, which is why the
                                // rectangle has already been scaled back.
                                var (backColor, foreColor) = detectColors
                                    ? GetTwoMostProminentColors(loadedBitmap, rect)
                                    : defaultColors;

                                OcrTextMetadata metadata = new OcrTextMetadata
                                {
                                    Text = word.Text,
                                    Size = EstimateFontSize(word.Text, rect.Height),
                                    Color = foreColor,
                                    Background = backColor,
                                    Rect = rect,
                                    ParagraphNumber = paragraphNumber,
                                    BlockNumber = blockNumber++
                                };

                                paragraphMetadata.Add(metadata);
                            }

                            // Incremented once per line, after all of its words.
                            paragraphNumber++;
                        }

                        if (granularity == OcrGranularity.Paragraph)
                        {
                            // The line rectangle is the union of its word rectangles; a line with
                            // no words gets Rect.Empty.
                            var lineBounds = line.Words.Count > 0 ? UnionRects(line.Words) : Rect.Empty;

                            if (isUpscaled)
                            {
                                lineBounds = CorrectForUpscale(lineBounds);
                            }

                            // Words are joined with single spaces, whatever gaps the OCR engine
                            // saw between them.
                            var lineText = string.Join(" ", line.Words.Select(w => w.Text));
                            var (backColor, foreColor) = detectColors
                                ? GetTwoMostProminentColors(loadedBitmap, lineBounds)
                                : defaultColors;

                            OcrTextMetadata metadata = new OcrTextMetadata
                            {
                                Text = lineText,
                                Size = EstimateFontSize(lineText, lineBounds.Height),
                                Color = foreColor,
                                Background = backColor,
                                Rect = lineBounds,
                                ParagraphNumber = paragraphNumber++,
                                BlockNumber = blockNumber++
                            };

                            paragraphMetadata.Add(metadata);
                        }
                    }

                    return paragraphMetadata;
                }
                finally
                {
                    // Only the enlarged copy is disposed here; the original is disposed by the
                    // using block.
                    if (!ReferenceEquals(workingBitmap, loadedBitmap))
                    {
                        workingBitmap.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Converts each OCR word box to a System.Windows.Rect and returns the smallest rectangle
        /// that holds all of them.
        /// </summary>
        private static Rect UnionRects(IReadOnlyList<Windows.Media.Ocr.OcrWord> words)
        {
            if (words == null || words.Count == 0)
            {
                return Rect.Empty;
            }

            Rect union = new Rect(
                words[ 0 ].BoundingRect.X,
                words[ 0 ].BoundingRect.Y,
                words[ 0 ].BoundingRect.Width,
                words[ 0 ].BoundingRect.Height
            );

            for (int i = 1; i < words.Count; i++)
            {
                Rect next = new Rect(
                    words[ i ].BoundingRect.X,
                    words[ i ].BoundingRect.Y,
                    words[ i ].BoundingRect.Width,
                    words[ i ].BoundingRect.Height
                );

                union = Rect.Union(union, next);
            }

            return union;
        }

        /// <summary>
        /// Returns background first, then foreground. The computer-vision result is used only when
        /// it gives exactly two colours; in every other case ColorUtils decides.
        /// </summary>
        private (Color background, Color foreground) GetTwoMostProminentColors(System.Drawing.Bitmap sourceBitmap, Rect rect)
        {
            (Color Background, Color Foreground) colors = default((Color Background, Color Foreground));

            // Casting truncates, so fractional OCR coordinates are rounded toward zero.
            Rectangle topLevelRect = new Rectangle(
                (int)rect.X,
                (int)rect.Y,
                (int)rect.Width,
                (int)rect.Height
            );

            if (_cvController != null)
            {
                // Clipped to the bitmap, because Clone needs a rectangle inside the image. A box
                // fully outside the image gives an empty crop, and no colour request is made.
                Rectangle cropRect = Rectangle.Intersect(topLevelRect, new Rectangle(0, 0, sourceBitmap.Width, sourceBitmap.Height));
                IntPtr hBitmap = IntPtr.Zero;

                if (cropRect.Width > 0 && cropRect.Height > 0)
                {
                    using (var region = sourceBitmap.Clone(cropRect, sourceBitmap.PixelFormat))
                    {
                        // GetHbitmap creates a separate GDI object that outlives the cloned
                        // region; it is freed with DeleteObject below.
                        hBitmap = region.GetHbitmap();
                    }
                }

                var cvResult = hBitmap != IntPtr.Zero ? _cvController.GetDominantColors(hBitmap, 2) : null;

                if (cvResult?.Count == 2)
                {
                    // The first dominant colour is taken as the background and the second as the
                    // foreground.
                    Color cvBackgroundColor = Color.FromArgb(
                        cvResult[ 0 ].Red,
                        cvResult[ 0 ].Green, 
                        cvResult[ 0 ].Blue
                    );

                    Color cvForegroundColor = Color.FromArgb(
                        cvResult[ 1 ].Red,
                        cvResult[ 1 ].Green, 
                        cvResult[ 1 ].Blue
                    );

                    colors = (cvBackgroundColor, cvForegroundColor);
                }

                if (hBitmap != IntPtr.Zero)
                {
                    GDI32.DeleteObject(hBitmap);
                }
            }

            // Use pure .NET logic if _cvController returned empty or failed
            if (colors.Background == Color.Empty || colors.Foreground == Color.Empty)
            {
                // The default tuple holds Color.Empty, which marks that no colours were set above.
                // The fallback gets the unclipped rectangle.
                colors = ColorUtils.GetTwoMostProminentColors(sourceBitmap, topLevelRect);
            }

            return colors;
        }

        /// <summary>
        /// The SoftwareBitmap receives its own copy of the pixel bytes, so the temporary 32bpp
        /// bitmap can be disposed before returning.
        /// </summary>
        private static SoftwareBitmap ConvertToSoftwareBitmap(System.Drawing.Bitmap bitmap)
        {
            System.Drawing.Bitmap workingBitmap = bitmap;

            // Other pixel formats are first redrawn into a 32bpp ARGB bitmap, so the locked bytes
            // always have 4 bytes per pixel.
            if (bitmap.PixelFormat != PixelFormat.Format32bppArgb)
            {
                workingBitmap = new System.Drawing.Bitmap(bitmap.Width, bitmap.Height, PixelFormat.Format32bppArgb);

                using (var gfx = System.Drawing.Graphics.FromImage(workingBitmap))
                {
                    gfx.DrawImage(bitmap, 0, 0, bitmap.Width, bitmap.Height);
                }
            }

            var rect = new System.Drawing.Rectangle(0, 0, workingBitmap.Width, workingBitmap.Height);
            var bitmapData = workingBitmap.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            try
            {
                // At 4 bytes per pixel the stride is width*4, so the buffer matches the size the
                // Bgra8 SoftwareBitmap expects.
                int bufferSize = System.Math.Abs(bitmapData.Stride) * workingBitmap.Height;
                byte[] bmpBytes = new byte[bufferSize];
                System.Runtime.InteropServices.Marshal.Copy(bitmapData.Scan0, bmpBytes, 0, bufferSize);

                // GDI+ 32bpp ARGB is stored in memory as B, G, R, A, the same byte order as Bgra8.
                BitmapPixelFormat pixelFormat = BitmapPixelFormat.Bgra8;
                BitmapAlphaMode alphaMode = BitmapAlphaMode.Premultiplied;

                var softwareBitmap = new Windows.Graphics.Imaging.SoftwareBitmap(pixelFormat, workingBitmap.Width, workingBitmap.Height, alphaMode);

                softwareBitmap.CopyFromBuffer(bmpBytes.AsBuffer());

                return softwareBitmap;
            }
            finally
            {
                workingBitmap.UnlockBits(bitmapData);

                if (!ReferenceEquals(workingBitmap, bitmap))
                {
                    workingBitmap.Dispose();
                }
            }
        }

        /// <summary>
        /// Turns a pixel bounding height into an estimated font size in the same pixel units; MsOcr
        /// later converts it to points with the vertical resolution. The divisor depends on which
        /// kinds of glyph appear in the text.
        /// </summary>
        private static double EstimateFontSize(string text, double boundingHeight)
        {
            // Hiragana and katakana (0x3040–0x30FF) and CJK unified ideographs (0x4E00–0x9FBF)
            // fill most of the box, so the height is simply scaled by 0.7.
            bool containsCjk = text.Any(c =>
                (c >= 0x3040 && c <= 0x30FF) ||
                (c >= 0x4E00 && c <= 0x9FBF)
            );

            if (containsCjk)
            {
                return boundingHeight * 0.7;
            }

            bool containsTallChar = text.Any(c => "bdifhkltßẞÇÆŒØABCDEFGHIJKLMNOPQRSTUVWXYZáéíóúâêîôûäëïöüãñõåčďěňřšťž0123456789{}[]()/`!@#$%^&'\"".Contains(c));
            bool containsDescender = text.Any(c => "gjpqyçÇQ{}[]()_;,".Contains(c));
            bool containsTallAccent = text.Any(c => "ÁÉÍÓŚÚÝŹİŻÀÈÌÒÙŐŰÂÊÎÔÛÄËÏÖÜÃÑÕÅČĎĚŇŘŠŤŽ".Contains(c));

            // Descenders decide first, then tall accents, then tall characters: "hello" at height
            // 19 gives 19/0.95 = 20; "Apple" at height 37 gives 37/1.234 ≈ 30.
            return containsDescender ? 
                (containsTallAccent ? boundingHeight / 1.397 : (containsTallChar ? boundingHeight / 1.234 : boundingHeight / 0.97))
                :
                (containsTallAccent ? boundingHeight / 1.142 : (containsTallChar ? boundingHeight / 0.95 : boundingHeight / 0.72));
        }

        /// <summary>
        /// Returns a new 32bpp ARGB bitmap owned by the caller. Returns null for a null source or a
        /// size that is not positive.
        /// </summary>
        static Bitmap Resize(
            Bitmap sourceBitmap,
            int newWidth,
            int newHeight,
            int horizontalResolution,
            int verticalResolution,
            System.Drawing.Drawing2D.InterpolationMode mode)
        {
            if (sourceBitmap == null || newWidth <= 0 || newHeight <= 0)
            {
                return null;
            }

            Bitmap resizedBitmap = new Bitmap(newWidth, newHeight, PixelFormat.Format32bppArgb);

            // The resolution is copied only when both values are positive; otherwise the GDI+
            // default is kept.
            if (horizontalResolution > 0 && verticalResolution > 0)
            {
                resizedBitmap.SetResolution(horizontalResolution, verticalResolution);
            }

            using (Graphics graphics = System.Drawing.Graphics.FromImage(resizedBitmap))
            {
                // SourceCopy writes the scaled pixels, alpha included, without blending them over
                // the blank target.
                graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
                graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                graphics.InterpolationMode = mode;
                graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

                graphics.DrawImage(sourceBitmap,
                    new Rectangle(0, 0, newWidth, newHeight),
                    0, 0, sourceBitmap.Width, sourceBitmap.Height,
                    GraphicsUnit.Pixel);

                return resizedBitmap;
            }
        }

        /// <summary>
        /// Used when colour detection is off: white background, black text.
        /// </summary>
        static readonly (Color Background, Color Foreground) defaultColors = (Color.White, Color.Black);
    }
}
