/*
 * Tags the native window with a named window property once it loads and removes that property when
 * the window is destroyed. The name comes from PropName, which defaults to "Property", and the
 * stored value is 1. A message hook on the window's HwndSource watches for WM_DESTROY and calls
 * RemoveProp there.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using Microsoft.Xaml.Behaviors;
using ObsaDex.Win32;

namespace Selection.UI
{
    public class SetWindowPropBehavior : Behavior<Window>
    {
        protected override void OnAttached()
        {
            if (AssociatedObject == null) { return; }

            AssociatedObject.Loaded += AssociatedObject_Loaded;
        }

        public static readonly DependencyProperty PropNameProperty = DependencyProperty.Register("PropName", typeof(string), typeof(SetWindowPropBehavior),
            new PropertyMetadata("Property"));

        /// <summary>
        /// PropName is read when the window loads and again when it is destroyed, so it must be set
        /// before load for the property to be set under that name.
        /// </summary>
        public string PropName
        {
            get { return (string)GetValue(PropNameProperty); }
            set { SetValue(PropNameProperty, value); }
        }

        private void AssociatedObject_Loaded(object sender, RoutedEventArgs e)
        {
            IntPtr hwnd = new WindowInteropHelper(AssociatedObject).Handle;
            User32.SetProp(hwnd, PropName, new IntPtr(1));
            // If there is no handle or no HwndSource, no hook is added and this behavior does not
            // remove the property later.
            var source = hwnd == IntPtr.Zero ? null : HwndSource.FromHwnd(hwnd);
            if (source == null)
            {
                return;
            }

            source.AddHook(WndProc);
        }

        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == 0x0002) // WM_DESTROY
            {
                var helper = new WindowInteropHelper(AssociatedObject);
                User32.RemoveProp(helper.Handle, PropName);
            }

            // The hook returns zero and leaves handled unset, so every message, WM_DESTROY
            // included, continues to normal processing.
            return IntPtr.Zero;
        }

        protected override void OnDetaching()
        {
            if (AssociatedObject == null) { return; }

            AssociatedObject.Loaded -= AssociatedObject_Loaded;
        }
    }
}
