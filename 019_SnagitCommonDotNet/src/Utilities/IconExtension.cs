using System;
using System.Linq;
using System.Windows.Markup;
using System.Windows.Media.Imaging;

namespace SnagitCommonDotNet.Utilities
{
	public class IconExtension : MarkupExtension
	{
		public string Source { get; set; }

		public int Size { get; set; }

		public IconExtension()
		{
		}

		public IconExtension(string source, int size)
		{
			Source = source;
			Size = size;
		}

		public override object ProvideValue(IServiceProvider serviceProvider)
		{
			// Source must be an absolute URI.
			BitmapDecoder bitmapDecoder = BitmapDecoder.Create(new Uri(Source), BitmapCreateOptions.DelayCreation, BitmapCacheOption.Default);
			// Takes the frame whose width equals Size, otherwise the smallest. Multiple frames of
			// equal width yield the first of them.
			BitmapFrame bitmapFrame = bitmapDecoder.Frames.FirstOrDefault((BitmapFrame frame) => frame.Width == Size);
			if (bitmapFrame == null)
			{
				bitmapFrame = bitmapDecoder.Frames.OrderBy((BitmapFrame frame) => frame.Width).First();
			}
			return bitmapFrame;
		}
	}
}
