/*
 * Plays a video in a MediaElement from the VideoPath property by giving the element a looping
 * media clock. Attaching and every VideoPath change both go through one method, which does nothing
 * until the behavior is attached. An empty or null path collapses the element and clears its
 * clock. Otherwise the path is resolved under a folder named for the current UI culture in the
 * application base directory, and a MediaTimeline repeating forever supplies a new clock.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Microsoft.Xaml.Behaviors;

namespace SnagitCommonDotNet.FeatureSpotlight
{
    /// <summary>
    /// Behavior that waits until it's properly initialized before starting a video. This fixes 2 issues: the video
    /// not repeating, and black frames flashing at the beginning of the video.
    /// </summary>
    internal class VideoLoaderBehavior : Behavior<MediaElement>
    {
        /// <summary>
        /// The default is null, so a behavior with no path set collapses its element when attached.
        /// </summary>
        public static readonly DependencyProperty VideoPathProperty = DependencyProperty.Register("VideoPath", typeof(string), typeof(VideoLoaderBehavior), new PropertyMetadata(null, OnVideoPathChanged));

        public string VideoPath
        {
            get => (string)GetValue(VideoPathProperty);
            set => SetValue(VideoPathProperty, value);
        }

        private static void OnVideoPathChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as VideoLoaderBehavior)?.OnVideoPathChanged();
        }

        protected override void OnAttached()
        {
            OnVideoPathChanged();
        }

        private void OnVideoPathChanged()
        {
            if (AssociatedObject == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(VideoPath))
            {
                AssociatedObject.Visibility = Visibility.Collapsed;
                AssociatedObject.Clock = null;
                return;
            }

            // Example: base directory ...\App\, culture en-US and VideoPath intro.mp4 give
            // ...\App\en-US\intro.mp4.
            string videoUriString = AppDomain.CurrentDomain.BaseDirectory + Thread.CurrentThread.CurrentUICulture.Name + @"\" + VideoPath;

            MediaTimeline timeline = new MediaTimeline
            {
                Source = new Uri(videoUriString),
                RepeatBehavior = RepeatBehavior.Forever
            };
            AssociatedObject.Visibility = Visibility.Visible;
            // Each call builds a fresh clock, replacing the element's previous one.
            AssociatedObject.Clock = timeline.CreateClock();
        }
    }
}
