/*
 * Lists the file formats that plug-ins exchange and sorts each into audio, video or image kinds.
 * It maps each format to and from lower-case extensions, and metadata classes describe a file
 * handed over, with subclasses adding dimensions or duration. The extension lookup scans the enum
 * values in declaration order and returns the first whose extension list contains the extension.
 * So ".mp4" gives Mp4 rather than IntelNexusH264, and unmatched text gives Unknown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace ObsaDex.ExtensibilityFramework.Plugins
{
    /// <summary>
    /// The file formats a module can take; each has its extensions and its kinds (FileFormatUtils).
    /// </summary>
    public enum FileFormat
    {
        /// <summary>
        /// Being first makes Unknown the enum's default, which FirstOrDefault returns when no
        /// extension matches.
        /// </summary>
        Unknown,
        Mp3,
        Mp4,
        M4a,
        Smkm,
        Avi,
        Mov,
        IntelNexusH264,
        Png,
        Snagx,
        Bmp,
        Cpr,
        Dib,
        Dng,
        Gif,
        Jpg,
        Pct,
        Pict,
        Tif,
        Tiff,
        Webp
    }

    public enum FileFormatType
    {
        Image,
        Video,
        Audio,
        /// <summary>
        /// Only Gif matches this kind, and Gif also counts as Image.
        /// </summary>
        AnimatedGif
    }

    public static class FileFormatUtils
    {
        public static bool IsOfType(this FileFormat format, FileFormatType type)
        {
            switch (format)
            {
                case FileFormat.Unknown:
                    return false;
                case FileFormat.Mp3:
                case FileFormat.M4a:
                    return type == FileFormatType.Audio;
                case FileFormat.Mp4:
                case FileFormat.Smkm:
                case FileFormat.Avi:
                case FileFormat.Mov:
                case FileFormat.IntelNexusH264:
                    return type == FileFormatType.Video;
                case FileFormat.Gif:
                    return type == FileFormatType.Image || type == FileFormatType.AnimatedGif;
                // Every format not named above, Png through Webp apart from Gif, is an image only.
                // A newly added member therefore counts as Image unless it is placed in another
                // case.
                default:
                    return type == FileFormatType.Image;
            }
        }

        /// <summary>
        /// Lower-case extensions with their dot, e.g. ".jpg", ".jpeg".
        /// </summary>
        public static IEnumerable<string> GetExtensions(this FileFormat format)
        {
            switch (format)
            {
                case FileFormat.Unknown:
                    // Unknown has no extensions, so the lookup can only return it as
                    // FirstOrDefault's default.
                    return new string[0];
                case FileFormat.IntelNexusH264:
                    return new[] { ".mp4" };
                case FileFormat.Jpg:
                    return new[] { ".jpg", ".jpeg" };
                default:
                    // The enum name, lower-cased: Tiff gives ".tiff", Smkm gives ".smkm".
                    return new[] { "." + format.ToString().ToLowerInvariant() };
            }
        }

        public static FileFormat GetFileFormatFromExtension(string extension)
        {
            // Null becomes empty, and empty becomes ".", which matches nothing and gives Unknown.
            // Example: "JPEG" becomes ".jpeg", which matches Jpg.
            var value = (extension ?? "").ToLowerInvariant();
            if (!value.StartsWith("."))
            {
                value = "." + value;
            }
            return Enum.GetValues(typeof(FileFormat)).Cast<FileFormat>().FirstOrDefault(format => format.GetExtensions().Contains(value));
        }
    }

    /// <summary>
    /// A file handed to an output.
    /// </summary>
    public class FileMetadata
    {
        public FileMetadata(string filePath, long fileSize, FileFormat format)
        {
            FilePath = filePath;
            FileSize = fileSize;
            Format = format;
        }

        public string FilePath { get; }

        public long FileSize { get; }

        public FileFormat Format { get; }

        /// <summary>
        /// Unlike the other members, this is settable, so it can be filled in after construction.
        /// </summary>
        public string OriginalFileName { get; set; }
    }

    public class ImageMetadata : FileMetadata
    {
        public ImageMetadata(string filePath, long fileSize, Size dimensions, FileFormat format)
            : base(filePath, fileSize, format)
        {
            Dimensions = dimensions;
        }

        public Size Dimensions { get; }
    }

    public sealed class AnimatedGifMetadata : ImageMetadata
    {
        /// <summary>
        /// The format is always Gif, so IsOfType reports both Image and AnimatedGif for it.
        /// </summary>
        public AnimatedGifMetadata(string filePath, long fileSize, Size dimensions)
            : base(filePath, fileSize, dimensions, FileFormat.Gif)
        {
        }
    }

    public sealed class VideoMetadata : FileMetadata
    {
        public VideoMetadata(string filePath, TimeSpan duration, long fileSize, Size dimensions, FileFormat format)
            : base(filePath, fileSize, format)
        {
            Duration = duration;
            Dimensions = dimensions;
        }

        public TimeSpan Duration { get; }

        public Size Dimensions { get; }
    }
}
