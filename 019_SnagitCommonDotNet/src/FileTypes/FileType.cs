namespace SnagitCommonDotNet.FileTypes
{
    /// <summary>
    /// The kinds of files the library knows by extension; All stands for any of them.
    /// </summary>
    public enum FileType
    {
        All,
        SNAGX,
        PNG,
        JPG,
        JPEG,
        JPE,
        MP4
    }
}
