/*
 * Checks that the resource classes serve a string, a colour whose ToColor gives red 31, green 78
 * and blue 121, and an icon loaded as a Bitmap.
 */
using System.Drawing;
using Xunit;
using Zalnodor.Interest.Base.Extensions;
using Zalnodor.Interest.Resources;

namespace Zalnodor.Interest.Tests
{
    public class ResourcesTests
    {
        [Fact]
        public void ResourcesServeStringColourAndImage()
        {
            Assert.Equal("Obračun kamata", Strings.APPLICATION_NAME);
            Assert.Equal(Color.FromArgb(0x1F, 0x4E, 0x79), Colors.MAIN_COLOR_V6.ToColor());
            Assert.IsType<Bitmap>(Icons.ADD_RATE);
        }
    }
}
