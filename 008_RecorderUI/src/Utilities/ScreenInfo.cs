/*
 * Holds two rectangles, Bounds and ScreenIntersection, each defaulting to an all-NaN Rect until a
 * caller assigns it.
 */
using System.Windows;

namespace RecorderUI.Utilities
{
    internal class ScreenInfo
    {
        public Rect Bounds { get; set; } = new Rect(double.NaN, double.NaN, double.NaN, double.NaN);

        public Rect ScreenIntersection { get; set; } = new Rect(double.NaN, double.NaN, double.NaN, double.NaN);
    }
}
