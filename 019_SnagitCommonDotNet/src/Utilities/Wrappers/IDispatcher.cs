using System;
using System.Windows.Threading;

namespace SnagitCommonDotNet.Utilities.Wrappers
{
    /// <summary>
    /// Runs work on a UI thread; tests can replace it.
    /// </summary>
    public interface IDispatcher
    {
        void Invoke(Action action);
    }

    /// <summary>
    /// Passes through to a WPF <see cref="Dispatcher"/>.
    /// </summary>
    public sealed class DispatcherWrapper : IDispatcher
    {
        private readonly Dispatcher _dispatcher;

        public DispatcherWrapper(Dispatcher dispatcher)
        {
            _dispatcher = dispatcher;
        }

        public void Invoke(Action action)
        {
            _dispatcher.Invoke(action);
        }
    }
}
