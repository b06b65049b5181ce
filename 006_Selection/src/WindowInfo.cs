/*
 * Holds an immutable record of one enumerated window: its clipped bounds, handle, class name and
 * the window it was found under. TopLevelParent follows Parent links to the root and returns the
 * window itself when it has no parent.
 */
using System;
using System.Windows;

namespace Selection
{
    public class WindowInfo
    {
        public Rect Rect { get; }
        public IntPtr HWnd { get; }
        public string ClassName { get; }

        public WindowInfo Parent { get; }
        public WindowInfo TopLevelParent
        {
            get
            {
                WindowInfo child, parent = this;
                do
                {
                    child = parent;
                    parent = parent.Parent;
                } while (parent != null);
                return child;
            }
        }

        public WindowInfo(Rect rect, IntPtr hWnd, string className, WindowInfo parent)
        {
            Rect = rect;
            HWnd = hWnd;
            ClassName = className;
            Parent = parent;
        }
    }
}
