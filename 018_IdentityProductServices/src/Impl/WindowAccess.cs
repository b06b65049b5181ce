/*
 * Lazily fetches one window of a fixed WindowType from an IWindowFactory on the first read of
 * Window and caches it, reparenting it on each read to the provider's handle when that handle is
 * nonzero and different. With automatic lifetime on, the window's Closed event clears its
 * ViewModel and the cache, so the next read builds a new window; Shutdown does the same after
 * setting ModalResult and calling the window's Shutdown.
 */
using System;
using System.Diagnostics;
using Identity.Product.UI.Interfaces;

namespace Identity.Product.Services.Impl
{
    internal class WindowAccess<T>
        where T : IWindow
    {

        private IWindow _window;
        private readonly IWindowFactory _wndFactory;
        private readonly WindowType _windowType;
        private readonly Func<IntPtr> _parentWindowProvider;
        private readonly bool _managedWnd;

        public WindowAccess(IWindowFactory wndFactory, WindowType windowType, Func<IntPtr> parentWindowProvider, bool autoManageWindowLifetime = true)
        {
            _wndFactory = wndFactory;
            _windowType = windowType;
            _parentWindowProvider = parentWindowProvider;
            _managedWnd = autoManageWindowLifetime;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Window
        {
            get
            {
                if (_window == null)
                {
                    _window = _wndFactory.GetWindow(_windowType);
                    // When lifetime isn't auto-managed, a closed window stays cached and is
                    // returned by later reads until Shutdown runs.
                    if (_managedWnd)
                    {
                        _window.Closed += (_,__) =>
                        {
                            _window.ViewModel = null;
                            _window = null;
                        };
                    }
                }

                if (_parentWindowProvider != null)
                {
                    var parentHwnd = _parentWindowProvider();
                    if (!parentHwnd.Equals(IntPtr.Zero) && !parentHwnd.Equals(_window.ParentHwnd))
                    {
                        _window.ParentHwnd = parentHwnd;
                    }
                }
                // Throws InvalidCastException if the factory returns a window that isn't a T.
                return (T)_window;
            }
        }


        public bool HasWindow { get { return _window != null; } }


        public void Shutdown(Outcome outcome = Outcome.OkClicked)
        {
            if (HasWindow)
            {
                _window.ModalResult = outcome;
                _window.Shutdown();
                _window.ViewModel = null;
                _window = null;
            }
        }
    }
}
