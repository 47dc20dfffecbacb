/*
 * Checks that a blank lock screen takes its opacity, background image and size mode from the
 * settings key. Each test writes that key fresh and closes it, then shows a blank for monitor 0
 * and reads back its controls.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace iPhoneLS.Tests
{
    public class BlankTests
    {
        private static blank show()
        {
            blank lockScreen = new blank(0);
            lockScreen.Show();
            return lockScreen;
        }

        /// <summary>
        /// A sizemode of 7, outside 0 to 2, is expected to give CenterImage, the same as 1.
        /// </summary>
        [Theory]
        [InlineData(0, PictureBoxSizeMode.StretchImage)]
        [InlineData(1, PictureBoxSizeMode.CenterImage)]
        [InlineData(2, PictureBoxSizeMode.Normal)]
        [InlineData(7, PictureBoxSizeMode.CenterImage)]
        public void StoredSettingsGiveTheOpacityAndTheImageInItsMode(int sizemode, PictureBoxSizeMode expected)
        {
            string image = Path.Combine(Path.GetTempPath(), "iPhoneLS-background.png");
            new Bitmap(8, 8).Save(image);
            using (RegistryKey key = Settings.Store())
            {
                // Opacity is stored as a percentage, so 60 should appear as a form Opacity of 0.6.
                key.SetValue("opacity", 60);
                key.SetValue("bgPath", image);
                key.SetValue("sizemode", sizemode);
            }

            using (blank lockScreen = show())
            {
                PictureBox screen = (PictureBox)lockScreen.Controls["screen"];
                Assert.Equal(0.6, lockScreen.Opacity, 2);
                Assert.Equal(expected, screen.SizeMode);
                Assert.NotNull(screen.Image);
            }
        }

        [Fact]
        public void TheDefaultBackgroundLeavesTheScreenEmpty()
        {
            using (RegistryKey key = Settings.Store())
            {
                key.SetValue("opacity", 100);
                // The bgPath value "default" is expected to leave the screen picture box with no
                // image.
                key.SetValue("bgPath", "default");
            }

            using (blank lockScreen = show())
            {
                Assert.Equal(1.0, lockScreen.Opacity, 2);
                Assert.Null(((PictureBox)lockScreen.Controls["screen"]).Image);
            }
        }

        [Fact]
        public void WithNoStoredSettingsItCoversItsMonitorFullyTransparent()
        {
            // Clear removes the key entirely, so this test sees the defaults: the full bounds of
            // monitor 0 and opacity 0.
            Settings.Clear();

            using (blank lockScreen = show())
            {
                Assert.Equal(Screen.AllScreens[0].Bounds, lockScreen.Bounds);
                Assert.Equal(0.0, lockScreen.Opacity, 2);
            }
        }
    }
}
