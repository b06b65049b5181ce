using System.Diagnostics;

namespace Selection
{
    /// <summary>
    /// The timing of a capture: the host creates it with its timing controller and starts, pauses and resumes it
    /// (<see cref="ICaptureTiming"/>); the selection screen's timing events go to that controller.
    /// </summary>
    public class CaptureTiming : ICaptureTiming
    {
        public const string Event_CaptureWindowShow = "CaptureWindowShow";
        public const string Event_CaptureWindowGrayBitmap = "CaptureWindowGrayBitmap";

        private static CaptureTiming _current;

        private readonly ICaptureTimingController _controller;
        private readonly Stopwatch _stopwatch = new Stopwatch();

        public CaptureTiming(ICaptureTimingController controller)
        {
            _controller = controller;
            _current = this;
        }

        public void StartTiming()
        {
            _stopwatch.Restart();
        }

        public void PauseTiming()
        {
            _stopwatch.Stop();
        }

        public void ResumeTiming()
        {
            _stopwatch.Start();
        }

        public static void FireBeginCaptureEvent(string eventName)
        {
            _current?._controller.BeginCaptureEvent(eventName);
        }

        public static void FireEndCaptureEvent(string eventName)
        {
            _current?._controller.EndCaptureEvent(eventName);
        }

        /// <summary>Tells the host how long (milliseconds of timing, pauses left out) the selection window took to become visible.</summary>
        public static void FireCaptureWindowShown()
        {
            var timing = _current;
            timing?._controller.CaptureWindowShown((int)timing._stopwatch.ElapsedMilliseconds);
        }
    }
}
