/*
 * Attached property that lets a binding drive a Window's DialogResult. When the value changes on a
 * Window, the callback copies it into Window.DialogResult.
 */
using System.Windows;

namespace SnagitCommonDotNet.OfflineActivation.ReusableDialog.AttachedProperties
{
    public static class DialogCloser
    {
        public static readonly DependencyProperty DialogResultProperty =
            DependencyProperty.RegisterAttached("DialogResult", typeof(bool?),
            typeof(DialogCloser),
            new PropertyMetadata(DialogResultChanged));

        public static void SetDialogResult(Window target, bool? value)
        {
            target.SetValue(DialogResultProperty, value);
        }

        public static bool? GetDialogResult(Window target)
        {
            return (bool?)target.GetValue(DialogResultProperty);
        }

        private static void DialogResultChanged(
            DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            // The callback runs only when the value changes. Targets that are not a Window are
            // ignored, and a null value is passed through as null.
            if (d is Window window)
             window.DialogResult = e.NewValue as bool?;
        }
    }
}
