/*
 * Keeps a static list of every window that has this behavior attached, so they can be hidden,
 * restored or closed together. Windows join on attach and leave when they start closing or detach.
 * When the parent window wrapper resolved from the dependency container raises WindowClosing,
 * every listed window is closed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Microsoft.Xaml.Behaviors;
using SnagitCommonDotNet.Utilities;
using ObsaDex.DependencyInjection;

namespace SnagitCommonDotNet.Behaviors
{
   public class EditorChildWindowBehavior : Behavior<Window>
   {
      static EditorChildWindowBehavior()
      {
         ParentWindow.WindowClosing += (_, _) => CloseAllWindows();
      }

      public static void ShowHideWindows(bool show)
      {
         // Iterates over a copy because closing a window raises Closing, whose handler removes the
         // behavior from ActiveBehaviors mid-loop.
         ActiveBehaviors.ToList().ForEach(behavior =>
         {
            if (!show)
            {
               // Windows for which IsModal returns true are closed instead of hidden, which also
               // drops them from the list, so a later show call skips them.
               if (behavior.AssociatedObject.IsModal())
               {
                  behavior.AssociatedObject.Close();
                  return;
               }

               behavior._oldVisibility = behavior.AssociatedObject.Visibility;
               behavior.AssociatedObject.Visibility = Visibility.Hidden;
               return;
            }

            try
            {
               // If hide never ran for this window, _oldVisibility still holds the enum default,
               // Visible.
               behavior.AssociatedObject.Visibility = behavior._oldVisibility;
            }
            catch (InvalidOperationException _)
            {
            }
         });
      }

      private static void CloseAllWindows()
      {
         ActiveBehaviors.ToList().ForEach(b => b.AssociatedObject.Close());
      }

      protected override void OnAttached()
      {
         AssociatedObject.Closing += AssociatedObject_Closing;
         ActiveBehaviors.Add(this);
      }

      protected override void OnDetaching()
      {
         Cleanup();
      }

      private void AssociatedObject_Closing(object sender, System.EventArgs e)
      {
         Cleanup();
      }

      private void Cleanup()
      {
         AssociatedObject.Closing -= AssociatedObject_Closing;
         ActiveBehaviors.Remove(this);
      }

      private static readonly List<EditorChildWindowBehavior> ActiveBehaviors = new List<EditorChildWindowBehavior>();

      private static readonly IParentWindowWrapper ParentWindow = Dependency.DependencyContainer.Resolve<IParentWindowWrapper>();

      private Visibility _oldVisibility;
   }
}
