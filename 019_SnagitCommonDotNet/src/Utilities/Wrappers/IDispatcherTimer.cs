using System;

namespace SnagitCommonDotNet.Utilities.Wrappers
{
    /// <summary>
    /// A dispatcher timer that tests can replace.
    /// </summary>
    public interface IDispatcherTimer
    {
        bool IsEnabled { get; set; }
        TimeSpan Interval { get; set; }
        event EventHandler Tick;
        void Start();
        void Stop();
    }
}
