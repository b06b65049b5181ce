using System;
using System.Windows;
using ObsaDex.Win32;
using ObsaDex.WinForms;

namespace RecorderUI.Hud
{
    /// <summary>
    /// Places the HUD centred under the recording area, else over it, else inside its bottom edge (to the left when the
    /// bottom right is kept for the webcam picture), always on the work area of the area's monitor. A HUD that does not
    /// fit inside the area should be minimized when it may be.
    /// </summary>
    public class HudPositioningContext : IHudPositioningContext
    {
        private const double Gap = 10;
        private object _hudWindow;

        public HudWindow HudWindow
        {
            get { return _hudWindow as HudWindow; }
            set { _hudWindow = value; }
        }

        public bool PrimaryHudMinimized { get; set; }
        public bool PrimaryHudManuallyPositioned { get; set; }
        public bool PrimaryHudMinimizable { get; set; }
        public bool ReserveBottomRight { get; set; }
        public Rect Selection { get; set; }

        public HudPositions UpdatePositions()
        {
            return Place(GetHudSize());
        }

        public HudPositions UpdateMinimizedPositions()
        {
            return Place(GetHudSize());
        }

        private HudPositions Place(Size hud)
        {
            Rect selection = Selection;
            Rect workArea = GetWorkArea(selection);
            double x = selection.Left + (selection.Width - hud.Width) / 2;
            double y;
            HudPlacement placement;
            if (selection.Bottom + Gap + hud.Height <= workArea.Bottom)
            {
                placement = HudPlacement.Below;
                y = selection.Bottom + Gap;
            }
            else if (selection.Top - Gap - hud.Height >= workArea.Top)
            {
                placement = HudPlacement.Above;
                y = selection.Top - Gap - hud.Height;
            }
            else
            {
                placement = HudPlacement.Inside;
                y = Math.Min(selection.Bottom, workArea.Bottom) - Gap - hud.Height;
                if (ReserveBottomRight)
                {
                    x = selection.Left + Gap;
                }
            }
            x = Math.Max(workArea.Left, Math.Min(x, workArea.Right - hud.Width));

            bool fitsInside = hud.Width + 2 * Gap <= selection.Width && hud.Height + 2 * Gap <= selection.Height;
            bool shouldMinimize = placement == HudPlacement.Inside && !fitsInside && PrimaryHudMinimizable && !PrimaryHudManuallyPositioned;
            var position = new Point(ScaleUI.ConvertPixelToPointX(x), ScaleUI.ConvertPixelToPointY(y));
            return new HudPositions(position, placement, shouldMinimize);
        }

        /// <summary>The HUD window's size in pixels.</summary>
        protected virtual Size GetHudSize()
        {
            var hudWindow = HudWindow;
            return hudWindow == null ? new Size(0, 0)
                : new Size(ScaleUI.ConvertPointToPixelX(hudWindow.ActualWidth), ScaleUI.ConvertPointToPixelY(hudWindow.ActualHeight));
        }

        /// <summary>The work area (screen less taskbar) of the monitor that holds most of the selection, in pixels.</summary>
        protected virtual Rect GetWorkArea(Rect selection)
        {
            return ScreenHelper.GetBoundsOfScreenWorkspace(selection);
        }
    }
}
