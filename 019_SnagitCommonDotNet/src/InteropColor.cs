/*
 * Serializable RGB color holder that converts to a WPF Color. Channels are plain ints, Alpha
 * defaults to 255, and ToColor casts each to byte, so out-of-range values wrap (256 becomes 0).
 */
using System;
using System.Windows.Media;

namespace SnagitCommonDotNet
{
    [Serializable]
    public class InteropColor
    {
        public InteropColor() : this(0, 0, 0)
        {
        }

        /// <summary>
        /// Only R, G and B are copied, so the source alpha is dropped and Alpha stays 255.
        /// </summary>
        public InteropColor(Color color) : this(color.R, color.G, color.B)
        {
        }

        public InteropColor(int r, int g, int b)
        {
            Red = r;
            Green = g;
            Blue = b;
        }

        public int Alpha { get; set; } = 255;

        public int Red { get; set; }

        public int Green { get; set; }

        public int Blue { get; set; }

        public Color ToColor()
        {
            return new Color { R = (byte)Red, G = (byte)Green, B = (byte)Blue, A = (byte)Alpha };
        }
    }
}
