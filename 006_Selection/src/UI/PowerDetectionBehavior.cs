/*
 * Exposes whether the machine is on battery power as an attached property. When the window loads,
 * PowerDetection.IsOnBattery is read once and the result is written to the window. Because the
 * metadata has Inherits, elements inside the window read the same value. The value is false until
 * load and is not refreshed afterwards.
 */
using System.Windows;
using Microsoft.Xaml.Behaviors;
using ObsaDex.WinForms;

namespace Selection.UI
{
    class PowerDetectionBehavior : Behavior<Window>
    {
        /// <summary>
        /// AffectsRender makes a change of the value trigger a redraw, and Inherits passes it down
        /// the element tree.
        /// </summary>
        public static readonly DependencyProperty IsOnBatteryProperty =
            DependencyProperty.RegisterAttached("IsOnBattery",
                                            typeof(bool),
                                            typeof(PowerDetectionBehavior),
                                            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

        public static void SetIsOnBattery(UIElement element, bool value)
        {
            element.SetValue(IsOnBatteryProperty, value);
        }

        public static bool GetIsOnBattery(UIElement element)
        {
            return (bool)element.GetValue(IsOnBatteryProperty);
        }

        private void AssociatedObject_Loaded(object sender, RoutedEventArgs e)
        {
            bool onBattery = PowerDetection.IsOnBattery();
            SetIsOnBattery(AssociatedObject, onBattery);
        }

        protected override void OnAttached()
        {
            if (AssociatedObject == null) { return; }

            AssociatedObject.Loaded += AssociatedObject_Loaded;
        }

        protected override void OnDetaching()
        {
            if (AssociatedObject == null) { return; }

            AssociatedObject.Loaded -= AssociatedObject_Loaded;
        }
    }
}
