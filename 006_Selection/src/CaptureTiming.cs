using System;

namespace Selection
{
    /// <summary>
    /// Forwards the timing events of the selection screen to the host's timing controller, when the host set one.
    /// </summary>
    public static class CaptureTiming
    {
        public const string Event_CaptureWindowShow = "CaptureWindowShow";
        public const string Event_CaptureWindowGrayBitmap = "CaptureWindowGrayBitmap";

        public static ICaptureTimingController Controller { get; set; }

        public static void FireBeginCaptureEvent(string eventName)
        {
            Controller?.BeginCaptureEvent(eventName);
        }

        public static void FireEndCaptureEvent(string eventName)
        {
            Controller?.EndCaptureEvent(eventName);
        }

        /// <summary>Tells the host when (milliseconds since the system started) the selection window became visible.</summary>
        public static void FireCaptureWindowShown()
        {
            Controller?.CaptureWindowShown(Environment.TickCount);
        }
    }
}
