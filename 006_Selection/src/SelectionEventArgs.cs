/*
 * Carries a selection result to the host. The shorter constructors chain to the full one,
 * defaulting to an empty rectangle, no window handle and not fullscreen; the scrolling subclass
 * adds a scroll direction and is never fullscreen.
 */
using System;
using System.Windows;
using Selection.UI;

namespace Selection
{
    /// <summary>
    /// The selected area in screen pixels, the window it belongs to, and whether a whole screen was picked.
    /// </summary>
    public class SelectionEventArgs : EventArgs
    {
        private readonly Rect _selection;

        /// <summary>
        /// Virtual, so a subclass can report a rectangle other than the stored one.
        /// </summary>
        public virtual Rect Selection => _selection;
        public IntPtr HWnd { get; }
        public bool IsFullscreen { get; }

        public SelectionEventArgs() : this(Rect.Empty)
        {
        }

        public SelectionEventArgs(Rect selection) : this(selection, IntPtr.Zero)
        {
        }

        public SelectionEventArgs(Rect selection, IntPtr hWnd) : this(selection, hWnd, false)
        {
        }

        public SelectionEventArgs(Rect selection, IntPtr hWnd, bool isFullscreen)
        {
            _selection = selection;
            HWnd = hWnd;
            IsFullscreen = isFullscreen;
        }
    }

    public class SelectionScrollingEventArgs : SelectionEventArgs
    {
        public ScrollDirections ScrollDirection { get; }

        public SelectionScrollingEventArgs(Rect selection, IntPtr hWnd, ScrollDirections scrollDirection) : base(selection, hWnd)
        {
            ScrollDirection = scrollDirection;
        }
    }
}
