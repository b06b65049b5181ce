using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows;
using System.Windows.Media;

namespace WPFCommonControls.ExtensionMethods
{
    /// <summary>How a control is found: by its exact tooltip, by a tooltip that contains the text, or by name.</summary>
    public enum ControlIdMode
    {
        ExactToolTip,
        FuzzyToolTip,
        Name
    }

    public enum ControlOrientation
    {
        Horizontal,
        Vertical
    }

    public static class WindowExtensions
    {
        /// <summary>Moves the window's top-left corner to (left, top), in points.</summary>
        public static void MoveWindow(this Window window, double left, double top)
        {
            window.Left = left;
            window.Top = top;
        }
    }

    public static class VisualTreeExtensions
    {
        /// <summary>The nearest ancestor of type T in the visual tree (the logical tree past its end), or null.</summary>
        public static T FindVisualAncestor<T>(this DependencyObject element) where T : DependencyObject
        {
            DependencyObject current = GetParent(element);
            while (current != null && !(current is T))
                current = GetParent(current);
            return (T)current;
        }

        /// <summary>Every descendant of type T in the visual tree, depth first.</summary>
        public static IEnumerable<T> FindChildrenInVisualTree<T>(this DependencyObject element) where T : DependencyObject
        {
            var found = new List<T>();
            var pending = new Stack<DependencyObject>();
            pending.Push(element);
            while (pending.Count > 0)
            {
                DependencyObject current = pending.Pop();
                int count = current is Visual || current is System.Windows.Media.Media3D.Visual3D ? VisualTreeHelper.GetChildrenCount(current) : 0;
                for (int i = count - 1; i >= 0; i--)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(current, i);
                    if (child is T match)
                        found.Add(match);
                    pending.Push(child);
                }
            }
            return found;
        }

        private static DependencyObject GetParent(DependencyObject element)
        {
            if (element is Visual || element is System.Windows.Media.Media3D.Visual3D)
                return VisualTreeHelper.GetParent(element) ?? LogicalTreeHelper.GetParent(element);
            return LogicalTreeHelper.GetParent(element);
        }
    }

    public static class BitmapExtensions
    {
        /// <summary>
        /// A copy of the bitmap at width by height; with keepAspectRatio the copy fits inside that
        /// box instead, its sides in the source's proportion.
        /// </summary>
        public static Bitmap ResizeBitmap(this Bitmap source, int width, int height, bool keepAspectRatio)
        {
            if (keepAspectRatio)
            {
                double scale = Math.Min((double)width / source.Width, (double)height / source.Height);
                width = Math.Max(1, (int)Math.Round(source.Width * scale));
                height = Math.Max(1, (int)Math.Round(source.Height * scale));
            }
            var result = new Bitmap(width, height);
            using (Graphics graphics = Graphics.FromImage(result))
            {
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.DrawImage(source, 0, 0, width, height);
            }
            return result;
        }
    }

    public static class CollectionExtensions
    {
        public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> source)
        {
            return new ObservableCollection<T>(source);
        }
    }

    public static class NumberExtensions
    {
        /// <summary>The value, or min or max where it lies outside them.</summary>
        public static int Clamp(this int value, int min, int max)
        {
            return value < min ? min : value > max ? max : value;
        }
    }
}
