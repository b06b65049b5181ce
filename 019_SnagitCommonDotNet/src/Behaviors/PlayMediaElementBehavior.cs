/*
 * Starts or pauses the attached MediaElement whenever IsPlaying changes. It rewinds to the start
 * in both cases, so playback always begins from zero.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Xaml.Behaviors;

namespace SnagitCommonDotNet.Behaviors
{
   public class PlayMediaElementBehavior : Behavior<MediaElement>
   {
      public bool IsPlaying
      {
         get => (bool) GetValue(IsPlayingProperty);
         set => SetValue(IsPlayingProperty, value);
      }

      private static void OnIsPlayingChanged(object sender, DependencyPropertyChangedEventArgs e)
      {
         ((PlayMediaElementBehavior) sender).OnIsPlayingChanged();
      }

      private void OnIsPlayingChanged()
      {
         // A change made before the behavior attaches is dropped and not replayed on attach, so
         // setting IsPlaying to true that early starts nothing.
         if (AssociatedObject == null)
         {
            return;
         }

         if (IsPlaying)
         {
            AssociatedObject.Position = TimeSpan.Zero;
            AssociatedObject.Play();
         }
         else
         {
            AssociatedObject.Position = TimeSpan.Zero;
            AssociatedObject.Pause();
         }
      }

      public static readonly DependencyProperty IsPlayingProperty =
         DependencyProperty.Register(nameof(IsPlaying), typeof(bool), typeof(PlayMediaElementBehavior),
            new(false, OnIsPlayingChanged));
   }
}
