/*
 * Checks that SecureCredential wipes the characters it is given and round-trips through XML
 * without writing the plain text. It also checks that SecureCredential reads non-base64 text as a
 * plain password and holds nothing when empty or disposed. Further tests cover UniqueNameCreator's
 * numbering of taken names, HashComputer's SHA-256 and SHA-512 of UTF-8 text, ClampUtil.Clamp
 * including crossed bounds, and the NeverTranslate helpers.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using NeverTranslateNS;
using Routines.Utils;
using Xunit;

namespace Routines.Tests
{
    public class RoutinesTests
    {
        [Fact]
        public void SecureCredential_RoundTripsThroughXmlAndWipesInput()
        {
            var input = "p@ss".ToCharArray();
            var credential = new SecureCredential(input);
            // The constructor zeroes the caller's array, so the plain characters stay only inside
            // the credential.
            Assert.All(input, c => Assert.Equal('\0', c));

            var sb = new StringBuilder();
            using (var writer = XmlWriter.Create(sb))
            {
                // WriteXml writes only the content, so the caller opens and closes the surrounding
                // element.
                writer.WriteStartElement("Credential");
                credential.WriteXml(writer);
                writer.WriteEndElement();
            }
            // The written XML must not contain the plain text anywhere.
            Assert.DoesNotContain("p@ss", sb.ToString());

            var restored = new SecureCredential();
            using (var reader = XmlReader.Create(new StringReader(sb.ToString())))
            {
                // MoveToContent puts the reader on the Credential element, which ReadXml expects
                // to start from.
                reader.MoveToContent();
                restored.ReadXml(reader);
            }
            var plain = restored.GetDecryptedCredential();
            Assert.Equal("p@ss", new string(plain));
            // Clearing zeroes the decrypted array in place, as the next check shows.
            SecureCredential.ClearDecryptedCredential(plain);
            Assert.All(plain, c => Assert.Equal('\0', c));
        }

        [Fact]
        public void SecureCredential_EmptyAndDisposedHoldNothing()
        {
            Assert.True(SecureCredential.IsNullOrEmpty(null));
            // An empty array counts as empty, just as null does.
            Assert.True(SecureCredential.IsNullOrEmpty(new SecureCredential(new char[0])));
            var credential = new SecureCredential("x".ToCharArray());
            Assert.False(SecureCredential.IsNullOrEmpty(credential));
            credential.Dispose();
            // Once disposed, the credential has nothing to decrypt and returns null.
            Assert.Null(credential.GetDecryptedCredential());
        }

        [Fact]
        public void SecureCredential_ReadsNonBase64AsPlainPassword()
        {
            var restored = new SecureCredential();
            using (var reader = XmlReader.Create(new StringReader("<Credential>abc</Credential>")))
            {
                reader.MoveToContent();
                restored.ReadXml(reader);
            }
            // "abc" has three characters, so it isn't valid base64 and is taken as the password
            // itself.
            Assert.Equal("abc", new string(restored.GetDecryptedCredential()));
        }

        [Fact]
        public void CreateUniqueFilePath_CountsPastTakenNames()
        {
            var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                var creator = new UniqueNameCreator();
                // A free name is returned unchanged.
                Assert.Equal(Path.Combine(dir, "report.txt"), creator.CreateUniqueFilePath(dir, "report.txt"));
                File.WriteAllText(Path.Combine(dir, "report.txt"), "");
                File.WriteAllText(Path.Combine(dir, "report(1).txt"), "");
                // With report.txt and report(1).txt taken, counting goes on to (2).
                Assert.Equal(Path.Combine(dir, "report(2).txt"), creator.CreateUniqueFilePath(dir, "report.txt"));
                // The predicate decides what counts as taken, here any path ending in data.tar.gz.
                // The counter goes before the last extension only, giving data.tar(1).gz.
                Assert.Equal(Path.Combine(dir, "data.tar(1).gz"), creator.CreateUniqueFilePath(dir, "data.tar.gz", p => p.EndsWith("data.tar.gz")));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void CreateUniqueFilePath_AcceptsADriveRoot()
        {
            var root = Path.GetPathRoot(Path.GetTempPath());
            // A predicate that takes nothing makes the result the drive root joined with the name,
            // so a root path with its trailing separator must be accepted.
            Assert.Equal(Path.Combine(root, "report.txt"), new UniqueNameCreator().CreateUniqueFilePath(root, "report.txt", p => false));
        }

        [Fact]
        public void HashComputer_HashesUtf8Text()
        {
            // Compared as lowercase hex of the digest of the UTF-8 bytes of "abc".
            Assert.Equal("ba7816bf8f01cfea414140de5dae2223b00361a396177a9cb410ff61f20015ad",
                string.Concat(HashComputer.ComputeHashSha256("abc").Select(b => b.ToString("x2"))));
            // SHA-512 gives 64 bytes, against 32 for SHA-256.
            Assert.Equal(64, HashComputer.ComputeHashSha512("abc").Length);
            Assert.StartsWith("ddaf35a193617aba", string.Concat(HashComputer.ComputeHashSha512("abc").Select(b => b.ToString("x2"))));
        }

        [Fact]
        public void Clamp_KeepsValueInsideRangeAndPrefersMinWhenBoundsCross()
        {
            int below = -3, inside = 5, above = 12;
            // Clamp takes the minimum, the value by ref and the maximum, and returns the value
            // held inside the range.
            Assert.Equal(0, ClampUtil.Clamp(0, ref below, 10));
            Assert.Equal(5, ClampUtil.Clamp(0, ref inside, 10));
            Assert.Equal(10, ClampUtil.Clamp(0, ref above, 10));
            int crossed = 1;
            // When the minimum 5 exceeds the maximum 2, the minimum wins.
            Assert.Equal(5, ClampUtil.Clamp(5, ref crossed, 2));
        }

        [Fact]
        public void NeverTranslate_IsIdentityExtension()
        {
            Assert.Equal("Snag", "Snag".NeverTranslate());
            // The interpolated text keeps its formatted result, here "a 1".
            Assert.Equal("a 1", NeverTranslateClass.NeverTranslateFmt($"a {1}").ToString());
        }
    }
}
