/*
 * Builds two-colour test images and checks comparison, rotation and brightness scaling through
 * ImageControl; SaveImage is also used by MainFormTests.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace WEBCAMsupporter.Tests
{
    public class ImageControlTests
    {
        /// <summary>
        /// Columns left of width / 2 get left, the rest right; for width 20, columns 0–9 and 10–19.
        /// The file is always PNG, whatever the extension.
        /// </summary>
        internal static String SaveImage(String path, int width, int height, Color left, Color right)
        {
            using (Bitmap bmp = new Bitmap(width, height))
            {
                for (int x = 0; x < width; x++)
                    for (int y = 0; y < height; y++)
                        bmp.SetPixel(x, y, x < width / 2 ? left : right);
                bmp.Save(path, ImageFormat.Png);
            }
            return path;
        }

        private static String Temp(String name)
        {
            // The GUID prefix keeps names unique; no file is created.
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid() + name);
        }

        [Fact]
        public void CompareImageCountsChangedPixelsAndWritesThePatch()
        {
            Config config = new Config();
            String patch = Path.Combine(Application.StartupPath, config.PatchImage);
            // Deleted first so the patch's existence reflects these calls alone.
            File.Delete(patch);
            String white = SaveImage(Temp(".png"), 20, 10, Color.White, Color.White);
            String half = SaveImage(Temp(".png"), 20, 10, Color.White, Color.Black);

            Assert.Equal(0, ImageControl.CompareImage(config, white, white));
            Assert.False(File.Exists(patch));
            // Half of the 200 pixels turn from white to black, giving 50, and only a change writes
            // the patch.
            Assert.Equal(50, ImageControl.CompareImage(config, white, half));
            Assert.True(File.Exists(patch));
        }

        [Fact]
        public void RotationImageTurnsByTheAngle()
        {
            Config config = new Config();
            config.RotationImage.RotationAngle = 90;
            String output = Temp(".jpg");
            // A 20×10 image turned 90 degrees comes back 10×20; a missing input gives false.
            Assert.True(ImageControl.RotationImage(config, SaveImage(Temp(".png"), 20, 10, Color.Red, Color.Blue), output));
            using (Image img = Image.FromFile(output))
                Assert.Equal(new Size(10, 20), img.Size);
            Assert.False(ImageControl.RotationImage(config, Temp(".png"), output));
        }

        [Fact]
        public void AdjustBrightnessImageScalesEachChannelUpTo255()
        {
            String output = Temp(".jpg");
            String input = SaveImage(Temp(".png"), 16, 16, Color.FromArgb(100, 200, 40), Color.FromArgb(100, 200, 40));
            Assert.True(ImageControl.AdjustBrightnessImage(new Config(), input, output, 1.5f));
            using (Bitmap bmp = new Bitmap(output))
            {
                Color color = bmp.GetPixel(8, 8);
                // With factor 1.5, 100→150, 200→300 held at 255, 40→60; the ranges allow for JPEG
                // loss.
                Assert.InRange(color.R, 147, 153);
                Assert.InRange(color.G, 250, 255);
                Assert.InRange(color.B, 57, 63);
            }
            Assert.False(ImageControl.AdjustBrightnessImage(new Config(), Temp(".png"), output, 1.5f));
        }
    }
}
