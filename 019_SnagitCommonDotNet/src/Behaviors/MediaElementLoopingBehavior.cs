/*
 * Rewinds the attached MediaElement to the beginning each time its media ends, by setting Position
 * to zero from the MediaEnded handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Xaml.Behaviors;

namespace SnagitCommonDotNet.Behaviors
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

      private void MediaEnded(object sender, EventArgs e)
      {
         if (AssociatedObject == null)
         {
            return;
         }

         AssociatedObject.Position = TimeSpan.Zero;
      }
   }
}
