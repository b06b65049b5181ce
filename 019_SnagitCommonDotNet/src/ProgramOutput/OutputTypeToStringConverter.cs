/*
 * Turns a program entry's OutputType into the localized label shown for it. The conversion runs
 * one way only.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using SnagitCommonDotNetRes;

namespace SnagitCommonDotNet.ProgramOutput
{
    public class OutputTypeToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A value that is not an OutputType becomes null here. Like OutputType.Image, it falls
            // through to the default image label.
            switch (value as OutputType?)
            {
                case OutputType.Video:
                    return Resources.CaptureWindowVideo;
                case OutputType.ImageAndVideo:
                    return Resources.ImageAndVideo;
                case OutputType.AnimatedGIF:
                    return Resources.AnimatedGif;
                default:
                    return Resources.CaptureWindowImage;
            }
        }

        /// <summary>
        /// This always throws, so any binding that uses this converter has to be one-way.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
