/*
 * ResizeElementLogicTests drives ResizeElementLogic through one mouse down, move and up, then
 * checks the element's new rectangle and its start and completion reports. The element is a fake,
 * the screens are two 1920x1080 monitors side by side, and the drag threshold is 4 pixels.
 * HudLayoutTests calls HudLayout.Place with a 1920x1040 work area and a 400x50 HUD. It checks
 * whether the HUD goes below, above or inside the area, where it is placed, and when it should be
 * minimized.
 */
using System.Collections.Generic;
using System.Windows;
using RecorderUI.Behaviors;
using RecorderUI.Hud;
using RecorderUI.Utilities;
using Xunit;

namespace RecorderUI.Tests
{
    public class ResizeElementLogicTests
    {
        /// <summary>The element as ResizeElementBehavior shows it to the logic, in pixels.</summary>
        private class FakeElement : IResizeElementBehavior
        {
            /// <summary>
            /// Sizes are limited to 64 to 1920 by 64 to 1200 pixels, edges are grabbed within 15
            /// pixels, and snapped sizes round to multiples of 2.
            /// </summary>
            public int MinWidth { get; set; } = 64;
            public int MinHeight { get; set; } = 64;
            public int MaxWidth { get; set; } = 1920;
            public int MaxHeight { get; set; } = 1200;
            public int ResizeMargin { get; set; } = 15;
            public bool SnapToRoundedDimensions { get; set; } = true;
            public int RoundDimensionsTo { get; set; } = 2;
            public bool IsResizing { get; set; }
            public bool CanResize { get; set; } = true;
            public bool Force1X1Ratio { get; set; }
            public bool Force16X9Ratio { get; set; }
            public bool Force4X3Ratio { get; set; }
            public bool EnableScalingRestriction { get; set; }
            /// <summary>
            /// The area starts with its right edge at 500 and its bottom at 400, and the drags
            /// below begin on those edges.
            /// </summary>
            public Rect ElementPosition { get; set; } = new Rect(100, 100, 400, 300);
            /// <summary>
            /// The position GetMousePostion returns; Drag sets it before each call into the logic.
            /// </summary>
            public Point Mouse;
            /// <summary>
            /// Every FireDragCompleted rectangle is recorded here, and each FireDragStarted adds
            /// one to Started.
            /// </summary>
            public List<Rect> Completed = new List<Rect>();
            public int Started;

            public Point GetMousePostion() => Mouse;
            public void CaptureMouse() { }
            public void ReleaseMouseCapture() { }
            public void FireDragStarted() => Started++;
            public void FireDragCompleted(Rect rect) => Completed.Add(rect);
        }

        private class TwoScreens : ScreenBoundsHelper
        {
            /// <summary>
            /// The element starts on the first monitor; the second lies to its right.
            /// </summary>
            public override IEnumerable<Rect> GetScreenBounds() => new[] { new Rect(0, 0, 1920, 1080), new Rect(1920, 0, 1920, 1080) };
        }

        private class DragDistance : SystemParametersWrapper
        {
            /// <summary>
            /// A move under 4 pixels on both axes counts as a click, not a drag.
            /// </summary>
            public override double MinimumHorizontalDragDistance => 4;
            public override double MinimumVerticalDragDistance => 4;
        }

        private static FakeElement Drag(FakeElement element, Point from, Point to)
        {
            // A new logic object per drag, with a single move, so each result follows from the
            // final pointer position alone.
            var logic = new ResizeElementLogic(element, new TwoScreens(), new DragDistance());
            element.Mouse = from;
            logic.MouseDown();
            element.Mouse = to;
            logic.MouseMove();
            logic.MouseUp();
            return element;
        }

        [Fact]
        public void DraggingTheBottomRightCorner_ResizesAndReportsTheNewArea()
        {
            // The corner moves by 151 and 61. That gives 400 + 151 = 551 by 300 + 61 = 361, which
            // the snapping to multiples of 2 turns into 550 by 360.
            var element = Drag(new FakeElement(), new Point(500, 400), new Point(651, 461));

            Assert.Equal(new Rect(100, 100, 550, 360), element.ElementPosition);
            Assert.Equal(1, element.Started);
            Assert.Equal(new[] { new Rect(100, 100, 550, 360) }, element.Completed);
            Assert.False(element.IsResizing);
        }

        [Fact]
        public void DraggingTheLeftEdge_KeepsTheRightEdge_AndStopsAtTheMinimumSize()
        {
            // Moving the left edge to 490 would leave a width of 10. The minimum of 64 holds
            // instead, and the right edge stays at 500, so X becomes 500 - 64 = 436.
            var element = Drag(new FakeElement(), new Point(100, 250), new Point(490, 250));

            Assert.Equal(new Rect(436, 100, 64, 300), element.ElementPosition);
        }

        [Fact]
        public void ForcedRatio_SetsTheHeightFromTheWidth()
        {
            // The right edge moves from 500 to 740, a width of 640, and 16:9 makes the height 640
            // * 9 / 16 = 360.
            var element = Drag(new FakeElement { Force16X9Ratio = true }, new Point(500, 400), new Point(740, 400));

            Assert.Equal(new Rect(100, 100, 640, 360), element.ElementPosition);
        }

        [Fact]
        public void ForcedRatio_OnTheBottomEdge_SetsTheWidthFromTheHeight_AndShrinksBothToFitTheMonitor()
        {
            // The bottom moves from 400 to 600, a height of 500, and 1:1 makes the width 500 as
            // well.
            var element = Drag(new FakeElement { Force1X1Ratio = true }, new Point(300, 400), new Point(300, 600));
            Assert.Equal(new Rect(100, 100, 500, 500), element.ElementPosition);

            var tooTall = Drag(new FakeElement { Force1X1Ratio = true }, new Point(300, 400), new Point(300, 1400));
            // A bottom at 1400 would be 1300 tall, but from y = 100 the 1080-high monitor leaves
            // only 980. Both sides shrink to 980 to keep the ratio.
            Assert.Equal(new Rect(100, 100, 980, 980), tooTall.ElementPosition);
        }

        [Fact]
        public void TheAreaStaysOnItsMonitor_AndWithinTheMaximumWhenScalingIsRestricted()
        {
            // Although the pointer ends on the second monitor, the area stays on its own: 1920 -
            // 100 = 1820 wide and 1080 - 100 = 980 high.
            var free = Drag(new FakeElement(), new Point(500, 400), new Point(2500, 1500));
            Assert.Equal(new Rect(100, 100, 1820, 980), free.ElementPosition);

            // With the restriction on, the 1280x720 maximum applies before the monitor limit.
            var restricted = Drag(new FakeElement { EnableScalingRestriction = true, MaxWidth = 1280, MaxHeight = 720 }, new Point(500, 400), new Point(2500, 1500));
            Assert.Equal(new Rect(100, 100, 1280, 720), restricted.ElementPosition);
        }

        [Fact]
        public void AClickOrAGrabAwayFromTheEdges_ChangesNothing()
        {
            // A move of 2 by 1 is under the 4-pixel threshold, so nothing changes and no
            // completion is reported.
            var click = Drag(new FakeElement(), new Point(500, 400), new Point(502, 401));
            Assert.Equal(new Rect(100, 100, 400, 300), click.ElementPosition);
            Assert.Empty(click.Completed);

            // The point (300, 250) is far more than 15 pixels from every edge, so pressing there
            // must not start a resize.
            var middle = new FakeElement { Mouse = new Point(300, 250) };
            new ResizeElementLogic(middle, new TwoScreens(), new DragDistance()).MouseDown();
            Assert.False(middle.IsResizing);
        }
    }

    public class HudLayoutTests
    {
        private static readonly Rect WorkArea = new Rect(0, 0, 1920, 1040);
        private static readonly Size Hud = new Size(400, 50);

        [Fact]
        public void TheHudGoesUnderTheArea_ElseAboveIt()
        {
            // The HUD is centred on the area, 400 + 800 / 2 - 400 / 2 = 600. It sits 10 pixels
            // under the area's bottom of 800, at 810.
            var below = HudLayout.Place(new Rect(400, 200, 800, 600), WorkArea, Hud, false, true);
            Assert.Equal(HudPlacement.Below, below.HudPlacement);
            Assert.Equal(new Point(600, 810), below.PrimaryHudPos);

            // Below this area, whose bottom is 1020, the HUD would end at 1080, past the work
            // area's 1040. It goes above instead, at 200 - 10 - 50 = 140.
            var above = HudLayout.Place(new Rect(400, 200, 800, 820), WorkArea, Hud, false, true);
            Assert.Equal(HudPlacement.Above, above.HudPlacement);
            Assert.Equal(new Point(600, 140), above.PrimaryHudPos);
        }

        [Fact]
        public void AFullScreenArea_TakesTheHudInside_LeftOfAReservedBottomRight()
        {
            // An area filling the work area leaves no room outside, so the HUD goes inside. It is
            // centred at 960 - 200 = 760 and placed 10 pixels above the bottom, at 1040 - 10 - 50
            // = 980.
            var inside = HudLayout.Place(new Rect(0, 0, 1920, 1040), WorkArea, Hud, false, true);
            Assert.Equal(HudPlacement.Inside, inside.HudPlacement);
            Assert.Equal(new Point(760, 980), inside.PrimaryHudPos);
            Assert.False(inside.ShouldMinimize);

            // With the fourth argument true, the HUD moves to 10 pixels from the left edge.
            Assert.Equal(new Point(10, 980), HudLayout.Place(new Rect(0, 0, 1920, 1040), WorkArea, Hud, true, true).PrimaryHudPos);
        }

        [Fact]
        public void AHudTooLargeForTheArea_IsMinimizedWhenItMayBe_AndStaysOnTheWorkArea()
        {
            // A 220-wide area can't take a 400-wide HUD. The HUD is minimized, and its X of 1520 =
            // 1920 - 400 keeps it on the work area.
            var narrow = new Rect(1700, 0, 220, 1040);
            var result = HudLayout.Place(narrow, WorkArea, Hud, false, true);
            Assert.True(result.ShouldMinimize);
            Assert.Equal(1520, result.PrimaryHudPos.X);

            // When the last argument is false, the HUD isn't minimized even though it doesn't fit.
            Assert.False(HudLayout.Place(narrow, WorkArea, Hud, false, false).ShouldMinimize);
            // A 120x40 HUD fits inside the narrow area: it is centred at 1700 + 110 - 60 = 1750
            // and placed 10 pixels above the bottom, at 1040 - 10 - 40 = 990.
            Assert.Equal(new Point(1750, 990), HudLayout.Place(narrow, WorkArea, new Size(120, 40), false, true).PrimaryHudPos);
        }
    }
}
