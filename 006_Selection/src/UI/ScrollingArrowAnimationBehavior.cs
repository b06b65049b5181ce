/*
 * Runs a storyboard on the associated element only while three conditions hold, and pauses it
 * otherwise. On Loaded it creates a PropertyChangeNotifier for each of three attached properties:
 * software rendering, on battery, and ScrollingControl.IsAnimating. A change to any of them leads
 * to UpdateAnimation, and Unloaded disposes all three. The storyboard is begun once and afterwards
 * only paused and resumed.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;
using Microsoft.Xaml.Behaviors;

namespace Selection.UI
{
    public class ScrollingArrowAnimationBehavior : Behavior<FrameworkElement>
    {
        private PropertyChangeNotifier notifySoftwareRendering;
        private PropertyChangeNotifier notifyPower;
        private PropertyChangeNotifier notifyAnimated;

        /// <summary>
        /// The storyboard that UpdateAnimation begins, pauses and resumes on the associated
        /// element.
        /// </summary>
        public static readonly DependencyProperty StoryboardProperty = DependencyProperty.Register("Storyboard", typeof(Storyboard), typeof(ScrollingArrowAnimationBehavior), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Set on the first Begin and never cleared, so a later load resumes the storyboard rather
        /// than restarting it.
        /// </summary>
        private bool _hasStoryboardStarted;

        protected override void OnAttached()
        {
            AssociatedObject.Loaded += AssociatedObject_Loaded;
            AssociatedObject.Unloaded += AssociatedObject_Unloaded;
        }        

        protected override void OnDetaching()
        {
            AssociatedObject.Loaded -= AssociatedObject_Loaded;
            AssociatedObject.Unloaded -= AssociatedObject_Unloaded;
        }

        public Storyboard Storyboard
        {
            get { return (Storyboard)GetValue(StoryboardProperty); }
            set { SetValue(StoryboardProperty, value); }
        }

        private void AssociatedObject_Loaded(object sender, RoutedEventArgs e)
        {
            notifySoftwareRendering = new PropertyChangeNotifier(AssociatedObject, SoftwareRenderingDetectionBehavior.SoftwareRenderingProperty);
            notifySoftwareRendering.ValueChanged += AnimationValueChanged;

            notifyPower = new PropertyChangeNotifier(AssociatedObject, PowerDetectionBehavior.IsOnBatteryProperty);
            notifyPower.ValueChanged += AnimationValueChanged;

            notifyAnimated = new PropertyChangeNotifier(AssociatedObject, ScrollingControl.IsAnimatingProperty);
            notifyAnimated.ValueChanged += AnimationValueChanged;

            UpdateAnimation();
        }

        private void AssociatedObject_Unloaded(object sender, RoutedEventArgs e)
        {
            notifyAnimated.Dispose();
            notifyPower.Dispose();
            notifySoftwareRendering.Dispose();
            base.OnDetaching();
        }

        private void AnimationValueChanged(object sender, EventArgs e)
        {
            UpdateAnimation();
        }

        private void UpdateAnimation()
        {
            // Software rendering, battery power or IsAnimating being false each stops the
            // animation on its own. A pause before the first Begin is skipped, since nothing is
            // running yet.
            if (SoftwareRenderingDetectionBehavior.GetIsSoftwareRendering(AssociatedObject) ||
                PowerDetectionBehavior.GetIsOnBattery(AssociatedObject) ||
                !ScrollingControl.GetIsAnimating(AssociatedObject))
            {
                if (_hasStoryboardStarted)
                {
                    Storyboard.Pause(AssociatedObject);
                }
            }
            else
            {
                if (_hasStoryboardStarted)
                {
                    Storyboard.Resume(AssociatedObject);
                }
                else
                {
                    // Begin with isControllable set to true is needed for the later Pause and
                    // Resume calls on the same element to take effect.
                    Storyboard.Begin(AssociatedObject, true);
                    _hasStoryboardStarted = true;
                }
            }
        }
    }
}
