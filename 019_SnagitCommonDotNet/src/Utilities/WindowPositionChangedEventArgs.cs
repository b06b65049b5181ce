/*
 * Event data that reports the window's maximised and minimised flags together, as passed to
 * NotifyPositionChanged.
 */
using System;

namespace SnagitCommonDotNet.Utilities
{
    public sealed class WindowPositionChangedEventArgs : EventArgs
    {
        public bool IsMaximized { get; }
        public bool IsMinimized { get; }

        public WindowPositionChangedEventArgs(bool isMaximized, bool isMinimized)
        {
            IsMaximized = isMaximized;
            IsMinimized = isMinimized;
        }
    }
}
