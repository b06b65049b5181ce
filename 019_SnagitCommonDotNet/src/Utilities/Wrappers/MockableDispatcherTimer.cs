/*
 * Wraps a WPF DispatcherTimer behind IDispatcherTimer so that code depending on the interface can
 * be given a substitute timer. The explicit interface members only forward to the base timer,
 * whose priority defaults to Background.
 */
using System.Windows.Threading;

namespace SnagitCommonDotNet.Utilities.Wrappers
{
    public class MockableDispatcherTimer : DispatcherTimer, IDispatcherTimer
    {
        public MockableDispatcherTimer(DispatcherPriority dispatcherPriority = DispatcherPriority.Background)
            : base(dispatcherPriority)
        {
        }

        /// <summary>
        /// Explicit implementation: callers holding the class type use DispatcherTimer's own
        /// members, and those holding the interface reach them through these forwards.
        /// </summary>
        bool IDispatcherTimer.IsEnabled
        {
            get => IsEnabled;
            set => IsEnabled = value;
        }

        System.TimeSpan IDispatcherTimer.Interval
        {
            get => Interval;
            set => Interval = value;
        }

        event System.EventHandler IDispatcherTimer.Tick
        {
            add => Tick += value;
            remove => Tick -= value;
        }

        void IDispatcherTimer.Start()
        {
            Start();
        }

        void IDispatcherTimer.Stop()
        {
            Stop();
        }
    }
}
