/*
 * Declares a contract for watching a host window. Six events report activation, position changes,
 * hiding, the two closing stages and left mouse-button presses. Read-only properties and two
 * queries expose its state, native handle and DPI.
 */
using System;
using System.Windows;

namespace SnagitCommonDotNet.Utilities
{
    public interface IParentWindowWrapper
    {
        event EventHandler<WindowActivatedEventArgs> WindowActivated;
        event EventHandler<WindowPositionChangedEventArgs> WindowPositionChanged;
        event EventHandler WindowHidden;
        event EventHandler<WindowClosingEventArgs> WindowClosing;
        event EventHandler WindowBeforeClosing;
        event EventHandler MouseLeftButtonDown;

        bool IsWindowForegroundedAndVisible();
        bool IsApplicationActive();

        bool IsMaximized { get; }
        bool IsMinimized { get; }
        bool IsActive { get; }
        bool IsVisible { get; }
        IntPtr Handle { get; }
        int WindowDpi { get; }
    }
}
