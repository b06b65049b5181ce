/*
 * Finds the two most frequent exact ARGB values inside a rectangle of a bitmap. The region is
 * first clipped to the image, and those pixels are locked as 32bpp ARGB. Each 32-bit pixel value
 * is counted in a dictionary, and a single pass over the counts picks the top two. White/black is
 * returned when the clipped region is empty, and black stands in as the second color when only one
 * value occurs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

public static class ColorUtils
{
    public static (Color MostProminent, Color SecondMostProminent) GetTwoMostProminentColors(Bitmap bitmap, Rectangle region)
    {
        var colorCounts = new Dictionary<int, int>();

        // Example: region (-5,-5,20,20) on a 10x10 bitmap gives left 0, top 0, right
        // min(15,10)=10, bottom 10, so a 10x10 safe region.
        int left = Math.Max(region.Left, 0);
        int top = Math.Max(region.Top, 0);
        int right = Math.Min(region.Right, bitmap.Width);
        int bottom = Math.Min(region.Bottom, bitmap.Height);

        var safeRegion = new Rectangle(left, top, right - left, bottom - top);

        if (safeRegion.Width <= 0 || safeRegion.Height <= 0)
        {
            // Return default colors if the region is entirely outside the image
            return (Color.White, Color.Black);
        }

        BitmapData? data = null;
        try
        {
            // Locking only the clipped rectangle makes Scan0 point at its top-left pixel. Rows are
            // Stride bytes apart, which can exceed width times 4.
            data = bitmap.LockBits(safeRegion, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            var scan0 = data.Scan0;
            var stride = data.Stride;

            for (int y = 0; y < safeRegion.Height; y++)
            {
                for (int x = 0; x < safeRegion.Width; x++)
                {
                    int index = y * stride + x * 4; // 4 bytes per pixel (ARGB)
                    int color = Marshal.ReadInt32(scan0, index);

                    // TryGetValue leaves count at 0 for an unseen color, so the first sighting
                    // stores 1.
                    colorCounts.TryGetValue(color, out int count);
                    colorCounts[color] = count + 1;
                }
            }
        }
        finally
        {
            if (data != null)
            {
                bitmap.UnlockBits(data);
            }
        }

        // Find the two most prominent colors
        KeyValuePair<int, int> maxCount = new(0, 0);
        KeyValuePair<int, int> secondMaxCount = new(0, 0);

        foreach (var pair in colorCounts)
        {
            // Strict comparisons make ties keep the earlier-enumerated color, and a displaced
            // maximum drops to second. Example counts A=5, B=7, C=6 give max A, then max B with
            // second A, then second C.
            if (pair.Value > maxCount.Value)
            {
                secondMaxCount = maxCount;
                maxCount = pair;
            }
            else if (pair.Value > secondMaxCount.Value)
            {
                secondMaxCount = pair;
            }
        }

        switch (colorCounts.Count)
        {
            case 0:
                // Default colors when no colors are found
                return (Color.White, Color.Black);
            case 1:
                // Only one color found
                return (Color.FromArgb(maxCount.Key), Color.Black);
            default:
                // Two or more colors found
                return (Color.FromArgb(maxCount.Key), Color.FromArgb(secondMaxCount.Key));
        }
    }

}
