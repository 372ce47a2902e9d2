/*
 * Round-trips Config through a file, checks that a missing file keeps the defaults, and checks
 * ReplaceFormat's date and time fields.
 */
using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WEBCAMsupporter.Tests
{
    public class ConfigTests
    {
        [Fact]
        public void SaveThenLoadGivesBackEveryKindOfField()
        {
            // GetTempFileName creates an empty file, which Save then overwrites.
            String file = Path.GetTempFileName();
            Config saved = new Config(file);
            // One field each of string, bool, int and the nested rotation object.
            saved.CameraName = "玄関";
            saved.POPbeforeSMTP = true;
            saved.Threshold = 7;
            saved.RotationImage.Enable = true;
            saved.RotationImage.RotationAngle = 180;
            Assert.True(saved.Save());

            Config loaded = new Config(file);
            Assert.True(loaded.Load());
            Assert.Equal("玄関", loaded.CameraName);
            Assert.True(loaded.POPbeforeSMTP);
            Assert.Equal(7, loaded.Threshold);
            Assert.True(loaded.RotationImage.Enable);
            Assert.Equal(180, loaded.RotationImage.RotationAngle);
        }

        [Fact]
        public void LoadOfMissingFileKeepsTheDefaults()
        {
            // A fresh GUID name guarantees no such file exists.
            Config config = new Config(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".CFG"));
            Assert.False(config.Load());
            Assert.Equal(100, config.Threshold);
            Assert.Equal(24, config.ColorPartial);
        }

        [Fact]
        public void ReplaceFormatReplacesDateAndTimeFields()
        {
            String result = Config.ReplaceFormat("cam_{YY}{MM}{DD}{hh}{mm}{ss}");
            // Six two-digit fields give twelve digits.
            Assert.Matches(@"^cam_\d{12}$", result);
            Assert.StartsWith("cam_" + DateTime.Today.ToString("yyMMdd"), result);
        }
    }
}
