using System;
using System.Runtime.InteropServices;

namespace ObsaDex.Win32
{
    /// <summary>A Win32 rectangle in pixels.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;

        public RECT(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public int Width => Right - Left;

        public int Height => Bottom - Top;
    }

    /// <summary>A Win32 point in pixels.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct POINT
    {
        public int x;
        public int y;

        public POINT(int x, int y)
        {
            this.x = x;
            this.y = y;
        }
    }

    /// <summary>Indexes of GetWindowLong / SetWindowLong, under the short and the Win32 names.</summary>
    public enum WindowLongIndex
    {
        STYLE = -16,
        GWL_STYLE = STYLE,
        EXSTYLE = -20,
        GWL_EXSTYLE = EXSTYLE,
        ExtendedStyle = EXSTYLE
    }

    [Flags]
    public enum WindowStyles : uint
    {
        BORDER = 0x00800000,
        WS_BORDER = BORDER,
        WS_CLIPCHILDREN = 0x02000000,
        WS_VISIBLE = 0x10000000,
        WS_CHILD = 0x40000000
    }

    [Flags]
    public enum ExtendedWindowStyles : uint
    {
        TransparentWindow = 0x00000020,
        ToolWindow = 0x00000080,
        AppWindow = 0x00040000
    }

    public enum SystemMetric
    {
        /// <summary>SM_CYCAPTION, the height of a caption area.</summary>
        TITLEBAR_HEIGHT = 4
    }

    /// <summary>What GetWindowRgn and the region calls return.</summary>
    public enum RegionType
    {
        RGN_ERROR = 0,
        RGN_NULLREGION = 1,
        RGN_SIMPLEREGION = 2,
        RGN_COMPLEXREGION = 3
    }

    public enum WindowsMessage
    {
        WM_SIZE = 0x0005
    }

    public enum GetWindowCmd : uint
    {
        GW_OWNER = 4
    }

    /// <summary>Flags of SetWindowPos, under the short and the Win32 names.</summary>
    [Flags]
    public enum SetWindowPosFlags : uint
    {
        NOSIZE = 0x0001,
        SWP_NOSIZE = NOSIZE,
        NOMOVE = 0x0002,
        SWP_NOMOVE = NOMOVE,
        NOZORDER = 0x0004,
        NOREDRAW = 0x0008,
        SWP_NOREDRAW = NOREDRAW,
        NOACTIVATE = 0x0010,
        SWP_NOACTIVATE = NOACTIVATE,
        NOOWNERZORDER = 0x0200,
        SWP_NOOWNERZORDER = NOOWNERZORDER,
        NOSENDCHANGING = 0x0400,
        SWP_NOSENDCHANGING = NOSENDCHANGING
    }

    /// <summary>The special window handles SetWindowPos takes as insert-after, under both names.</summary>
    public enum SetWindowPosInsertAfter
    {
        TOP = 0,
        HWND_TOP = TOP,
        BOTTOM = 1,
        HWND_BOTTOM = BOTTOM,
        TOPMOST = -1,
        HWND_TOPMOST = TOPMOST,
        NOTOPMOST = -2,
        HWND_NOTOPMOST = NOTOPMOST
    }
}
