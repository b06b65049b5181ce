/*
 * Stand-in for the Windows Runtime OCR engine and the imaging types it reads (Windows.Media.Ocr,
 * Windows.Globalization, Windows.Graphics.Imaging, Windows.Storage.Streams, Windows.Foundation).
 * The engine is part of Windows and is not rebuilt: no recognizer is installed here, so
 * TryCreateFromLanguage returns null, as Windows does for a language without one, and callers
 * take their no-engine path. The bitmap and buffer types hold real pixel data.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using Windows.Graphics.Imaging;
using Windows.Storage.Streams;

namespace Windows.Foundation
{
    public struct Rect
    {
        public Rect(double x, double y, double width, double height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        public double X { get; }
        public double Y { get; }
        public double Width { get; }
        public double Height { get; }
    }
}

namespace Windows.Globalization
{
    public sealed class Language
    {
        public Language(string languageTag)
        {
            LanguageTag = languageTag;
        }

        public string LanguageTag { get; }

        public static string CurrentInputMethodLanguageTag => CultureInfo.CurrentCulture.Name;
    }
}

namespace Windows.Media.Ocr
{
    public sealed class OcrEngine
    {
        private OcrEngine()
        {
        }

        /// <summary>
        /// Null: no recognizer is installed for any language here.
        /// </summary>
        public static OcrEngine TryCreateFromLanguage(Windows.Globalization.Language language)
        {
            return null;
        }

        public Task<OcrResult> RecognizeAsync(SoftwareBitmap bitmap)
        {
            return Task.FromResult(new OcrResult(new List<OcrLine>()));
        }
    }

    public sealed class OcrResult
    {
        public OcrResult(IReadOnlyList<OcrLine> lines)
        {
            Lines = lines;
        }

        public IReadOnlyList<OcrLine> Lines { get; }

        public string Text => string.Join(" ", System.Linq.Enumerable.Select(Lines, line => line.Text));
    }

    public sealed class OcrLine
    {
        public OcrLine(IReadOnlyList<OcrWord> words)
        {
            Words = words;
        }

        public IReadOnlyList<OcrWord> Words { get; }

        public string Text => string.Join(" ", System.Linq.Enumerable.Select(Words, word => word.Text));
    }

    public sealed class OcrWord
    {
        public OcrWord(string text, Windows.Foundation.Rect boundingRect)
        {
            Text = text;
            BoundingRect = boundingRect;
        }

        public string Text { get; }
        public Windows.Foundation.Rect BoundingRect { get; }
    }
}

namespace Windows.Graphics.Imaging
{
    public enum BitmapPixelFormat
    {
        Unknown,
        Bgra8
    }

    public enum BitmapAlphaMode
    {
        Premultiplied,
        Straight,
        Ignore
    }

    public sealed class SoftwareBitmap
    {
        public SoftwareBitmap(BitmapPixelFormat format, int width, int height, BitmapAlphaMode alpha)
        {
            BitmapPixelFormat = format;
            PixelWidth = width;
            PixelHeight = height;
            BitmapAlphaMode = alpha;
        }

        public BitmapPixelFormat BitmapPixelFormat { get; }
        public BitmapAlphaMode BitmapAlphaMode { get; }
        public int PixelWidth { get; }
        public int PixelHeight { get; }
        public byte[] Pixels { get; private set; }

        public void CopyFromBuffer(IBuffer buffer)
        {
            Pixels = (byte[])buffer.ToArray().Clone();
        }
    }

    /// <summary>
    /// Only named by an alias in the callers.
    /// </summary>
    public sealed class BitmapDecoder
    {
    }
}

namespace Windows.Storage.Streams
{
    public interface IBuffer
    {
        uint Length { get; }
        byte[] ToArray();
    }

    /// <summary>
    /// Only named by an alias in the callers.
    /// </summary>
    public interface IRandomAccessStream
    {
    }

    /// <summary>
    /// Only named by an alias in the callers.
    /// </summary>
    public static class RandomAccessStream
    {
    }
}

namespace System.Runtime.InteropServices.WindowsRuntime
{
    public static class WindowsRuntimeBufferExtensions
    {
        public static IBuffer AsBuffer(this byte[] source)
        {
            return new ArrayBuffer(source);
        }

        private sealed class ArrayBuffer : IBuffer
        {
            private readonly byte[] _bytes;

            public ArrayBuffer(byte[] bytes)
            {
                _bytes = bytes;
            }

            public uint Length => (uint)_bytes.Length;

            public byte[] ToArray() => _bytes;
        }
    }
}
