/*
 * Checks that every string in the resource assembly loads and formats, and that its images are
 * packed under the keys that WPF pack URIs resolve.
 */
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using Xunit;

namespace SnagitCommonDotNetRes.Tests
{
    public class SnagitCommonDotNetResTests
    {
        [Fact]
        public void EveryResourceStringIsFoundAndFormats()
        {
            foreach (var property in typeof(Resources).GetProperties(BindingFlags.Public | BindingFlags.Static)
                         .Where(p => p.PropertyType == typeof(string)))
            {
                var value = (string)property.GetValue(null);
                Assert.False(string.IsNullOrEmpty(value), property.Name);
                // Formatting with three arguments throws FormatException if a string uses a
                // placeholder beyond {2} or has unbalanced braces; the result itself is discarded.
                string.Format(CultureInfo.InvariantCulture, value, "a", "b", "c");
            }
            Assert.Equal("Uploading 2 of 3...", string.Format(Resources.UploadingMultipleText, 2, 3));
        }

        /// <summary>
        /// The images the parts load through pack://application:,,,/SnagitCommonDotNetRes;component/Images/...
        /// </summary>
        [Fact]
        public void ImagesArePackedUnderTheirPackUriPaths()
        {
            // WPF compiles XAML resources into the assembly's g.resources stream with lower-cased
            // keys, hence the lower-case names checked below.
            using (var stream = typeof(Resources).Assembly.GetManifestResourceStream("SnagitCommonDotNetRes.g.resources"))
            using (var reader = new ResourceReader(stream))
            {
                var keys = reader.Cast<DictionaryEntry>().Select(e => (string)e.Key).ToList();
                Assert.Contains("images/boxicon.png", keys);
                Assert.Contains("images/welcomeillustration-video.png", keys);
                Assert.Contains("images/identitysnagiticon.png", keys);
            }
        }
    }
}
