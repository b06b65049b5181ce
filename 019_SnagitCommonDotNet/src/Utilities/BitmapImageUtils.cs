/*
 * Builds a WPF BitmapImage from a URI string and applies the caller's create options, returning
 * null instead of throwing when the string is not a well-formed relative or absolute URI.
 */
using System;
using System.Windows.Media.Imaging;

namespace SnagitCommonDotNet.Utilities
{
   public class BitmapImageUtils
   {
      /// <summary>
      /// Safely create a BitmapImage object only if the uri is well formed.
      /// </summary>
      /// <param name="uri">The uri to use for the source.</param>
      /// <param name="options">The options containing the behaviors of the BitmapImage</param>
      /// <returns>
      /// The BitmapImage or null if the uri is not well formed.
      /// </returns>
      public static BitmapImage CreateBitmapImageFromUriWithOption(string uri, BitmapCreateOptions options)
      {
         // This check screens the string before it reaches the Uri constructor below, so malformed
         // input yields null rather than an exception.
         if (!Uri.IsWellFormedUriString(uri, UriKind.RelativeOrAbsolute))
            return null;

         var image = new BitmapImage();
         // UriSource and CreateOptions are assigned between BeginInit and EndInit, so the image
         // starts loading only after both values are in place.
         image.BeginInit();
         image.UriSource = new Uri(uri, UriKind.RelativeOrAbsolute);
         image.CreateOptions = options;
         image.EndInit();
         return image;

      }

   }
}
