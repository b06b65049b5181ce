/*
 * Maps each cloud location type to an image packed in the shared resource assembly and turns it
 * into a BitmapSource on request. The table is static and read-only after construction, so every
 * call builds a fresh BitmapImage from the same URI strings. The personal and business variants of
 * Dropbox and OneDrive share one picture.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Media.Imaging;

namespace Library.LibraryLocation
{
    [ExcludeFromCodeCoverage]
    internal sealed class CloudIconProvider : ICloudIconProvider
    {
        private static readonly Dictionary<LocationType, string> IconPaths =
            new Dictionary<LocationType, string>()
            {
                { LocationType.Box, "pack://application:,,,/SnagitCommonDotNetRes;component/Images/BoxIcon.png" },
                {
                    LocationType.DropboxPersonal,
                    "pack://application:,,,/SnagitCommonDotNetRes;component/Images/DropboxIcon.png"
                },
                {
                    LocationType.DropboxBusiness,
                    "pack://application:,,,/SnagitCommonDotNetRes;component/Images/DropboxIcon.png"
                },
                {
                    LocationType.GoogleDrive,
                    "pack://application:,,,/SnagitCommonDotNetRes;component/Images/GoogleDriveIcon.png"
                },
                {LocationType.ICloud, "pack://application:,,,/SnagitCommonDotNetRes;component/Images/iCloudIcon.png"},
                {
                    LocationType.OneDriveBusiness,
                    "pack://application:,,,/SnagitCommonDotNetRes;component/Images/OneDriveIcon.png"
                },
                {
                    LocationType.OneDrivePersonal,
                    "pack://application:,,,/SnagitCommonDotNetRes;component/Images/OneDriveIcon.png"
                }
            };

        public BitmapSource GetIcon(LocationType locationType)
        {
            // Types without an entry, such as LocationType.Default, get an empty BitmapImage with
            // no source rather than null.
            if (!IconPaths.ContainsKey(locationType))
            {
                return new BitmapImage();
            }

            BitmapImage image = new BitmapImage();

            // WPF only accepts UriSource on a BitmapImage when it is set between BeginInit and
            // EndInit, and EndInit starts loading from the pack URI.
            image.BeginInit();

            image.UriSource = new Uri(IconPaths[locationType]);

            image.EndInit();

            return image;
        }
    }
}
