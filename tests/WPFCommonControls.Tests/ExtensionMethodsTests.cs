/*
 * Tests two extension methods: ResizeBitmap, which keeps the source's proportion or stretches to
 * the box depending on its flag, and Clamp on integers.
 */
using System.Drawing;
using WPFCommonControls.ExtensionMethods;
using Xunit;

namespace WPFCommonControls.Tests
{
    public class ExtensionMethodsTests
    {
        [Fact]
        public void ResizeBitmap_FitsTheBoxInTheSourcesProportion_OrFillsItWhenAsked()
        {
            using (var source = new Bitmap(200, 50))
            {
                // Width limits the fit: 80/200 = 0.4 is below 60/50, so the height becomes 50 ×
                // 0.4 = 20.
                using (Bitmap thumbnail = source.ResizeBitmap(80, 60, true))
                    Assert.Equal(new Size(80, 20), thumbnail.Size);
                using (Bitmap stretched = source.ResizeBitmap(80, 60, false))
                    Assert.Equal(new Size(80, 60), stretched.Size);
            }
        }

        [Fact]
        public void Clamp_KeepsTheValueWithinMinAndMax()
        {
            Assert.Equal(0, (-3).Clamp(0, 4));
            Assert.Equal(2, 2.Clamp(0, 4));
            Assert.Equal(4, 9.Clamp(0, 4));
        }
    }
}
