/*
 * Defines a closed set of file extensions as static instances, with lookup from an extension
 * string and an equality comparer on extensions. The constructor is private, so each extension
 * exists as exactly one object, and the reference equality from the base Equals is enough to
 * compare them. FromString and the string == operator compare against Extension, which holds a
 * lowercase extension with its leading dot.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Library
{
    /// <remarks>
    /// Implements the “Type safe enum pattern”.
    /// </remarks>
    public sealed class FileType
    {
        public static FileType MP4 { get; } = new FileType(".mp4");
        public static FileType SNAGX { get; } = new FileType(".snagx");
        public static FileType PNG { get; } = new FileType(".png");
        public static FileType JPG { get; } = new FileType(".jpg");
        public static FileType JPEG { get; } = new FileType(".jpeg");
        public static FileType JPE { get; } = new FileType(".jpe");

        /// <summary>
        /// Static initializers run in textual order, so the properties above must stay declared
        /// before these arrays, or the arrays would hold nulls.
        /// </summary>
        public static FileType[] All = new FileType[] { MP4, SNAGX, PNG, JPG, JPEG, JPE };
        public static FileType[] AutoSaveTypes = new FileType[] { MP4, SNAGX };

        public string Extension { get; }

        private FileType(string extension)
        {
            Extension = extension;
        }

        public static FileType FromString(string extensionString)
        {
            // Returns null for an extension that is not in All, such as ".gif"; ".PNG" is lowered
            // and matches PNG.
            extensionString = extensionString.ToLower();

            return All.FirstOrDefault(fileType => fileType.Extension == extensionString);
        }
        /// <summary>
        /// This is an ordinal, case-sensitive comparison, so ".PNG" == FileType.PNG is false.
        /// </summary>
        public static bool operator ==(string extension, FileType fileType) => extension == fileType.Extension;
        public static bool operator !=(string extension, FileType fileType) => extension != fileType.Extension;
        public override bool Equals(object o) => base.Equals(o);
        public override int GetHashCode() => base.GetHashCode();
    }

    public static class FileTypeComparer
    {
        public class FileTypeExtensionComparer : IEqualityComparer<FileType>
        {
            private StringComparison _stringComparison;
            public FileTypeExtensionComparer(StringComparison stringComparison) => _stringComparison = stringComparison;
            public bool Equals(FileType x, FileType y)
            {
                // Two nulls are equal, and exactly one null is unequal.
                if (x == null && y == null) return true;
                if ((x == null) ^ (y == null)) return false;
                return x.Extension.Equals(y.Extension, _stringComparison);
            }
            public int GetHashCode(FileType obj) => obj.Extension.GetHashCode();

        }
        private static readonly FileTypeExtensionComparer _extensionIgnoreCase = new FileTypeExtensionComparer(StringComparison.OrdinalIgnoreCase);
        public static FileTypeExtensionComparer ExtensionIgnoreCase
        {
            get { return _extensionIgnoreCase; }
        }
    }
}
