/*
 * Completes a selection synchronously inside StartSelection: the virtual screen bounds, converted
 * to pixels by ScaleUI, are raised as a fullscreen result with no window handle. SelectionCanceled
 * is never raised, and the settings are never read here.
 */
using System;
using System.Windows;
using ObsaDex.Win32;

namespace Selection
{
    /// <summary>
    /// Selects the whole virtual screen (in pixels) at once, without showing a window.
    /// </summary>
    public class FullscreenSelectionProvider : ISelectionProvider
    {
        public event EventHandler<SelectionEventArgs> SelectionCompleted;
        public event EventHandler SelectionCanceled;

        public SelectionWindowSettings SelectionWindowSettings { get; } = new SelectionWindowSettings();

        public void StartSelection()
        {
            var virtualScreen = new Rect(VirtualScreen.Left, VirtualScreen.Top, VirtualScreen.Width, VirtualScreen.Height);
            ScaleUI.ConvertPointsToPixels(ref virtualScreen);
            SelectionCompleted?.Invoke(this, new SelectionEventArgs(virtualScreen, IntPtr.Zero, true));
        }
    }
}
