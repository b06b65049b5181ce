using System.IO;
using System.Windows.Media.Imaging;

namespace SnagitCommonDotNet.Utilities.Wrappers
{
    /// <summary>
    /// The image members of the file and folder wrappers.
    /// </summary>
    public static class ImageFileExtensions
    {
        /// <summary>
        /// Encodes the image and writes it through the accessor.
        /// </summary>
        public static bool SaveImageToFile(this IFileAccessor fileAccessor, string path, BitmapEncoder encoder)
        {
            using (var stream = new MemoryStream())
            {
                encoder.Save(stream);
                return fileAccessor.WriteAllBytes(path, stream.ToArray());
            }
        }

        /// <summary>
        /// The shell's small icon of a folder, or null when the folder does not exist.
        /// </summary>
        public static BitmapSource GetIcon(this IDirectory directory, string path)
        {
            return (directory as SafeDirectory ?? new SafeDirectory()).GetIcon(path);
        }
    }
}
