/*
 * Holds a fixed list of five standard resolutions, two at 4:3 and three at 16:9, and picks one for
 * a selection size. The pick uses either a relative-size tolerance or a locked ratio. Both
 * searches walk the list from smallest to largest and return the first entry that passes, or null
 * when none does.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace Selection.UI
{
    public class Guidelines
    {
        private readonly List<GuidelineResolution> _resolutions = new List<GuidelineResolution>();

        public Guidelines()
        {
            _resolutions.Add(new GuidelineResolution(320, 240, AspectRatio.AspectRatio4x3));
            _resolutions.Add(new GuidelineResolution(640, 480, AspectRatio.AspectRatio4x3));
            _resolutions.Add(new GuidelineResolution(1280, 720, AspectRatio.AspectRatio16x9));
            _resolutions.Add(new GuidelineResolution(1920, 1080, AspectRatio.AspectRatio16x9));
            _resolutions.Add(new GuidelineResolution(3840, 2160, AspectRatio.AspectRatio16x9));
        }

        /// <summary>
        /// distancePercent is a fraction compared with each axis's relative difference. For
        /// example, 660x470 with 0.05: 320x240 fails (340/320 ≈ 1.06), while 640x480 passes (20/640
        /// ≈ 0.031, 10/480 ≈ 0.021) and is returned.
        /// </summary>
        public GuidelineResolution FindClosestResolutionByDistance(Size selectionSize, double distancePercent)
        {
            foreach(GuidelineResolution resolution in _resolutions)
            {
                double deltaX = Math.Abs(resolution.Size.Width - selectionSize.Width);
                double deltaY = Math.Abs(resolution.Size.Height - selectionSize.Height);
                double distanceX = (deltaX / resolution.Size.Width);
                double distanceY = (deltaY / resolution.Size.Height);

                if(distanceX <= distancePercent 
                    && distanceY <= distancePercent)
                {
                    return resolution;
                }
            }
            
            return null; 
        }

        /// <summary>
        /// Returns the smallest entry of the given ratio that is larger than the selection shrunk
        /// by lockPadding on both axes. For example, 1300x700 at 16:9 with padding 10: 1280 is not
        /// above 1290, but 1920x1080 is, so it is returned. No entry is 1:1, so that ratio and
        /// AspectRatioNone always give null.
        /// </summary>
        public GuidelineResolution FindClosestResolutionForLockedAspectRatio(Size selectionSize,
                                                                             AspectRatio ratio,
                                                                             int lockPadding)
        {
            foreach(GuidelineResolution resolution in _resolutions)
            {
                if(resolution.AspectRatio == ratio)
                {
                    if(resolution.Size.Width > (selectionSize.Width - lockPadding))
                    {
                        if(resolution.Size.Height > (selectionSize.Height - lockPadding))
                        {
                            return resolution;
                        }
                    }
                }
            }

            return null;
        }
    }
}
