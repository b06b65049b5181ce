/*
 * Loads the RTF file named by FilePath into the attached RichTextBox each time the box loads. It
 * then clears the undo history, so the loaded content cannot be undone.
 */
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Microsoft.Xaml.Behaviors;

namespace SnagitCommonDotNet.Behaviors
{
   internal class LoadFileRichTextBoxBehavior : Behavior<RichTextBox>
   {
      protected override void OnAttached()
      {
         AssociatedObject.Loaded += AssociatedObject_Loaded;
         base.OnAttached();
      }

      protected override void OnDetaching()
      {
         AssociatedObject.Loaded -= AssociatedObject_Loaded;
         base.OnDetaching();
      }

      private static void ReadFile(string inFilename, FlowDocument inFlowDocument)
      {
         // A missing file, which includes the default empty FilePath and null, leaves the document
         // as it is.
         if (!File.Exists(inFilename))
         {
            return;
         }

         var range = new TextRange(inFlowDocument.ContentStart, inFlowDocument.ContentEnd);
         using var fs = new FileStream(inFilename, FileMode.Open, FileAccess.Read, FileShare.Read);
         // Loading into a range that spans the whole document replaces its previous content.
         range.Load(fs, DataFormats.Rtf);
      }

      private void AssociatedObject_Loaded(object sender, RoutedEventArgs e)
      {
         ReadFile(FilePath, AssociatedObject.Document);
         ClearUndoStack();
      }

      private void ClearUndoStack()
      {
         // Turning undo off clears the undo stack; turning it back on restarts recording from the
         // loaded state.
         AssociatedObject.IsUndoEnabled = false;
         AssociatedObject.IsUndoEnabled = true;
      }

      public string FilePath
      {
         get => GetValue(FilePathProperty) as string;
         set => SetValue(FilePathProperty, value);
      }

      public static readonly DependencyProperty FilePathProperty = DependencyProperty.Register
      (nameof(FilePath), typeof(string), typeof(LoadFileRichTextBoxBehavior), new PropertyMetadata(string.Empty));
   }
}
