/*
 * Checks on a 3x2 bitmap that getRegionFast leaves out the pixels whose every channel is within
 * 100 of pure green.
 */
using System.Drawing;
using Xunit;

namespace iPhoneLS.Tests
{
    public class BitmapToRegionTests
    {
        [Fact]
        public void PixelsWithinTheToleranceOfTheKeyColourAreLeftOut()
        {
            Color key = Color.FromArgb(0, 255, 0);
            Bitmap bitmap = new Bitmap(3, 2);
            bitmap.SetPixel(0, 0, key);
            bitmap.SetPixel(1, 0, Color.FromArgb(90, 200, 60));
            bitmap.SetPixel(2, 0, Color.FromArgb(255, 0, 0));
            // Red and green match the key, but blue is 150 away, so this pixel stays in.
            bitmap.SetPixel(0, 1, Color.FromArgb(0, 255, 150));
            bitmap.SetPixel(1, 1, key);
            bitmap.SetPixel(2, 1, Color.FromArgb(0, 0, 0));

            Region region = BitmapToRegion.getRegionFast(bitmap, key, 100);

            Assert.False(region.IsVisible(0, 0));
            Assert.False(region.IsVisible(1, 0));
            Assert.True(region.IsVisible(2, 0));
            Assert.True(region.IsVisible(0, 1));
            Assert.False(region.IsVisible(1, 1));
            Assert.True(region.IsVisible(2, 1));
            // x=3 lies past the 3-wide bitmap, so the region must end at its edge.
            Assert.False(region.IsVisible(3, 1));
        }
    }
}
