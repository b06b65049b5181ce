/*
 * Changes a color's saturation by converting RGB to HSL, scaling S, and converting back. The
 * RGB-to-HSL step uses System.Drawing's hue, saturation and brightness. The HSL-to-RGB step uses
 * the chroma formula: chroma from L and S, the hue sector h' = H/60, a sector-specific point, then
 * a lightness offset added to every channel.
 */
using System;
using System.Windows.Media;

namespace SnagitCommonDotNet.Utilities
{
   public static class ColorUtil
   {
      /// <summary>
      /// Adjusts the saturation of a given color. 0 <= factor <= 1. Below 1 decreases saturation.
      /// 1 is 100% Saturation (the original color) and 0 is 0% Saturation (Grayscale)
      /// </summary>
      /// <param name="color">The color.</param>
      /// <param name="factor">The saturation factor.</param>
      /// <returns></returns>
      public static Color AdjustSaturation(Color color, double factor)
      {
         // Alpha is not carried through the HSL form, and HSLToRGB always writes A = 255, so a
         // translucent input comes back opaque.
         var hslColor = RGBToHSL(color);
         // The factor is clamped before scaling, so S can only shrink: 0.5 halves it and 0 gives a
         // gray with the same lightness.
         hslColor.S *= KeepInRange(factor);

         return HSLToRGB(hslColor);
      }

      /// <summary>
      /// If the given factor is greater than 1 or less than 0, brings it back into the range of
      /// 0 to 1 inclusive.
      /// </summary>
      /// <param name="factor">The factor.</param>
      /// <returns></returns>
      private static double KeepInRange(double factor)
      {
         // Example: -0.5 becomes 0, 1.7 becomes 1, and 0.3 is unchanged.
         return Math.Min(Math.Max(factor, 0), 1);
      }

      /// <summary>
      /// Converts RGB to HSL
      /// </summary>
      /// <param name="rgb">The RGB.</param>
      /// <returns>HSL representation of the color.</returns>
      public static HSL RGBToHSL(Color rgb)
      {
         // The alpha channel is dropped here; only R, G and B go into the System.Drawing color.
         var color = System.Drawing.Color.FromArgb(rgb.R, rgb.G, rgb.B);

         var hslColor = new HSL
         {
            H = color.GetHue(),
            S = color.GetSaturation(),
            L = color.GetBrightness()
         };

         return hslColor;
      }

      /// <summary>
      /// Converts HSL to RGB.
      /// </summary>
      /// <param name="hsl">The HSL.</param>
      /// <returns>The RGB color.</returns>
      public static Color HSLToRGB(HSL hsl)
      {
         // Example for pure green, H=120, S=1, L=0.5: chroma = (1 - |1 - 1|) * 1 = 1.
         var chroma = (1 - Math.Abs((2 * hsl.L) - 1)) * hsl.S;
         // For H=120, h' = 2; System.Drawing reports hue in degrees from 0 up to, but not
         // including, 360, so h' stays below 6.
         var h_prime = hsl.H / 60;
         // For h' = 2: 2 % 2 = 0, so the value is 1 * (1 - |0 - 1|) = 0.
         var intermediateValue = chroma * (1 - Math.Abs((h_prime % 2) - 1));

         var rgbPoints = FindRGBPointWithSameHueChromaAsOriginalColor(chroma, h_prime, intermediateValue);

         // This offset shifts all three channels equally so that the color reaches lightness L;
         // for green it is 0.5 - 1/2 = 0, giving R=0, G=255, B=0.
         var correlateForColorStrength = hsl.L - (chroma / 2);

         var rgbColor = new Color
         {
            A = 255,
            R = (byte)Math.Round((rgbPoints.Item1 + correlateForColorStrength) * 255),
            G = (byte)Math.Round((rgbPoints.Item2 + correlateForColorStrength) * 255),
            B = (byte)Math.Round((rgbPoints.Item3 + correlateForColorStrength) * 255),
         };

         return rgbColor;
      }

      /// <summary>
      /// Finds the RGB point with same hue/chroma as original color.
      /// </summary>
      /// <param name="chroma">The chroma.</param>
      /// <param name="h_prime">The h_prime.</param>
      /// <param name="intermediateValue">The intermediate value.</param>
      /// <returns>The RGB point.</returns>
      private static Tuple<double, double, double> FindRGBPointWithSameHueChromaAsOriginalColor(double chroma, double h_prime, double intermediateValue)
      {
         // If h' matches no range (for example a negative hue), this zero point remains and the
         // result is a gray at the offset lightness.
         var rgbPoints= Tuple.Create(0d,0d,0d);

         // The ranges share their integer endpoints, and the first match wins. At those endpoints
         // the neighboring branches give the same point, because the intermediate value there
         // equals chroma or 0. For h' = 2, this branch gives (0, 1, 0), and so would the next one.
         if (0.0 <= h_prime && h_prime <= 1.0)
         {
            rgbPoints= Tuple.Create(chroma, intermediateValue, 0d);
         }
         else if (1.0 <= h_prime && h_prime <= 2.0)
         {
            rgbPoints = Tuple.Create(intermediateValue, chroma, 0d);
         }
         else if (2.0 <= h_prime && h_prime <= 3.0)
         {
            rgbPoints = Tuple.Create(0d, chroma, intermediateValue);
         }
         else if (3.0 <= h_prime && h_prime <= 4.0)
         {
            rgbPoints = Tuple.Create(0d, intermediateValue, chroma);
         }
         else if (4.0 <= h_prime && h_prime <= 5.0)
         {
            rgbPoints = Tuple.Create(intermediateValue, 0d, chroma);
         }
         else if (5.0 <= h_prime && h_prime <= 6.0)
         {
            rgbPoints = Tuple.Create(chroma, 0d, intermediateValue);
         }

         return rgbPoints;
      }

   }

}
