/*
 * Works on image files with GDI+ and reads its options from Config. CompareImage measures how much
 * two images differ, draws the changed pixels into a patch image and returns the changed share as
 * a percentage. RotationImage turns an image by quarter turns, and AdjustBrightnessImage scales
 * every colour channel. Each writes its result as JPEG and reports failure through its return
 * value instead of throwing.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace WEBCAMsupporter
{
    public class ImageControl
    {
        /// <summary>
        /// Returns the percentage, 0–100, of compared pixels that changed, or -1 when either file
        /// cannot be loaded or the compared area is empty.
        /// </summary>
        public static int CompareImage(Config config, String path1, String path2)
        {
            int score = 0;
            try
            {
                int width = 0;
                int height = 0;
                long scoreAll = 0;
                using (Bitmap bmp1 = new Bitmap(path1))
                using (Bitmap bmp2 = new Bitmap(path2))
                {
                    // Only the overlapping area is compared, so images of different sizes are
                    // cropped to the smaller width and height.
                    width = Math.Min(bmp1.Width, bmp2.Width);
                    height = Math.Min(bmp1.Height, bmp2.Height);
                    using (Bitmap draw = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format24bppRgb))
                    {
                        for (Int32 x = 0; x < width; x++)
                        {
                            for (Int32 y = 0; y < height; y++)
                            {
                                Color color1 = bmp1.GetPixel(x, y);
                                Color color2 = bmp2.GetPixel(x, y);
                                int sum1 = color1.R + color1.G + color1.B;
                                int sum2 = color2.R + color2.G + color2.B;
                                // Brightness is compared as the plain sum of the three channels,
                                // so colour shifts that keep the same sum are not counted.
                                int partial = Math.Abs(sum1 - sum2);
                                if (config.ColorPartial <= partial)
                                {
                                    scoreAll++;
                                    // Changed pixels are drawn in gray at the mean brightness of
                                    // both pixels. For sums of 300 and 180, 480 / 3 = 160 and 160
                                    // / 2 = 80, giving gray (80, 80, 80). Unchanged pixels are
                                    // drawn white.
                                    int value = (sum1 + sum2) / 3 / 2;
                                    draw.SetPixel(x, y, Color.FromArgb(255, value, value, value));
                                }
                                else
                                {
                                    draw.SetPixel(x, y, Color.White);
                                }
                            }
                        }
                        // The patch is written only when at least one pixel changed, and an error
                        // while saving it does not affect the score.
                        if (0 < scoreAll) 
                        {
                            try
                            {
                                draw.Save(
                                    Path.Combine(Application.StartupPath, config.PatchImage)
                                    , ImageFormat.Jpeg);
                            }
                            catch (Exception ex)
                            {
                            }
                        }
                    }
                    // Integer division truncates: 1234 changed pixels out of 10000 gives 12. A
                    // zero-sized area fails earlier or here and ends in the catch, which gives -1.
                    score = (int)(scoreAll * 100 / (width * height));
                }
            }
            catch (Exception ex)
            {
                score = -1;
            }
            return score;
        }

        public static bool RotationImage(Config config, String filePath, String outputPath)
        {
            if (!File.Exists(filePath))
                return false;
            bool result = false;
            // The source file stays open until the using ends, so saving to the same path as
            // filePath fails and returns false.
            using (System.Drawing.Image img = System.Drawing.Image.FromFile(filePath))
            {
                try
                {
                    // Each pass is a clockwise quarter turn, so 180 gives two passes.
                    for(int i=0 ; i<config.RotationImage.RotationAngle / 90 ; ++i)
                        img.RotateFlip(RotateFlipType.Rotate90FlipNone);

                    img.Save(outputPath, System.Drawing.Imaging.ImageFormat.Jpeg);
                    result = true;
                }
                catch (Exception ex) { }
            }
            return result;
        }

        /// <summary>
        /// adjustPercent is a multiplying factor: 1.0 leaves colours unchanged and 1.5 brightens
        /// them. The output pixels are opaque, so alpha is dropped.
        /// </summary>
        public static bool AdjustBrightnessImage(Config config, String filePath, String outputPath, float adjustPercent)
        {
            if (!File.Exists(filePath))
                return false;
            try
            {
                using (Bitmap bmp = new Bitmap(filePath))
                using (Bitmap output = new Bitmap(bmp.Width, bmp.Height))
                {
                    for (int x = 0; x < bmp.Width; x++)
                    {
                        for (int y = 0; y < bmp.Height; y++)
                        {
                            try
                            {
                                Color color = bmp.GetPixel(x, y);
                                // Results are truncated and capped at 255, so a red of 200 times
                                // 1.5 gives 300, which is stored as 255.
                                int bR = (int)(color.R * adjustPercent);
                                if (255 < bR) bR = 255;
                                int bG = (int)(color.G * adjustPercent);
                                if (255 < bG) bG = 255;
                                int bB = (int)(color.B * adjustPercent);
                                if (255 < bB) bB = 255;
                                Color adjust = Color.FromArgb(bR, bG, bB);
                                output.SetPixel(x, y, adjust);
                            }
                            catch (Exception ex) { }
                        }
                    }
                    output.Save(outputPath, System.Drawing.Imaging.ImageFormat.Jpeg);
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
    }
}
