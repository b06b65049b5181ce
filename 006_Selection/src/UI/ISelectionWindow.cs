using System.Windows;

namespace Selection.UI
{
    /// <summary>
    /// The full-screen selection window: window coordinates are WPF points from the virtual screen's corner, screen coordinates are pixels.
    /// </summary>
    public interface ISelectionWindow
    {
        object DataContext { get; set; }

        void Show();
        void Close();

        Rect ScreenToWindow(Rect rectScreen);
        Point ScreenToWindow(Point ptScreen);
        Size ScreenToWindow(Size sizeScreen);
        Rect WindowToScreen(Rect rectWindow);
        Point WindowToScreen(Point ptWindow);
        Size WindowToScreen(Size sizeWindow);
    }

    public interface ISelectionWindowFactory
    {
        ISelectionWindow CreateSelectionWindow();
    }
}
