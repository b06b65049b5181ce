using System;
using System.Windows;

namespace RecorderUI
{
    /// <summary>
    /// The recording overlay as the host sees it (<see cref="RecordingWindowWrapper"/>).
    /// </summary>
    public interface IRecordingWindow
    {
        string AccessibilityWindowName { get; set; }
        bool AllowsTransparency { get; set; }
        bool ClickThruIfTransparent { get; set; }
        object DataContext { get; set; }
        ResourceDictionary CustomResources { get; set; }

        Window GetWindow();
        void Show();
        void Close();

        event EventHandler Closed;
    }

    /// <summary>
    /// DPI facts for the recorder (<see cref="DpiCheckerWrapper"/>); <see cref="Hud.HudPositioningContext"/> reads the
    /// HUD's size in pixels through it.
    /// </summary>
    public interface IDPIChecker
    {
        Rect ScaleUIPointToPixelTransformBounds(Rect src);
        MonitorAware.Models.Dpi GetSystemDpi();
        MonitorAware.Models.Dpi GetDpiFromRect(Rect sourceRect);
    }

    /// <summary>
    /// Where the webcam picture-in-picture sits in the recording.
    /// </summary>
    public enum PipPlacement
    {
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }
}
