/*
 * Builds a Region from a bitmap that leaves out every pixel near a key colour. The pixels are
 * copied out once as 32bpp ARGB ints. Each row is then scanned with isKeyColour, and each run of
 * kept pixels goes into a GraphicsPath as a one-pixel-high rectangle.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace iPhoneLS
{
    public static class BitmapToRegion
    {
        /// <summary>
        /// The region of the bitmap's pixels, less those whose colour lies within the tolerance of
        /// the key colour on each of R, G and B; each row's runs of kept pixels become rectangles.
        /// </summary>
        public static Region getRegionFast(Bitmap bitmap, Color transparencyKey, int tolerance)
        {
            Rectangle bounds = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            BitmapData data = bitmap.LockBits(bounds, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            // Stride is in bytes and can be wider than the image, so each row takes Stride/4 ints
            // and a pixel sits at its row start plus x.
            int[] pixels = new int[data.Stride / 4 * bitmap.Height];
            Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
            bitmap.UnlockBits(data);

            GraphicsPath path = new GraphicsPath();
            for (int y = 0; y < bitmap.Height; y++)
            {
                int row = y * data.Stride / 4;
                int runStart = -1;
                // x goes one past the last column, where kept is false, so a run that touches the
                // right edge is still closed and added.
                for (int x = 0; x <= bitmap.Width; x++)
                {
                    bool kept = x < bitmap.Width && !isKeyColour(pixels[row + x], transparencyKey, tolerance);
                    if (kept && runStart < 0)
                        runStart = x;
                    else if (!kept && runStart >= 0)
                    {
                        path.AddRectangle(new Rectangle(runStart, y, x - runStart, 1));
                        runStart = -1;
                    }
                }
            }
            return new Region(path);
        }

        private static bool isKeyColour(int argb, Color key, int tolerance)
        {
            Color pixel = Color.FromArgb(argb);
            // Alpha is ignored and each channel is tested on its own: with tolerance 100, the
            // pixel (0,255,150) fails on blue against the key (0,255,0).
            return Math.Abs(pixel.R - key.R) <= tolerance
                && Math.Abs(pixel.G - key.G) <= tolerance
                && Math.Abs(pixel.B - key.B) <= tolerance;
        }
    }
}
