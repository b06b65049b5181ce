/*
 * Builds a snapshot of the visible windows and answers which window lies under a point. Refresh
 * enumerates top-level windows and, up to MaxWindowDepthToSearch levels, their children. Each
 * window is recorded with bounds taken from DWM when available and clipped to its parent. A stack
 * holds the window whose children are being enumerated, which gives each record its parent link.
 * Children are added before their parent, so GetWindowAtPoint, which returns the first record
 * containing the point, prefers the innermost window. Some sharing-frame, border and overlay
 * windows are skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using ObsaDex.Win32;
using ObsaDex.WinForms;

namespace Selection
{
    public class WindowFinder : IWindowFinder
    {
        /// <summary>
        /// This is the attribute index for DwmGetWindowAttribute that returns the visible frame
        /// bounds, without the invisible resize borders that GetWindowRect includes.
        /// </summary>
        private const uint DWMWA_EXTENDED_FRAME_BOUNDS = 9;

        /// <summary>
        /// Depth is carried as the enumeration callback's lParam, starting at 0 for top-level
        /// windows. Children are enumerated only while the depth is below this value.
        /// </summary>
        private int MaxWindowDepthToSearch { get; set; } = 2;

        private readonly List<WindowInfo> _windows = new List<WindowInfo>();

        /// <summary>
        /// Holds the chain of windows whose children are being enumerated. Its top is the parent
        /// used for clipping and for the new WindowInfo.
        /// </summary>
        private readonly Stack<WindowInfo> _parentWindows = new Stack<WindowInfo>();

        /// <summary>
        /// Must run before GetWindowAtPoint. Each call discards the previous snapshot and
        /// enumerates again from depth 0.
        /// </summary>
        public void Refresh(int maxWindowDepthToSearch = 2)
        {
            _windows.Clear();
            MaxWindowDepthToSearch = maxWindowDepthToSearch;
            User32.EnumWindows(EvalWindow, IntPtr.Zero);
        }

        // https://stackoverflow.com/a/6514181
        private static string GetClassName(IntPtr window)
        {
            // Class names longer than the 255-character buffer are truncated.
            var builder = new StringBuilder(255);
            User32.GetClassName(window, builder, builder.Capacity);
            return builder.ToString();
        }

        /// <summary>
        /// Lists the top-level classes whose title-bar area selects the whole top-level window
        /// rather than the child under the pointer.
        /// </summary>
        private static readonly string[] WindowClassesWithSpecialTitlebars = 
            { "OpusApp", "XLMAIN", "PP12FrameClass", "PPTFrameClass", "OMain", "rctrl_renwnd32", "IEFrame", "SnagIt9Editor" };

        internal static bool IsWindowProcess(IntPtr hWnd, string processName)
        {
            // Compares the owning process's name, which has no extension, case-insensitively. A
            // zero process id counts as no match.
            User32.GetWindowThreadProcessId(hWnd, out var processId);
            if (processId != 0)
            {
                using (var process = System.Diagnostics.Process.GetProcessById((int)processId))
                {
                    if (process?.ProcessName.Equals(processName, StringComparison.OrdinalIgnoreCase) == true)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        internal static bool IsCamtasiaOverlayWindow(WindowInfo window)
        {
            // Overlay windows are recognized by the class-name prefix and by lacking the WS_BORDER
            // style, so bordered windows with the same prefix are kept.
            if (window?.ClassName?.StartsWith("HwndWrapper[CamtasiaRecorder.exe") == true)
                return (User32.GetWindowLong(window.HWnd, WindowLongIndex.STYLE) & (long)WindowStyles.BORDER) == 0;
            return false;
        }

        private static bool IgnoreWindow(WindowInfo windowInfo)
        {
            // A window is ignored when it is a sharing frame, a transparent sharing overlay, a
            // border window or a borderless overlay. Ignored windows are never recorded or
            // searched for children.
            bool IsZoomSharingWindow(WindowInfo window)
            {
                return window?.ClassName == "sharing frame" && IsWindowProcess(window.HWnd, "CptHost");
            }

            bool IsSlackSharingWindow(WindowInfo window)
            {
                if (window?.ClassName == "Chrome_WidgetWin_1")
                {
                    const long WS_EX_TRANSPARENT = 0x00000020L;
                    // Only windows with the WS_EX_TRANSPARENT extended style that belong to the
                    // named process count, so ordinary windows of this class are kept.
                    if ((User32.GetWindowLong(window.HWnd, WindowLongIndex.EXSTYLE) & WS_EX_TRANSPARENT) != 0L &&
                        IsWindowProcess(window.HWnd, "Slack"))
                    {
                        return true;
                    }
                    return false;
                }
                if (window?.ClassName == "SingleWindowBorderClass")
                {
                    // Slack always currently has a window of this class alongside the other sharing-frame class used by Zoom
                    // A "SingleWindowBorderClass" window doesn't appear to ever be anything but the border of another window,
                    // whether those windows shared through slack, rounded corners of actual windows, a border outside of that
                    // rounded corner visual, shadow around some windows, etc. (at least for the sake of determining selections).
                    return true;
                }
                return false;
            }

            return IsZoomSharingWindow(windowInfo) ||
                   IsSlackSharingWindow(windowInfo) ||
                   IsCamtasiaOverlayWindow(windowInfo);
        }

        private bool EvalWindow(IntPtr hWnd, IntPtr depth)
        {
            // Always returns true so enumeration continues past skipped windows. Windows that are
            // hidden, minimized, already recorded, cloaked, zero-sized or ignored are left out
            // together with their children.
            if (GetWindowVisibility(hWnd))
            {
                if (NativeMethods.IsWindowCloaked(hWnd))
                {
                    return true;
                }

                var bounds = GetWindowBounds(hWnd);
                if (bounds.Width <= 0 || bounds.Height <= 0)
                {
                    return true; // skip zero sized windows
                }

                if (IsTopLevelMaximizedWindow(hWnd, (int)depth))
                {
                    // This is to get rid of the taskbar in maximized windows
                    bounds = ScreenHelper.GetBoundsOfScreenWorkspace(bounds);
                }

                // Clipping happens after the workspace adjustment, so a child never extends past
                // its recorded parent.
                bounds = GetWindowBoundsClippedToParentWindow(bounds);

                var parent = _parentWindows.Count > 0 ? _parentWindows.Peek() : null;
                var thisWindow = new WindowInfo(bounds, hWnd, GetClassName(hWnd), parent);

                if (IgnoreWindow(thisWindow))
                {
                    return true;
                }

                // The window is pushed while its children are enumerated and popped afterwards. It
                // is added only after them, which puts children ahead of their parent in _windows.
                if ((int)depth < MaxWindowDepthToSearch)
                {
                    _parentWindows.Push(thisWindow);
                    User32.EnumWindowsProc enumChildProc = EvalWindow;
                    User32.EnumChildWindows(hWnd, enumChildProc, depth + 1);
                    _parentWindows.Pop();
                }
                _windows.Add(thisWindow);
            }
            return true;
        }

        private Rect GetWindowBoundsClippedToParentWindow(Rect windowBounds)
        {
            if (_parentWindows.Count > 0)
            {
                var parentBounds = _parentWindows.Peek().Rect;
                // A child lying wholly outside its parent becomes Rect.Empty, which contains no
                // point and so is never matched.
                windowBounds.Intersect(parentBounds);
            }
            return windowBounds;
        }

        private static bool IsTopLevelMaximizedWindow(IntPtr hWnd, int depth)
        {
            return depth == 0 && User32.IsZoomed(hWnd);
        }

        private static Rect GetWindowBounds(IntPtr hWnd)
        {
            // Uses DWM extended frame bounds when composition is on and the call succeeds.
            // Otherwise, or when the DWM library is missing, it falls back to GetWindowRect. The
            // RECT edges become a Rect with negative sizes clamped to 0.
            var platformHasDwm = false;
            var windowBounds = new RECT();
            try
            {
                NativeMethods.DwmIsCompositionEnabled(out var compositionIsEnabled);
                if (compositionIsEnabled)
                {
                    platformHasDwm = SystemCallSucceeded(NativeMethods.DwmGetWindowAttribute(hWnd, DWMWA_EXTENDED_FRAME_BOUNDS, out windowBounds, (uint)Marshal.SizeOf(typeof(RECT))));
                }
            }
            catch (DllNotFoundException)
            {
                // Intentional catch, platform does not support DWM
                platformHasDwm = false;
            }

            if (!platformHasDwm)
            {
                windowBounds = GetNormalWindowBounds(hWnd);
            }
            return CreateRect(windowBounds.Left, windowBounds.Top, windowBounds.Right - windowBounds.Left, windowBounds.Bottom - windowBounds.Top);
        }

        private static RECT GetNormalWindowBounds(IntPtr hWnd)
        {
            var windowBounds = new RECT();
            User32.GetWindowRect(hWnd, ref windowBounds);
            return windowBounds;
        }

        private bool GetWindowVisibility(IntPtr hWnd)
        {
            // The All check scans every recorded window, so a handle reached again through another
            // enumeration is recorded once.
            if (User32.IsWindowVisible(hWnd) &&
                !User32.IsIconic(hWnd) &&
                _windows.All(window => window.HWnd != hWnd))
            {
                return true;
            }
            return false;
        }

        public WindowInfo GetWindowAtPoint(Point point)
        {
            WindowInfo matchWindow;
            // Only the first matching record is used, since the loop returns on its first
            // iteration.
            foreach (var window in _windows.Where(window => IsPointInWindow(window, point)))
            {
                var condition = IsPointInTitlebarAreaOfSpecialApps(window, point, out var entireWindow);
                return condition ? entireWindow : window;
            }

            // When no recorded window contains the point, the fallback is the union of all screen
            // bounds, with a zero handle, an empty class name and no parent.
            var screenBoundsAggregatedIntoOneRect = ScreenHelper.GetScreenBounds().Aggregate(Rect.Union);
            matchWindow = new WindowInfo(CreateRect(screenBoundsAggregatedIntoOneRect.Left, screenBoundsAggregatedIntoOneRect.Top, screenBoundsAggregatedIntoOneRect.Width, screenBoundsAggregatedIntoOneRect.Height), IntPtr.Zero, string.Empty, null);

            return matchWindow;
        }

        private static bool IsPointInWindow(WindowInfo window, Point pt)
        {
            // A window without a window region matches on its rectangle alone. With a region, the
            // point must also lie inside it, and the region is deleted after the test; coordinates
            // are truncated for the GDI test.
            if (window.Rect.Contains(pt))
            {
                var hrgnWindow = GetWindowRgnInScreenCoords(window.HWnd);
                if (hrgnWindow == IntPtr.Zero)
                {
                    return true;
                }
                var result = GDI32.PtInRegion(hrgnWindow, (int)pt.X, (int)pt.Y);
                GDI32.DeleteObject(hrgnWindow);

                return result;
            }
            return false;
        }

        private static bool IsPointInTitlebarAreaOfSpecialApps(WindowInfo windowInfo, Point point, out WindowInfo entireWindow)
        {
            entireWindow = null;

            // The offset is measured from the matched window's own top edge, not the top-level
            // window's. With a title-bar height of 23, a point 10 pixels below that edge returns
            // the whole top-level window, and a point 30 pixels below does not.
            var topLevelWindowInfo = windowInfo.TopLevelParent;
            if (WindowClassesWithSpecialTitlebars.Contains(topLevelWindowInfo.ClassName))
            {
                var titleBarheight = User32.GetSystemMetrics(SystemMetric.TITLEBAR_HEIGHT);
                var pointOffsetFromWindowTop = point.Y - windowInfo.Rect.Top;
                if (pointOffsetFromWindowTop <= titleBarheight && pointOffsetFromWindowTop >= 0)
                {
                    entireWindow = topLevelWindowInfo;
                    return true;
                }
            }
            return false;
        }

        private static IntPtr GetWindowRgnInScreenCoords(IntPtr hWnd)
        {
            // GetWindowRgn copies the window region into this placeholder. An error or empty
            // result frees it and returns Zero, meaning no region; otherwise the caller owns the
            // returned region and must delete it.
            var hrgnWindow = GDI32.CreateRectRgn(0, 0, 0, 0);
            if (User32.GetWindowRgn(hWnd, hrgnWindow) <= RegionType.RGN_NULLREGION)
            {
                GDI32.DeleteObject(hrgnWindow);
                return IntPtr.Zero;
            }

            // Adjust the region coordinates to be in the same screen coordinate system
            // as the bounds. (They are always given in window coordinates.)
            var boundsRect = new RECT();
            User32.GetWindowRect(hWnd, ref boundsRect);
            GDI32.OffsetRgn(hrgnWindow, boundsRect.Left, boundsRect.Top);
            return hrgnWindow;
        }

        /// <summary>
        /// DwmGetWindowAttribute returns an HRESULT, and S_OK is zero, so only zero means success.
        /// </summary>
        private static bool SystemCallSucceeded(IntPtr methodResult) => methodResult.Equals(IntPtr.Zero);

        private static Rect CreateRect(double x, double y, double width, double height)
        {
            // Negative widths or heights are clamped to 0 because a WPF Rect rejects negative
            // sizes.
            return new Rect(x, y, Math.Max(width, 0), Math.Max(height, 0));
        }
    }
}
