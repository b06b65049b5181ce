/*
 * Tracks the state of the application's root window and resolves a parent window handle. The host
 * reports changes through the Notify methods. These store the maximised, minimised and active
 * flags through SetProperty, then raise the matching events. SetRootHandle records the root HWND
 * and reads its DPI, so it must run before UpdateDpi and the root-based checks return meaningful
 * values. Handle walks on the UI thread from the currently active window to a usable parent, and
 * falls back to the root window.
 */
using System;
using System.Diagnostics;
using Identity.Product.UI.Interfaces;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using ObsaDex.DPI;
using ObsaDex.Win32;
using WPFCommonViewModel.ViewModel;
using Window = System.Windows.Window;

namespace SnagitCommonDotNet.Utilities
{
    internal sealed class ParentWindowWrapper : ViewModelBase, IParentWindowWrapper, IParentWindowWrapperInterop
    {
        public event EventHandler<WindowActivatedEventArgs> WindowActivated;
        public event EventHandler<WindowPositionChangedEventArgs> WindowPositionChanged;
        public event EventHandler WindowHidden;
        public event EventHandler<WindowClosingEventArgs> WindowClosing;
        public event EventHandler WindowBeforeClosing;
        public event EventHandler MouseLeftButtonDown;
        
        /// <summary>
        /// HWND of the root window. It is zero until SetRootHandle is called, and it is the
        /// fallback result of Handle.
        /// </summary>
        private IntPtr _rootWindowHandle;
        private bool _isMaximized;
        private bool _isMinimized;
        private bool _isActive;
        private int  _windowDpi;

        public void SetRootHandle(IntPtr handle)
        {
            _rootWindowHandle = handle;
            UpdateDpi();
        }

        public void NotifyWindowActivated(bool activated)
        {
            // The flag is updated before the event, so handlers that read IsActive see the new
            // value.
            IsActive = activated;
            WindowActivated?.Invoke(this, new WindowActivatedEventArgs(activated));
        }

        public void NotifyPositionChanged(bool isMaximized, bool isMinimized)
        {
            IsMaximized = isMaximized;
            IsMinimized = isMinimized;
            WindowPositionChanged?.Invoke(this, new WindowPositionChangedEventArgs(isMaximized, isMinimized));
        }

        public void NotifyWindowHidden()
        {
            WindowHidden?.Invoke(this, EventArgs.Empty);
        }

        public void NotifyBeforeWindowClosing()
        {
            WindowBeforeClosing?.Invoke(this, EventArgs.Empty);
        }

        public void NotifyWindowClosing(bool runningInBackground)
        {
            WindowClosing?.Invoke(this, new WindowClosingEventArgs(runningInBackground));
        }

        public void NotifyMouseLButtonDown()
        {
            MouseLeftButtonDown?.Invoke(this, EventArgs.Empty);
        }

        public void UpdateDpi()
        {
            // Reads the DPI of the root window only, not of the window that Handle resolves; call
            // it again to pick up a DPI change.
            WindowDpi = DPIPerMonitor.GetDpiForWindow(_rootWindowHandle);
        }

        public bool IsWindowForegroundedAndVisible()
        {
            // Checks the root window itself, so a foreground dialog owned by it yields false.
            return _rootWindowHandle == User32.GetForegroundWindow() && User32.IsWindowVisible(_rootWindowHandle);
        }
        
        public bool IsApplicationActive()
        {
            IntPtr foregroundWindow = User32.GetForegroundWindow();
            // GetForegroundWindow can return zero, for example while activation is changing; this
            // is treated as inactive.
            if (foregroundWindow == IntPtr.Zero)
            {
                return false;
            }
            // Compares the foreground window's owning process with this process, so any window of
            // this process counts, not only the root.
            int windowId = Process.GetCurrentProcess().Id;
            User32.GetWindowThreadProcessId(foregroundWindow, out uint foregroundWindowId);
            return foregroundWindowId == windowId;
        }
        
        public bool IsMaximized
        {
            get => _isMaximized;
            private set => SetProperty(ref _isMaximized, value);
        }

        public bool IsMinimized
        {
            get => _isMinimized;
            private set => SetProperty(ref _isMinimized, value);
        }

        public bool IsActive
        {
            get => _isActive;
            private set => SetProperty(ref _isActive, value);
        }

        /// <summary>
        /// Evaluates Handle, so each read walks the window chain on the UI thread.
        /// </summary>
        public bool IsVisible => User32.IsWindowVisible(Handle);

        public IntPtr Handle
        {
            get
            {
                // The walk starts at the active window. A WPF Window marked with
                // IgnoreWindowForParentingAttribute moves to its Win32 parent, and an IWindow root
                // visual jumps to its ParentHwnd. Anything else ends the walk and is used,
                // including a non-WPF window for which FromHwnd gives null.
                IntPtr parentHandle = IntPtr.Zero;
                UtilityMethods.CallOnUIThread(() =>
                {
                    parentHandle = User32.GetActiveWindow();
                    while (parentHandle != IntPtr.Zero)
                    {
                        Visual visual = HwndSource.FromHwnd(parentHandle)?.RootVisual;
                        if (visual is Window window && ShouldIgnore(window))
                        {
                            parentHandle = User32.GetParent(parentHandle);
                            continue;
                        }

                        if (!(visual is IWindow iwindow))
                        {
                            break;
                        }
                        // Example: an active IWindow whose ParentHwnd is zero ends the loop at
                        // zero, so the root handle is returned.
                        parentHandle = iwindow.ParentHwnd;
                    }
                }, true);

                // GetActiveWindow only sees windows of the calling thread's queue. A zero result
                // there, or a chain that ran out, falls back to the root window.
                return parentHandle != IntPtr.Zero ? parentHandle : _rootWindowHandle;
            }
        }

        public int WindowDpi
        {
            get => _windowDpi;
            private set => SetProperty(ref _windowDpi, value);
        }

        private static bool ShouldIgnore(Window window)
        {
            // GetCustomAttribute without an inherit argument also searches base classes, so
            // subclasses of a marked window are skipped too.
            return Attribute.GetCustomAttribute(window.GetType(), typeof(IgnoreWindowForParentingAttribute)) != null;
        }
    }
}
