/*
 * Describes one captured or produced document and turns it into the matching plugin metadata
 * object. GetFileMetadata reads the type flags, path, size, dimensions and duration that callers
 * set, and builds image, animated GIF or video metadata, or returns null when no flag is set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using ObsaDex.ExtensibilityFramework.Plugins;

namespace SnagitCommonDotNet.Outputs
{
    public sealed class DocumentInfo
    {
        public string FilePath { get; set; }
        public Size Dimensions { get; set; }
        public double FileSize { get; set; }
        public bool IsAnimatedGif { get; set; }
        public bool IsImage { get; set; }
        public bool IsVideo { get; set; }
        public int DurationInSeconds { get; set; }
        public bool ShouldCleanupFile { get; set; }
        public bool IsStepCapture { get; set; }
        public List<string> StepCaptureLines { get; set; }
        public List<bool> StepCaptureIsImage { get; set; }
        public IntPtr ThumbnailHandle { get; set; }
        public string SuggestedTitle { get; set; }
        public string OriginalFileName { get; set; }

        /// <summary>
        /// The flags are checked in the order image, animated GIF, video, so a document with both
        /// IsImage and IsAnimatedGif set yields ImageMetadata. FileSize is truncated to whole
        /// bytes, so 2048.7 becomes 2048.
        /// </summary>
        public FileMetadata GetFileMetadata()
        {
            FileMetadata metadata = null;
            if (IsImage)
            {
                metadata = new ImageMetadata(
                    FilePath,
                    (long)FileSize,
                    Dimensions,
                    FileFormatUtils.GetFileFormatFromExtension(Path.GetExtension(FilePath)));
            }
            else if (IsAnimatedGif)
            {
                metadata = new AnimatedGifMetadata(
                    FilePath,
                    (long)FileSize,
                    Dimensions);
            }
            else if (IsVideo)
            {
                // This branch always passes the H.264 format constant, whatever the file extension
                // is. The int duration becomes a TimeSpan, so 90 gives 1 minute 30 seconds.
                metadata = new VideoMetadata(
                    FilePath,
                    TimeSpan.FromSeconds(DurationInSeconds),
                    (long)FileSize,
                    Dimensions,
                    FileFormat.IntelNexusH264);
            }

            // With no flag set, metadata is still null, so the original name is not applied and
            // null is returned.
            if (metadata != null)
                metadata.OriginalFileName = OriginalFileName;
            return metadata;
        }
    }
}
