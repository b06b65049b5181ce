/*
 * Rewinds a MediaElement to the start whenever its media ends, by setting Position to zero in the
 * MediaEnded handler; attaching and detaching only add and remove that handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Xaml.Behaviors;

namespace RecorderUI.Behaviors
{
   public class MediaElementLoopingBehavior : Behavior<MediaElement>
   {
      protected override void OnAttached()
      {
         AssociatedObject.MediaEnded += MediaEnded;
      }

      protected override void OnDetaching()
      {
         AssociatedObject.MediaEnded -= MediaEnded;
      }

      void MediaEnded(object sender, EventArgs e)
      {
         if (AssociatedObject == null)
            return;

         AssociatedObject.Position = TimeSpan.Zero;
      }
   }
}
