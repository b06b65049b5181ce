/*
 * Holds the selection data for several rectangles combined into one GDI region.
 * CreateHRGNFromRects unions the rounded rectangles into a single handle. Selection builds that
 * region, takes its bounding box and deletes it. SelectionHRGN hands a fresh region to the caller,
 * who must delete it.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using CodeGeneration;
using ObsaDex.Win32;

namespace Selection
{
    [GenerateInteropDataObject(StringType.String)]
    public class SelectionMultiRegionEventArgs : SelectionEventArgs
    {
        private IList<Rect> Rects { get; }

        public override Rect Selection
        {
            get
            {
                IntPtr hrgn = CreateHRGNFromRects();
                var hrgnBoundingRect = GetHRGNBounds(hrgn);
                GDI32.DeleteObject(hrgn);
                return hrgnBoundingRect;
            }
        }

        public IntPtr SelectionHRGN => CreateHRGNFromRects();

        public SelectionMultiRegionEventArgs()
        {

        }

        public SelectionMultiRegionEventArgs(IList<Rect> rects)
            : base(Rect.Empty, IntPtr.Zero)
        {
            Rects = rects;
        }

        public IntPtr CreateHRGNFromRects()
        {
            IntPtr hrgn = IntPtr.Zero;
            foreach (var rect in Rects)
            {
                IntPtr newRgn = GDI32.CreateRectRgn((int)Math.Round(rect.Left), (int)Math.Round(rect.Top), (int)Math.Round(rect.Right), (int)Math.Round(rect.Bottom));
                // The first rectangle's region becomes the accumulator. Each later rectangle is
                // ORed into it in place and its own handle is deleted at once, so only one handle
                // is returned. For (0,0,10,10) and (5,5,20,20), the union's bounding box is
                // (0,0,20,20).
                if (hrgn == IntPtr.Zero)
                {
                    hrgn = newRgn;
                }
                else
                {
                    GDI32.CombineRgn(hrgn, hrgn, newRgn, GDI32.CombineRgnStyles.RGN_OR);
                    GDI32.DeleteObject(newRgn);
                }
            }
            return hrgn;
        }
        private Rect GetHRGNBounds(IntPtr hRgn)
        {
            RECT nativeRect = new RECT();
            GDI32.GetRgnBox(hRgn, ref nativeRect);

            return new Rect(nativeRect.Left, nativeRect.Top, nativeRect.Width, nativeRect.Height);
        }
    }
}
