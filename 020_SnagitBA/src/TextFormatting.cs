using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace SnagitBA
{
   /// <summary>
   /// Provides text formatting helpers for WPF TextBlock controls, allowing inline formatted runs.
   /// </summary>
   public class TextFormatting
   {
      /// <summary>
      /// The default collection is created once and shared by every TextBlock that never sets its
      /// own. Changing items in the collection does not raise this callback; only replacing the
      /// whole collection does.
      /// </summary>
      private static readonly DependencyProperty InlinesProperty = DependencyProperty.RegisterAttached("Inlines", typeof(ObservableCollection<Inline>), typeof(TextBlock), new FrameworkPropertyMetadata(new ObservableCollection<Inline>(), FrameworkPropertyMetadataOptions.AffectsMeasure, OnInlinesPropertyChanged));

      /// <summary>
      /// Sets the inline collection for the specified TextBlock.
      /// </summary>
      public static void SetInlines(DependencyObject textBlock, ObservableCollection<Inline> inlines)
      {
         textBlock.SetValue(InlinesProperty, inlines);
      }

      /// <summary>
      /// Gets the inline collection from the specified TextBlock.
      /// </summary>
      public static ObservableCollection<Inline> GetInlines(DependencyObject textBlock)
      {
         return (ObservableCollection<Inline>)textBlock.GetValue(InlinesProperty);
      }

      private static void OnInlinesPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
      {
         // Cast the dependency object to a TextBlock, return if the cast fails
         if (!(d is TextBlock textBlock))
         {
            return;
         }

         SetTextBlockInlines(textBlock);
      }

      /// <summary>
      /// Both attached properties rebuild the TextBlock's inlines, so setting them in either order
      /// ends up with the same result.
      /// </summary>
      private static readonly DependencyProperty FormattedTextProperty = DependencyProperty.RegisterAttached("FormattedText", typeof(string), typeof(TextBlock), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.AffectsMeasure, OnFormattedTextPropertyChanged));

      /// <summary>
      /// Sets the formatted text property value on the specified TextBlock.
      /// </summary>
      /// <param name="textBlock">A reference to the TextBlock to set the formatted text property on.</param>
      /// <param name="value">The formatted text value to set onto the property.</param>
      public static void SetFormattedText(DependencyObject textBlock, string value)
      {
         textBlock.SetValue(FormattedTextProperty, value);
      }

      /// <summary>
      /// Returns the formatted text property value stored in the specified TextBlock.
      /// </summary>
      /// <param name="textBlock">A reference to the TextBlock to get the formatted text property value from.</param>
      /// <returns>The formatted text property value stored in the given TextBlock.</returns>
      public static string GetFormattedText(DependencyObject textBlock)
      {
         return (string)textBlock.GetValue(FormattedTextProperty);
      }

      private static void OnFormattedTextPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
      {
         // Cast the dependency object to a TextBlock, return if the cast fails
         if (!(d is TextBlock textBlock))
         {
            return;
         }

         SetTextBlockInlines(textBlock);
      }

      private static void SetTextBlockInlines(TextBlock textBlock)
      {
         string textValue = GetFormattedText(textBlock);
         ObservableCollection<Inline> inlines = GetInlines(textBlock);

         // Match strings in the format of {0} so we can split the matched formatted entries in order to insert actual Run controls in it's place
         System.Text.RegularExpressions.MatchCollection matches = Regex.Matches(textValue, @"\{\d+\}");
         System.Collections.Generic.IEnumerable<string> formattingRegex = from Match match in matches
                                                                          select match.Value;
         // Splitting on every matched placeholder leaves one more piece than there are matches.
         // For example, "A {0} B {1} C" gives "A ", " B ", " C".
         string[] splitPhrases = textValue.Split(formattingRegex.ToArray(), System.StringSplitOptions.None);

         // Existing inlines are cleared first so that each rebuild replaces the content instead of
         // adding to it.
         textBlock.Inlines.Clear();

         int i = 0;
         // Empty pieces still become empty Runs, which keeps text and inlines in alternating
         // order.
         foreach (Run run in from item in splitPhrases
                             select new Run(item))
         {
            // Inlines beyond the number of placeholders are never shown. A placeholder with no
            // matching inline simply disappears from the text.
            textBlock.Inlines.Add(run);

            // The Nth inline goes after the Nth text piece. The numbers inside the braces are
            // ignored, so "{1} {0}" still takes inlines in collection order.
            if (inlines.Count > i)
            {
               textBlock.Inlines.Add(inlines[i++]);
            }
         }
      }
   }
}
