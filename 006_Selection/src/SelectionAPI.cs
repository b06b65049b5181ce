using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media.Imaging;
using CodeGeneration;

namespace Selection
{
    /// <summary>
    /// Interface for capture timing
    /// </summary>
    [GenerateInteropInterface]
    public interface ICaptureTiming
    {
        void StartTiming();
        void PauseTiming();
        void ResumeTiming();
    }

    [GenerateInterop(GenerateWrappers.Managed, StringType.Unicode)]
    public interface ICaptureTimingController
    {
        void CaptureWindowShown(int timeInMs);
        void BeginCaptureEvent(string eventName);
        void EndCaptureEvent(string eventName);
    }

    /// <summary>
    /// This is the interface that allows the image to be repeatedly written to from a decoding thread.  It is a dispatcher object so it cannot be used on any thread.
    /// </summary>
    public interface IScreenBitmap
    {
        void RefreshBitmap();
        void DestroyBitmap();
        BitmapSource GetCurrentBitmap();
    }

    /// <summary>
    /// This is the interface that allows the image to be repeatedly written to from a decoding thread.  It is a dispatcher object so it cannot be used on any thread.
    /// </summary>
    [GenerateInteropController]
    public interface IScreenBitmapController
    {
        void RefreshBitmap();
        void DestroyBitmap();
        IntPtr GetCurrentBitmapHandle();
    }


    [GenerateInteropInterface]
    public interface IScreenBitmapWrapper
    {
        void RefreshCachedScreenBitmap();
    }

    public interface IObjectFinder
    {
        void ClearCache();
        Task<bool> UpdateCacheForWindowAsync(IntPtr HWnd);
        Rect GetObjectRectAtPoint(System.Windows.Point point, IntPtr HWnd);
    }

    public interface IScreenFinder
    {
        double VirtualScreenWidth { get; }
        double VirtualScreenHeight { get; }

        Rect GetScreenRectFromPoint(System.Windows.Point pt);
    }

    public interface IScrollDetector
    {
        Task<UI.ScrollDirections> GetWindowScrollDirectionsAsync(IntPtr hWnd);
    }
}
