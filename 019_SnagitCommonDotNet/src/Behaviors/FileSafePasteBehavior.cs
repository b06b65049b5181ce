/*
 * Rejects a paste into a TextBox when the text, after trimming, contains characters not allowed in
 * file names; it beeps and cancels the paste instead.
 */
using System.Media;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Xaml.Behaviors;

namespace SnagitCommonDotNet.Behaviors
{
   public class FileSafePasteBehavior : Behavior<TextBox>
   {
      protected override void OnAttached()
      {
         if (AssociatedObject == null)
         {
            return;
         }

         DataObject.AddPastingHandler(AssociatedObject, PasteHandler);
      }

      protected override void OnDetaching()
      {
         if (AssociatedObject == null)
         {
            return;
         }

         DataObject.RemovePastingHandler(AssociatedObject, PasteHandler);
      }

      private static void PasteHandler(object sender, DataObjectPastingEventArgs e)
      {
         string text = e?.SourceDataObject?.GetData(typeof(string)) as string;

         // Pastes with no string data, such as images, pass through unchecked.
         if (e == null || text == null)
         {
            return;
         }

         // Trimming only affects the check; an accepted paste inserts the original text,
         // surrounding whitespace included.
         text = text.Trim();

         if (!Regex.IsMatch(text, _legalFileName))
         {
            SystemSounds.Beep.Play();
            e.CancelCommand();
         }
      }

      /// <summary>
      /// A negated character class of every invalid file name character, anchored at both ends. The
      /// + rejects empty text, so a whitespace-only paste beeps, and "a/b" fails because '/' is
      /// invalid.
      /// </summary>
      private static readonly string _legalFileName = "^[^" + Regex.Escape(new string(System.IO.Path.GetInvalidFileNameChars())) + "]+$";
   }
}
