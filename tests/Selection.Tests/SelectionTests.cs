/*
 * Tests for the screen-selection UI pieces. Each test builds its object directly and checks the
 * results against fixed numbers. The timing test sends static fire calls through a CaptureTiming
 * built on a recording controller and uses real sleeps, so its millisecond ranges are wide. The
 * other tests pin which preset resolution is suggested for a selection, where a 100x100 magnifier
 * lands on a 1920x1080 monitor, and which direction the scrolling view model prefers.
 */
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using Selection.UI;
using Xunit;

namespace Selection.Tests
{
    public class SelectionTests
    {
        /// <summary>
        /// Records what the capture timing passes on: begin and end events as prefixed strings in
        /// call order, and the last shown time, which stays -1 until a shown call arrives.
        /// </summary>
        private class TimingController : ICaptureTimingController
        {
            public readonly List<string> Events = new List<string>();
            public int ShownAfterMs = -1;

            public void CaptureWindowShown(int timeInMs) { ShownAfterMs = timeInMs; }
            public void BeginCaptureEvent(string eventName) { Events.Add("begin " + eventName); }
            public void EndCaptureEvent(string eventName) { Events.Add("end " + eventName); }
        }

        [Fact]
        public void CaptureTiming_ForwardsTheStepsToTheHostsController_AndLeavesPausesOutOfTheShownTime()
        {
            var controller = new TimingController();
            // The static Fire calls below take no instance, yet they reach this controller, so
            // constructing CaptureTiming is what links them to it.
            ICaptureTiming timing = new CaptureTiming(controller);

            timing.StartTiming();
            // Timing is paused straight after it starts, so the 300 ms sleep below must not count
            // toward the shown time.
            timing.PauseTiming();
            Thread.Sleep(300);
            CaptureTiming.FireBeginCaptureEvent(CaptureTiming.Event_CaptureWindowShow);
            CaptureTiming.FireEndCaptureEvent(CaptureTiming.Event_CaptureWindowShow);
            CaptureTiming.FireCaptureWindowShown();
            // Begin and end events are forwarded even while timing is paused.
            Assert.Equal(new[] { "begin CaptureWindowShow", "end CaptureWindowShow" }, controller.Events);
            // The 100 ms ceiling allows for scheduling slack; a value near 300 would mean the
            // paused time was counted.
            Assert.InRange(controller.ShownAfterMs, 0, 100);

            timing.ResumeTiming();
            // After resuming, the 150 ms sleep does count; the lower bound of 140 tolerates timer
            // granularity and the wide upper bound absorbs slow runs.
            Thread.Sleep(150);
            CaptureTiming.FireCaptureWindowShown();
            Assert.InRange(controller.ShownAfterMs, 140, 1000);
        }

        [Fact]
        public void Guidelines_SuggestTheResolutionWithinTwentyPercent()
        {
            var guidelines = new Guidelines();

            // 0.20 is the allowed tolerance, and 1300x700 is close enough to 1280x720 to get that
            // guide.
            var guide = guidelines.FindClosestResolutionByDistance(new Size(1300, 700), 0.20);

            Assert.Equal(new Size(1280, 720), guide.Size);
            Assert.Equal("1280x720", guide.ToString());
            // The expected 40 is the width gap of 20 plus the height gap of 20.
            Assert.Equal(40, guide.DistanceFrom(new Size(1300, 700)));
            // No guide lies within 20 percent of 1000x900, so the call returns null rather than a
            // distant guide.
            Assert.Null(guidelines.FindClosestResolutionByDistance(new Size(1000, 900), 0.20));
        }

        [Fact]
        public void Guidelines_LockedAspectRatio_TakeTheNextLargerResolutionOfThatRatio()
        {
            var guidelines = new Guidelines();

            // 1000x560 gets the next larger 16:9 guide, 1280x720, and 400x300 likewise gets the
            // 4:3 guide 640x480, with no padding in either case.
            Assert.Equal(new Size(1280, 720), guidelines.FindClosestResolutionForLockedAspectRatio(new Size(1000, 560), AspectRatio.AspectRatio16x9, 0).Size);
            Assert.Equal(new Size(640, 480), guidelines.FindClosestResolutionForLockedAspectRatio(new Size(400, 300), AspectRatio.AspectRatio4x3, 0).Size);
            // Within the unlocking padding the current guide holds although the selection grew past it.
            Assert.Equal(new Size(1280, 720), guidelines.FindClosestResolutionForLockedAspectRatio(new Size(1290, 725), AspectRatio.AspectRatio16x9, 20).Size);
            // No guide comes back for 500x500 at 1:1, and 4000x2200 exceeds every 16:9 guide
            // offered, so both calls return null.
            Assert.Null(guidelines.FindClosestResolutionForLockedAspectRatio(new Size(500, 500), AspectRatio.AspectRatio1x1, 0));
            Assert.Null(guidelines.FindClosestResolutionForLockedAspectRatio(new Size(4000, 2200), AspectRatio.AspectRatio16x9, 0));
        }

        [Fact]
        public void AspectRatio_NoneLocksNothing_TheOthersGiveWidthOverHeight()
        {
            // None's ratio is 0, the value for no locked ratio; the others are width divided by
            // height, for example 16/9 for 16:9.
            Assert.Equal(0.0, AspectRatio.AspectRatioNone.Ratio());
            Assert.Equal(1.0, AspectRatio.AspectRatio1x1.Ratio());
            Assert.Equal(16.0 / 9.0, AspectRatio.AspectRatio16x9.Ratio());
            Assert.Equal("4:3", AspectRatio.AspectRatio4x3.GetString());
        }

        /// <summary>
        /// Places a 100x100 magnifier on a 1920x1080 monitor at the origin and returns only its
        /// rectangle and orientation, discarding the other outputs.
        /// </summary>
        private static Rect PlaceMagnifier(Point point, Point anchor, out MagnifierOrientation orientation)
        {
            new MagnifierPositioner().GetMagnifierPosition(point, anchor, new Size(100, 100), new Size(10, 10), new Size(0, 0), new Size(0, 0),
                new Size(50, 12), 25, new Rect(0, 0, 1920, 1080), out orientation, out _, out Rect magnifier, out _, out _);
            return magnifier;
        }

        [Fact]
        public void MagnifierPositioner_KeepsTheMagnifierOnTheMonitor()
        {
            // These cases use an anchor at positive infinity for no selection being dragged.
            var noAnchor = new Point(double.PositiveInfinity, double.PositiveInfinity);

            // Near the top-left corner the magnifier sits 10 px right of and below the cursor (50
            // + 10 = 60 on both axes), with top-down orientation.
            Assert.Equal(new Rect(60, 60, 100, 100), PlaceMagnifier(new Point(50, 50), noAnchor, out var orientation));
            Assert.Equal(MagnifierOrientation.TopDown, orientation);

            // Near the bottom-right corner it flips above and to the left: 1900 - 10 - 100 = 1790
            // and 1070 - 10 - 100 = 960, so the whole box stays inside 1920x1080.
            Assert.Equal(new Rect(1790, 960, 100, 100), PlaceMagnifier(new Point(1900, 1070), noAnchor, out orientation));
            Assert.Equal(MagnifierOrientation.BottomUp, orientation);

            // Room everywhere: below and to the left of the cursor.
            Assert.Equal(new Rect(890, 510, 100, 100), PlaceMagnifier(new Point(1000, 500), noAnchor, out orientation));
        }

        [Fact]
        public void MagnifierPositioner_WhileDraggingLeftAndDown_MovesOffTheSelection()
        {
            // Dragging from the anchor (1100,400) to (1000,500) moves left and down. The magnifier
            // then goes right at 1000 + 10 = 1010 instead of left at 890, and below at 510, away
            // from the selection.
            Assert.Equal(new Rect(1010, 510, 100, 100), PlaceMagnifier(new Point(1000, 500), new Point(1100, 400), out var orientation));
            Assert.Equal(MagnifierOrientation.TopDown, orientation);
        }

        [Fact]
        public void ScrollingViewModel_PrefersBothDirections_ThenVertical_ThenHorizontal_AndHighlightsTheHoveredOnes()
        {
            // IsAllowed is set first. With Scrollable left at its default, nothing is scrollable
            // and the best direction is None.
            var scrolling = new ScrollingViewModel { IsAllowed = true };
            Assert.False(scrolling.IsScrollable);
            Assert.Equal(ScrollDirections.None, scrolling.BestAvailableScrollDirection);

            scrolling.Scrollable = ScrollDirections.Horizontal;
            Assert.True(scrolling.IsScrollable);
            Assert.Equal(ScrollDirections.Horizontal, scrolling.BestAvailableScrollDirection);

            scrolling.Scrollable = ScrollDirections.Vertical;
            Assert.Equal(ScrollDirections.Vertical, scrolling.BestAvailableScrollDirection);

            // Both wins over either single direction once it is available.
            scrolling.Scrollable = ScrollDirections.Both;
            Assert.Equal(ScrollDirections.Both, scrolling.BestAvailableScrollDirection);

            Assert.True(scrolling.IsNotHighlightingScrollDirection);

            // Highlighting Both turns on each single-direction flag and clears the
            // not-highlighting flag.
            scrolling.HighlightingScrollDirections = ScrollDirections.Both;
            Assert.True(scrolling.IsHighlightingVerticalScrollDirection);
            Assert.True(scrolling.IsHighlightingHorizontalScrollDirection);
            Assert.False(scrolling.IsNotHighlightingScrollDirection);
        }
    }
}
