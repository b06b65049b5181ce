/*
 * Gives each AspectRatio value its width and height terms, its text and its numeric ratio. It also
 * defines GuidelineResolution, a fixed pixel size tagged with its ratio. AspectRatioNone and any
 * other unlisted value map to terms of 0 and a ratio of 0.0.
 */
using System;
using System.Windows;

namespace Selection.UI
{
    public static class AspectRatioExtensions
    {
        public static int X(this AspectRatio enumValue)
        {
            switch (enumValue)
            {
                case AspectRatio.AspectRatio1x1:
                    return 1;
                case AspectRatio.AspectRatio4x3:
                    return 4;
                case AspectRatio.AspectRatio16x9:
                    return 16;
                default:
                    return 0;
            }
        }

        public static int Y(this AspectRatio enumValue)
        {
            switch (enumValue)
            {
                case AspectRatio.AspectRatio1x1:
                    return 1;
                case AspectRatio.AspectRatio4x3:
                    return 3;
                case AspectRatio.AspectRatio16x9:
                    return 9;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// AspectRatioNone formats as "0:0".
        /// </summary>
        public static string GetString(this AspectRatio enumValue)
        {
            int x = enumValue.X();
            int y = enumValue.Y();
            return string.Format("{0}:{1}", x, y);
        }

        /// <summary>
        /// Unlisted values return 0.0 directly, because X()/Y() would be 0/0, which is NaN for
        /// doubles. For example, 16:9 gives 16/9 ≈ 1.778.
        /// </summary>
        public static double Ratio(this AspectRatio enumValue)
        {
            switch (enumValue)
            {
                case AspectRatio.AspectRatio1x1:
                case AspectRatio.AspectRatio4x3:
                case AspectRatio.AspectRatio16x9:
                    return (double)enumValue.X() / enumValue.Y();
                default:
                    return 0.0;
            }
        }
    }

    public class GuidelineResolution
    {
        private readonly AspectRatio _ratio;
        /// <summary>
        /// Size is a struct held in a field, so the constructor can set Width and Height on it in
        /// place. The Size property hands out a copy.
        /// </summary>
        private Size _resolution;

        public GuidelineResolution(int X, int Y, AspectRatio ratio)
        {
            _resolution.Width = X;
            _resolution.Height = Y;
            _ratio = ratio;
        }

        /// <summary>
        /// Returns the sum of the absolute width and height differences. For example, 1280x720
        /// against 1300x700 gives 20 + 20 = 40.
        /// </summary>
        public double DistanceFrom(Size size)
        {
            double deltaX = Math.Abs(_resolution.Width - size.Width);
            double deltaY = Math.Abs(_resolution.Height - size.Height);

            return deltaX + deltaY;
        }

        public AspectRatio AspectRatio { get { return _ratio; } }

        public Size Size { get { return _resolution; } }

        /// <summary>
        /// Produces text such as "1920x1080", which the description converter wraps in parentheses
        /// after the ratio.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}x{1}", _resolution.Width, _resolution.Height);
        }
    }
}
