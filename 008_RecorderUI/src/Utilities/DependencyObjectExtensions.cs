/*
 * Adds a typed GetValue extension that reads a dependency property's value and casts it to T.
 */
using System.Windows;

namespace RecorderUI.Utilities
{
    public static class DependencyObjectExtensions
    {
        public static T GetValue<T>(this DependencyObject obj, DependencyProperty dp)
        {
            return (T)obj.GetValue(dp);
        }
    }
}
