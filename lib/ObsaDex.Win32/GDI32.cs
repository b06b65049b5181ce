/*
 * P/Invoke declarations for gdi32 region handling, object deletion and device capabilities; the
 * enum values pass straight to Windows as its own constants.
 */
using System;
using System.Runtime.InteropServices;

namespace ObsaDex.Win32
{
    /// <summary>The gdi32 calls the programs use: regions, objects and device capabilities.</summary>
    public static class GDI32
    {
        public enum CombineRgnStyles
        {
            RGN_AND = 1,
            RGN_OR = 2,
            RGN_XOR = 3,
            RGN_DIFF = 4,
            RGN_COPY = 5
        }

        public enum PolygonFillMode
        {
            ALTERNATE = 1,
            WINDING = 2
        }

        public enum DeviceCap
        {
            LOGPIXELSX = 88,
            LOGPIXELSY = 90
        }

        /// <summary>
        /// Each region made by CreatePolygonRgn or CreateRectRgn is a GDI object the caller owns
        /// and frees here.
        /// </summary>
        [DllImport("gdi32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool DeleteObject(IntPtr hObject);

        [DllImport("gdi32.dll")]
        public static extern IntPtr CreatePolygonRgn(POINT[] lppt, int cPoints, PolygonFillMode fnPolyFillMode);

        /// <summary>
        /// The right and bottom edges lie outside the region: (0,0,10,10) covers pixels 0 through
        /// 9.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateRectRgn(int nLeftRect, int nTopRect, int nRightRect, int nBottomRect);

        /// <summary>
        /// hrgnDest must already be a region; the result replaces its contents, and RGN_ERROR (0)
        /// means failure.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern RegionType CombineRgn(IntPtr hrgnDest, IntPtr hrgnSrc1, IntPtr hrgnSrc2, CombineRgnStyles fnCombineMode);

        [DllImport("gdi32.dll")]
        public static extern RegionType GetRgnBox(IntPtr hrgn, ref RECT lprc);

        [DllImport("gdi32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool PtInRegion(IntPtr hrgn, int x, int y);

        [DllImport("gdi32.dll")]
        public static extern RegionType OffsetRgn(IntPtr hrgn, int nXOffset, int nYOffset);

        /// <summary>
        /// With LOGPIXELSX on a screen DC this yields the horizontal DPI, for example 96 or 144.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern int GetDeviceCaps(IntPtr hdc, DeviceCap nIndex);
    }
}
