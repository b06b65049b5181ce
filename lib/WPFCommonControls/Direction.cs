namespace WPFCommonControls
{
    /// <summary>A compass direction, e.g. where a shadow or an emboss falls.</summary>
    public enum Direction
    {
        Up,
        UpRight,
        Right,
        BottomRight,
        Down,
        BottomLeft,
        Left,
        UpLeft
    }

    /// <summary>Which edges of a window the user may drag to resize it.</summary>
    [System.Flags]
    public enum WindowResizeType
    {
        None = 0,
        Horizontal = 1,
        Vertical = 2,
        All = Horizontal | Vertical
    }
}
