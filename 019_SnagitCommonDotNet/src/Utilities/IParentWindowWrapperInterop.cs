/*
 * Declares the inbound side of a wrapped parent window. A caller supplies the native root handle
 * and pushes activation, position, hide, closing, mouse-button and DPI changes through these
 * methods.
 */
using System;

namespace SnagitCommonDotNet.Utilities
{
    /// <summary>
    /// A generic interface that encapsulates a parent window
    /// </summary>
    public interface IParentWindowWrapperInterop
    {
        void SetRootHandle(IntPtr handle);
        void NotifyWindowActivated(bool activated);
        void NotifyPositionChanged(bool isMaximized, bool isMinimized);
        void NotifyWindowHidden();
        void NotifyBeforeWindowClosing();
        void NotifyWindowClosing(bool runningInBackground);
        void NotifyMouseLButtonDown();
        void UpdateDpi();
    }
}
