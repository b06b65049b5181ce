/*
 * Every conversion multiplies or divides by ScaleX or ScaleY, so all of them share one DPI read
 * from the screen the first time a scale is needed. The file also wraps the virtual-screen bounds
 * and the cursor position.
 */
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Media;
using Point = System.Windows.Point;

namespace ObsaDex.Win32
{
    /// <summary>
    /// Converts between device pixels and WPF points (1/96 inch) at the system DPI.
    /// </summary>
    public static class ScaleUI
    {
        /// <summary>
        /// Lazy keeps the first DPI read for the life of the process, so a later change to the
        /// system DPI is not picked up.
        /// </summary>
        private static readonly Lazy<PointF> SystemDpi = new Lazy<PointF>(() =>
        {
            // A Graphics for the null window measures the screen; it is disposed as soon as the
            // two values are copied out.
            using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
            {
                return new PointF(graphics.DpiX, graphics.DpiY);
            }
        });

        /// <summary>Pixels per point horizontally, e.g. 1.5 at 144 DPI.</summary>
        public static double ScaleX => SystemDpi.Value.X / 96.0;

        /// <summary>Pixels per point vertically.</summary>
        public static double ScaleY => SystemDpi.Value.Y / 96.0;

        /// <summary>
        /// A new transform is built on each read; at a scale of 1.5 it shrinks by 1/1.5, about
        /// 0.667.
        /// </summary>
        public static Transform PixelToPointTransform => new ScaleTransform(1 / ScaleX, 1 / ScaleY);

        public static Transform PointToPixelTransform => new ScaleTransform(ScaleX, ScaleY);

        public static double ConvertPixelToPointX(double x) => x / ScaleX;

        public static double ConvertPixelToPointY(double y) => y / ScaleY;

        public static double ConvertPointToPixelX(double x) => x * ScaleX;

        public static double ConvertPointToPixelY(double y) => y * ScaleY;

        public static Rect ConvertPixelsToPoints(Rect rect)
        {
            // Position and size are both scaled: at 1.5, (300,150,600,300) becomes
            // (200,100,400,200).
            return new Rect(ConvertPixelToPointX(rect.X), ConvertPixelToPointY(rect.Y),
                ConvertPixelToPointX(rect.Width), ConvertPixelToPointY(rect.Height));
        }

        public static void ConvertPixelsToPoints(ref Point point)
        {
            point = new Point(ConvertPixelToPointX(point.X), ConvertPixelToPointY(point.Y));
        }

        public static Point ConvertPointsToPixels(Point point)
        {
            return new Point(ConvertPointToPixelX(point.X), ConvertPointToPixelY(point.Y));
        }

        public static void ConvertPointsToPixels(ref Rect rect)
        {
            rect = new Rect(ConvertPointToPixelX(rect.X), ConvertPointToPixelY(rect.Y),
                ConvertPointToPixelX(rect.Width), ConvertPointToPixelY(rect.Height));
        }
    }

    /// <summary>The bounds of all monitors together, in points.</summary>
    public static class VirtualScreen
    {
        public static double Left => SystemParameters.VirtualScreenLeft;

        public static double Top => SystemParameters.VirtualScreenTop;

        public static double Width => SystemParameters.VirtualScreenWidth;

        public static double Height => SystemParameters.VirtualScreenHeight;
    }

    /// <summary>The mouse cursor's position on the screen, in pixels.</summary>
    public static class MouseUtils
    {
        public static Point GetMousePosition()
        {
            // The position is returned as pixels, without conversion to points.
            System.Drawing.Point position = System.Windows.Forms.Cursor.Position;
            return new Point(position.X, position.Y);
        }

        public static void SetMousePosition(Point point)
        {
            // Math.Round rounds halves to even, so 10.5 goes to 10 and 11.5 goes to 12.
            System.Windows.Forms.Cursor.Position = new System.Drawing.Point((int)Math.Round(point.X), (int)Math.Round(point.Y));
        }
    }
}
