/*
 * Option values shared by the selection UI and its host.
 */
using System;

namespace Selection.UI
{
    public enum AspectRatio
    {
        AspectRatioNone,
        AspectRatio1x1,
        AspectRatio4x3,
        AspectRatio16x9
    }

    /// <summary>
    /// Both is the bitwise union, 3, so one direction is tested by mask or HasFlag rather than by
    /// equality.
    /// </summary>
    [Flags]
    public enum ScrollDirections
    {
        None = 0,
        Horizontal = 1,
        Vertical = 2,
        Both = Horizontal | Vertical
    }

    public enum MagnifierOrientation
    {
        TopDown,
        BottomUp
    }

    /// <summary>Where the cursor moved from its anchor; the positioner casts 1 to 4 to these values.</summary>
    public enum PositioningQuadrant
    {
        NoQuadrant,
        BottomRight,
        BottomLeft,
        TopRight,
        TopLeft
    }
}

namespace Selection
{
    /// <summary>
    /// Video and Image are separate bits, so a mode may combine them as 3.
    /// </summary>
    [Flags]
    public enum SelectionWindowMode
    {
        Video = 1,
        Image = 2
    }
}
