using System;
using System.Collections.Generic;

namespace SnagitCommonDotNet.ComputerVision
{
    /// <summary>
    /// Image analysis that the native host may supply; without it the OCR colours come from
    /// plain .NET code.
    /// </summary>
    public interface IComputerVision
    {
        /// <summary>
        /// The count most frequent colours of the bitmap, most frequent first.
        /// </summary>
        IList<DominantColor> GetDominantColors(IntPtr hbitmap, int count);
    }

    public class DominantColor
    {
        public byte Red { get; set; }
        public byte Green { get; set; }
        public byte Blue { get; set; }
    }
}
