using System;
using System.Windows;
using System.Windows.Media;

namespace WPFCommonControls.Views
{
    /// <summary>Searches of the visual tree.</summary>
    public class VisualTree
    {
        public static VisualTree Instance { get; } = new VisualTree();

        /// <summary>The nearest ancestor of type T for which predicate holds, or null.</summary>
        public T FindVisualAncestor<T>(DependencyObject element, Func<DependencyObject, bool> predicate) where T : DependencyObject
        {
            DependencyObject current = element == null ? null : VisualTreeHelper.GetParent(element);
            while (current != null)
            {
                if (current is T match && predicate(match))
                    return match;
                current = VisualTreeHelper.GetParent(current);
            }
            return null;
        }
    }
}
