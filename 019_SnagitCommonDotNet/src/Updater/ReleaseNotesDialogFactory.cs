/*
 * Creates a release notes dialog with the given data context and sets a native window handle as
 * its owner before returning it.
 */
using System;
using System.Windows.Interop;

namespace SnagitCommonDotNet.Updater
{
   public class ReleaseNotesDialogFactory : IReleaseNotesDialogFactory
   {
      public ReleaseNotesDialog CreateDialog(object dataContext, IntPtr owner)
      {
         var window = new ReleaseNotesDialog {DataContext = dataContext};
         new WindowInteropHelper(window).Owner = owner;


         return window;
      }
   }
}
