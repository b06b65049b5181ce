using System.Collections.Generic;
using System.Linq;
using System.Windows;
using ObsaDex.WinForms;

namespace RecorderUI.Utilities
{
    /// <summary>
    /// The monitors, in pixels, each with the part of a rectangle that lies on it.
    /// </summary>
    internal class ScreenBoundsHelper
    {
        public virtual IEnumerable<Rect> GetScreenBounds()
        {
            return ScreenHelper.GetScreenBounds();
        }

        public IList<ScreenInfo> GetScreens(Rect rect)
        {
            return GetScreenBounds().Select(bounds => new ScreenInfo { Bounds = bounds, ScreenIntersection = Rect.Intersect(bounds, rect) }).ToList();
        }
    }

    /// <summary>
    /// The system settings the resize logic reads.
    /// </summary>
    internal class SystemParametersWrapper
    {
        public virtual double MinimumHorizontalDragDistance => SystemParameters.MinimumHorizontalDragDistance;
        public virtual double MinimumVerticalDragDistance => SystemParameters.MinimumVerticalDragDistance;
    }
}
