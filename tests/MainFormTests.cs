/*
 * Drives MainForm.Check frame by frame against a temporary folder, checking the saved name,
 * rotation, watch hours and the continuation limit.
 */
using System;
using System.Drawing;
using System.IO;
using Xunit;

namespace WEBCAMsupporter.Tests
{
    public class MainFormTests : IDisposable
    {
        private readonly String folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        private readonly Config config;
        private readonly MainForm form;
        private int frames;

        public MainFormTests()
        {
            Directory.CreateDirectory(folder);
            config = new Config(Path.Combine(folder, "WEBCAMsupporter.CFG"));
            // Settings are set after construction; Check reads this same Config object, so they
            // apply without touching the controls.
            form = new MainForm(config);
            config.TargetFilePath = Path.Combine(folder, "cam.png");
            config.CopyTo = folder;
            config.AddFormat = "_{YY}{MM}{DD}";
        }

        public void Dispose()
        {
            form.Dispose();
        }

        private String CheckFrame(Color color)
        {
            ImageControlTests.SaveImage(config.TargetFilePath, 40, 20, color, color);
            // Each frame gets a later write time, so Check sees a change even within the same
            // second.
            File.SetLastWriteTime(config.TargetFilePath, DateTime.Now.AddSeconds(++frames));
            form.Check();
            // Returns the expected copy path without checking it exists.
            return Path.Combine(folder, "cam" + Config.ReplaceFormat(config.AddFormat) + ".png");
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ADifferentFrameIsSavedUnderTheFormattedName(bool rotate)
        {
            config.RotationImage.Enable = rotate;
            config.RotationImage.RotationAngle = 90;
            CheckFrame(Color.White);
            String copy = CheckFrame(Color.Black);

            // Only the second frame is kept, and cam.png itself does not match cam_*.
            Assert.Equal(new[] { copy }, Directory.GetFiles(folder, "cam_*"));
            using (Image img = Image.FromFile(copy))
                Assert.Equal(rotate ? new Size(20, 40) : new Size(40, 20), img.Size);
        }

        [Fact]
        public void NothingIsSavedOutsideTheWatchHours()
        {
            // Both hours lie ahead of now, so the current hour is outside the watch range.
            config.WatchStart = (DateTime.Now.Hour + 1) % 24;
            config.WatchEnd = (DateTime.Now.Hour + 2) % 24;
            CheckFrame(Color.White);
            Assert.False(File.Exists(CheckFrame(Color.Black)));
        }

        [Fact]
        public void ContinuationLimitStopsSavingUntilAnEqualFrameEndsTheRow()
        {
            config.ContinuationLimit = 1;
            CheckFrame(Color.White);
            // Deleting the first copy lets the later checks see whether a new one is written.
            File.Delete(CheckFrame(Color.Black));
            Assert.False(File.Exists(CheckFrame(Color.White)));
            Assert.False(File.Exists(CheckFrame(Color.White)));
            Assert.True(File.Exists(CheckFrame(Color.Black)));
        }
    }
}
