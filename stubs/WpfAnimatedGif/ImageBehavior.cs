/*
 * Stand-in for the WpfAnimatedGif package: the animation controller of an Image, with the one
 * member 019 calls. GotoFrame decodes the frames of the GIF that the Image shows and shows the
 * frame asked for.
 */
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace WpfAnimatedGif
{
    public static class ImageBehavior
    {
        public static ImageAnimationController GetAnimationController(Image imageControl)
        {
            return new ImageAnimationController(imageControl);
        }
    }

    public class ImageAnimationController
    {
        private readonly Image _image;

        internal ImageAnimationController(Image image)
        {
            _image = image;
        }

        public void GotoFrame(int index)
        {
            // A frame shown earlier keeps its decoder; a GIF loaded from a URI is decoded here.
            BitmapDecoder decoder = (_image?.Source as BitmapFrame)?.Decoder;
            if (decoder == null && _image?.Source is BitmapImage image && image.UriSource != null)
                decoder = new GifBitmapDecoder(image.UriSource, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);

            if (decoder != null && index >= 0 && index < decoder.Frames.Count)
                _image.Source = decoder.Frames[index];
        }
    }
}
