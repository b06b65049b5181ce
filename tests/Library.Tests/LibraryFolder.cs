/*
 * Builds a temporary library folder under a unique name in the system temp directory and fills it
 * with four files whose contents the library queries read. Two hold XMP keyword blocks, one is a
 * minimal MP4 made of nested boxes, and one is plain text. Tests call File to get full paths
 * inside the folder and Dispose to delete it along with everything left in it.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace Library.Tests
{
    /// <summary>
    /// A library folder of real files: a tagged PNG and SNAGX (XMP keywords), an MP4 with its
    /// encoded date, duration and frame size, and a text file the library does not list.
    /// </summary>
    internal sealed class LibraryFolder : IDisposable
    {
        /// <summary>
        /// Written into the MP4 movie header; tests compare created dates in UTC and date-tree IDs
        /// in local time against it.
        /// </summary>
        public static readonly DateTime Encoded = new DateTime(2020, 3, 5, 12, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// A new GUID in N format for each instance keeps folders created by concurrent tests
        /// apart.
        /// </summary>
        public string Path { get; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "lib-" + Guid.NewGuid().ToString("N"));

        public LibraryFolder()
        {
            Directory.CreateDirectory(Path);
            System.IO.File.WriteAllText(File("Screen shot.png"), Xmp("App: Paint", "Web: example.com", "holiday"));
            System.IO.File.WriteAllText(File("Diagram.snagx"), Xmp("App: Paint"));
            System.IO.File.WriteAllBytes(File("clip.mp4"), Mp4());
            System.IO.File.WriteAllText(File("notes.txt"), "not a capture");
        }

        public string File(string name) => System.IO.Path.Combine(Path, name);

        /// <summary>
        /// Wraps each keyword in its own rdf:li inside one rdf:Bag, so Xmp("a", "b") holds
        /// &lt;rdf:li&gt;a&lt;/rdf:li&gt;&lt;rdf:li&gt;b&lt;/rdf:li&gt;.
        /// </summary>
        private static string Xmp(params string[] keywords) =>
            "\u0089PNG<x:xmpmeta><rdf:RDF><rdf:Description><dc:subject><rdf:Bag>" +
            string.Concat(keywords.Select(k => "<rdf:li>" + k + "</rdf:li>")) +
            "</rdf:Bag></dc:subject></rdf:Description></rdf:RDF></x:xmpmeta>";

        /// <summary>
        /// An MP4 box starts with a four-byte big-endian size that counts the size field itself,
        /// the four-letter type and the payload; a 4-byte payload gives size 12. Boxes nest by
        /// passing child boxes as content.
        /// </summary>
        private static byte[] Box(string type, params byte[][] content)
        {
            byte[] payload = content.SelectMany(c => c).ToArray();
            return UInt32(payload.Length + 8).Concat(Encoding.ASCII.GetBytes(type)).Concat(payload).ToArray();
        }

        /// <summary>
        /// Big-endian, top byte first: 1000 becomes 00 00 03 E8. Bits above the low 32 are dropped.
        /// </summary>
        private static byte[] UInt32(long value) => new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };

        private static byte[] Mp4()
        {
            // Seconds between the MP4 header epoch given here and Encoded, stored as both creation
            // and modification time.
            long created = (long)(Encoded - new DateTime(1904, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
            // mvhd holds 4 bytes of version and flags, the two times, a timescale of 1000 per
            // second and a duration of 5000 units, which the tests read back as 5000; the 80 zero
            // bytes fill the remaining fixed fields.
            byte[] mvhd = Box("mvhd", new byte[4], UInt32(created), UInt32(created), UInt32(1000), UInt32(5000), new byte[80]);
            // In tkhd, width and height sit in the last eight bytes as 16.16 fixed point after 76
            // zero bytes, so 1280 << 16 reads back as a width of 1280.
            byte[] tkhd = Box("tkhd", new byte[76], UInt32(1280L << 16), UInt32(720L << 16));
            return Box("ftyp", Encoding.ASCII.GetBytes("isom")).Concat(Box("moov", mvhd, Box("trak", tkhd))).ToArray();
        }

        public void Dispose() => Directory.Delete(Path, true);
    }
}
