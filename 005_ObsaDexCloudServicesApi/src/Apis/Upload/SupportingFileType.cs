/*
 * String constants that name supporting file kinds: thumbnail, xmp and encodedMedia.
 */
namespace ObsaDex.CloudServices.Api.Apis.Upload
{
    public static class SupportingFileType
    {
        public static readonly string Thumbnail = "thumbnail";
        public static readonly string Xmp = "xmp";
        public static readonly string EncodedMedia = "encodedMedia";
    }
}
