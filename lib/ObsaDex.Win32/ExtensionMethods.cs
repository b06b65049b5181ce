using System.Windows;

namespace ObsaDex.Win32.ExtensionMethods
{
    /// <summary>Conversions between the native structures and WPF's.</summary>
    public static class NativeStructureExtensions
    {
        public static Rect ToRect(this RECT rect) => new Rect(rect.Left, rect.Top, rect.Width, rect.Height);
    }
}
