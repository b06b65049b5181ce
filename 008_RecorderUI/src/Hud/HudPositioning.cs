using System.Windows;

namespace RecorderUI.Hud
{
    /// <summary>
    /// Where the HUD stands against the recording area: under it, over it, or inside it when neither fits on the screen.
    /// </summary>
    public enum HudPlacement
    {
        Inside,
        Below,
        Above
    }

    public class HudPositions
    {
        public HudPositions(Point primaryHudPos, HudPlacement hudPlacement, bool shouldMinimize)
        {
            PrimaryHudPos = primaryHudPos;
            HudPlacement = hudPlacement;
            ShouldMinimize = shouldMinimize;
        }

        /// <summary>The HUD window's top-left corner, in points.</summary>
        public Point PrimaryHudPos { get; }
        public HudPlacement HudPlacement { get; }
        public bool ShouldMinimize { get; }
    }

    /// <summary>
    /// What <see cref="Behaviors.HudWindowPositioningBehavior"/> asks to place the HUD window; the selection is in pixels.
    /// </summary>
    public interface IHudPositioningContext
    {
        HudWindow HudWindow { get; set; }
        bool PrimaryHudMinimized { get; set; }
        bool PrimaryHudManuallyPositioned { get; set; }
        bool PrimaryHudMinimizable { get; set; }
        bool ReserveBottomRight { get; set; }
        Rect Selection { get; set; }

        HudPositions UpdatePositions();
        HudPositions UpdateMinimizedPositions();
    }
}
