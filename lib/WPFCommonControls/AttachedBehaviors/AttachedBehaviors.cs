using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls.Primitives;
using Microsoft.Xaml.Behaviors;

namespace WPFCommonControls.AttachedBehaviors
{
    /// <summary>
    /// On a close button: closes the window it is in, setting DialogResult first when one is
    /// given (which only a window shown as a dialog accepts).
    /// </summary>
    public class WindowCloser : Behavior<ButtonBase>
    {
        public bool? DialogResult { get; set; }

        protected override void OnAttached()
        {
            AssociatedObject.Click += OnClick;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.Click -= OnClick;
        }

        private void OnClick(object sender, RoutedEventArgs e)
        {
            Window window = Window.GetWindow(AssociatedObject);
            if (window == null)
                return;
            if (DialogResult.HasValue)
                window.DialogResult = DialogResult;
            else
                window.Close();
        }
    }

    /// <summary>
    /// Popups marked with StaysOpenOnClick stay open while the user clicks inside them;
    /// ClosePopupsIfNecessary closes those the mouse is no longer over (or all, when forced).
    /// </summary>
    public static class PopupStaysOpenOnClickBehavior
    {
        public static readonly DependencyProperty StaysOpenOnClickProperty = DependencyProperty.RegisterAttached(
            "StaysOpenOnClick", typeof(bool), typeof(PopupStaysOpenOnClickBehavior), new PropertyMetadata(false, OnStaysOpenOnClickChanged));

        private static readonly List<Popup> Popups = new List<Popup>();

        public static bool GetStaysOpenOnClick(Popup popup) => (bool)popup.GetValue(StaysOpenOnClickProperty);

        public static void SetStaysOpenOnClick(Popup popup, bool value) => popup.SetValue(StaysOpenOnClickProperty, value);

        public static void ClosePopupsIfNecessary(bool forceClose)
        {
            foreach (Popup popup in Popups.Where(p => p.IsOpen).ToList())
            {
                if (forceClose || popup.Child == null || !popup.Child.IsMouseOver)
                    popup.IsOpen = false;
            }
        }

        private static void OnStaysOpenOnClickChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var popup = (Popup)d;
            Popups.Remove(popup);
            if ((bool)e.NewValue)
            {
                popup.StaysOpen = true;
                Popups.Add(popup);
            }
        }
    }
}
