/*
 * Holds the selection data for a freehand outline. The pointer path is kept as WPF points and
 * turned into a GDI polygon region when needed. Selection builds such a region, reads its bounding
 * box with GetRgnBox and deletes it. SelectionHRGN returns a new region on each read, and the
 * caller owns it and must delete it.
 */
using System;
using System.Windows;
using System.Windows.Media;
using CodeGeneration;
using ObsaDex.Win32;

namespace Selection
{
    [GenerateInteropDataObject(StringType.String)]
    public class SelectionFreehandEventArgs : SelectionEventArgs
    {
        private PointCollection Points { get; }

        public override Rect Selection
        {
            get
            {
                IntPtr hrgn = CreateHRGNFromSelection();
                var hrgnBoundingRect = GetHRGNBounds(hrgn);
                GDI32.DeleteObject(hrgn);
                return hrgnBoundingRect;
            }
        }

        public IntPtr SelectionHRGN => CreateHRGNFromSelection();

        public SelectionFreehandEventArgs()
        {

        }

        public SelectionFreehandEventArgs(PointCollection pointCollection)
            : base(Rect.Empty, IntPtr.Zero)
        {
            Points = pointCollection;
        }

        public IntPtr CreateHRGNFromSelection()
        {
            POINT[] polyTriple = PointCollectionToPOINTS(Points);
            // ALTERNATE fill leaves out areas the outline encloses an even number of times, such
            // as where a loop doubles back over itself.
            IntPtr hrgn = GDI32.CreatePolygonRgn(polyTriple, polyTriple.Length, GDI32.PolygonFillMode.ALTERNATE);

            return hrgn;
        }
        private Rect GetHRGNBounds(IntPtr hRgn)
        {
            RECT nativeRect = new RECT();
            GDI32.GetRgnBox(hRgn, ref nativeRect);

            return new Rect(nativeRect.Left, nativeRect.Top, nativeRect.Width, nativeRect.Height);
        }
        private POINT[] PointCollectionToPOINTS(PointCollection points)
        {
            // Coordinates are rounded with Math.Round's default banker's rounding, so 2.5 becomes
            // 2 and 3.5 becomes 4.
            POINT[] pts = new POINT[points.Count];
            for (int i = 0; i < points.Count; ++i)
            {
                pts[i].x = (int)Math.Round(points[i].X);
                pts[i].y = (int)Math.Round(points[i].Y);
            }

            return pts;
        }
    }
}
