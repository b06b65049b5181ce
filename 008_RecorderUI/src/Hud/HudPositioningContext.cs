using System.Windows;
using ObsaDex.Win32;
using ObsaDex.WinForms;

namespace RecorderUI.Hud
{
    /// <summary>
    /// The positioning context the host hands to <see cref="HudWindow"/>: it reads the HUD's size (through the
    /// <see cref="IDPIChecker"/>) and the work area of the selection's monitor and places the HUD by
    /// <see cref="HudLayout"/>; positions come out in points.
    /// </summary>
    public class HudPositioningContext : IHudPositioningContext
    {
        private readonly IDPIChecker _dpiChecker;

        public HudPositioningContext(IDPIChecker dpiChecker)
        {
            _dpiChecker = dpiChecker;
        }

        public HudWindow HudWindow { get; set; }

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
            var workArea = ScreenHelper.GetBoundsOfScreenWorkspace(Selection);
            var positions = HudLayout.Place(Selection, workArea, hud, ReserveBottomRight, PrimaryHudMinimizable && !PrimaryHudManuallyPositioned);
            var position = new Point(ScaleUI.ConvertPixelToPointX(positions.PrimaryHudPos.X), ScaleUI.ConvertPixelToPointY(positions.PrimaryHudPos.Y));
            return new HudPositions(position, positions.HudPlacement, positions.ShouldMinimize);
        }

        /// <summary>The HUD window's size in pixels.</summary>
        private Size GetHudSize()
        {
            return HudWindow == null ? new Size(0, 0)
                : _dpiChecker.ScaleUIPointToPixelTransformBounds(new Rect(0, 0, HudWindow.ActualWidth, HudWindow.ActualHeight)).Size;
        }
    }
}

namespace RecorderUI.Hud
{
    /// <summary>
    /// Places the HUD centred under the recording area, else over it, else inside its bottom edge (to the left when the
    /// bottom right is kept for the webcam picture), always on the work area. A HUD that does not fit inside the area
    /// should be minimized when it may be. All in pixels.
    /// </summary>
    internal static class HudLayout
    {
        private const double Gap = 10;

        public static HudPositions Place(Rect selection, Rect workArea, Size hud, bool reserveBottomRight, bool mayMinimize)
        {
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
                y = System.Math.Min(selection.Bottom, workArea.Bottom) - Gap - hud.Height;
                if (reserveBottomRight)
                {
                    x = selection.Left + Gap;
                }
            }
            x = System.Math.Max(workArea.Left, System.Math.Min(x, workArea.Right - hud.Width));

            bool fitsInside = hud.Width + 2 * Gap <= selection.Width && hud.Height + 2 * Gap <= selection.Height;
            return new HudPositions(new Point(x, y), placement, placement == HudPlacement.Inside && !fitsInside && mayMinimize);
        }
    }
}
