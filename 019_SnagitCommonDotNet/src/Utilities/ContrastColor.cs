/*
 * Picks pure white or pure black to stand out against a given color. A gray, where all three
 * channels are equal, is judged by its byte value against a midpoint. Any other color is judged by
 * a weighted sum of its linear (scRGB) channels against 0.5.
 */
using System.Windows.Media;

namespace SnagitCommonDotNet.Utilities
{
   /// <summary>
   /// A stateless helper; its only member is the static GetContrastingColor.
   /// </summary>
   public class ContrastColor
   {
      /// <summary>
      /// Gets the contrasting color. 
      /// </summary>
      /// <param name="surroundingColor">Translated JS states A 128 midpoint cutoff, however, this only seems to be true if neither of the channels are 128, the colors are all white or all black.
      /// Thus I set those colors to relative luminance components(if all the same, is moot.)</param>
      /// <returns></returns>
      public static Color GetContrastingColor(Color surroundingColor)
      {
         // This starting value is replaced in both branches, so it is never returned as is.
         var idealColor = Colors.White;
         // The two branches use different cutoffs, so a gray is judged by its byte value and never
         // by the luminance sum. Example: gray 127 gives white and gray 128 gives black. For
         // non-gray colors, pure red sums to 0.2126 and gets white, and yellow (255, 255, 0) sums
         // to 0.9278 and gets black.
         if (surroundingColor.R == surroundingColor.G && surroundingColor.R == surroundingColor.B)
         {
            // then choose pure white as contrasting color if color is gray value is <= to 127 else pure black. per js
            idealColor = surroundingColor.R <= 127 ?
               Colors.White : Colors.Black;
         }
         else
         {
            // The base formula for calculating contrast ratio requires that the luminance of the lighter color be added to .05 and this value then 
            // divided by the luminance of the darker  color plus .05: (L1 + 0.05) / (D2 + 0.05). 
            // According to this formula, the ratio of pure white to pure black is: 21:1.
            // Therefore we are solving for a color X with some luminosity between 0 and 1 relatively where we get Ratio (color, lum(X)) > 10

            //Luminance and contrast 
            // http://www.w3.org/TR/WCAG20/#contrast-ratiodef 
            // 
            // The reason we are using relative luminance components for sRGB
            //
            // 1. there are several different steps required in calculating contrast for just one color. This one is done via
            // http://www.w3.org/TR/2008/REC-WCAG20-20081211/#relativeluminancedef 
            //
            // 1a. get the RGB values from the 8bit sRGB color space represented on a 0 - 255 scale and then divide by 255 converting to a (0 - 1 scale) 0.04045
            // 1b.  if not greater than 0.03928 then divide by 12.92
            // 1be: else, add 0.055, then divide the whole quantity by 1.055, and finally raise it to a gamma of 2.4. 

            // 1c, now we have these three nice quantities with a 0 - 1 scale to work with and we can easily convert it to relative luminance for sRGB via this simple matrix math.
            //   Y = 0.2126 * R + 0.7152 * G + 0.0722 * B
            //   where R is the 0 - 1 scale float red channel, G is the 0 - 1 scale float green channel, and B is the 0 - 1 scale float blue channel.
            // R == G == B means you are on a black-white (grayscale) diagonal: R/0.2126 == G/0.7152 == B/0.0722

            if (0.2126 * surroundingColor.ScR + 0.7152 * surroundingColor.ScG + 0.0722 * surroundingColor.ScB < 0.5)
               idealColor = Colors.White;
            else
               idealColor = Colors.Black;
         }

         // Only Colors.White or Colors.Black are ever returned, and the input's alpha plays no
         // part in the choice.
         return idealColor;
      }
   }
}
