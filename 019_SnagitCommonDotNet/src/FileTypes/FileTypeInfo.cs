/*
 * Pairs a FileType value with its description text.
 */
namespace SnagitCommonDotNet.FileTypes
{    
    public class FileTypeInfo
    {
        public FileType FileType { get; set; }
        public string Description { get; set; }
        public FileTypeInfo() {}
    }
}
