/*
 * Event data for window closing; RunningInBackground has a setter, so handlers may change it.
 */
using System;

namespace SnagitCommonDotNet.Utilities
{
    public sealed class WindowClosingEventArgs : EventArgs
    {
        public bool RunningInBackground { get; set; } 

        public WindowClosingEventArgs(bool runningInBackground)
        {
            RunningInBackground = runningInBackground;
        }
    }
}
