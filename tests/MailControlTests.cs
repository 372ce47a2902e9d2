/*
 * Sends a notification mail through a local SMTP server and checks the NotifyResult codes for a
 * missing sender or a failed POP before SMTP.
 */
using System;
using System.IO;
using Xunit;

namespace WEBCAMsupporter.Tests
{
    // NotifyTo sends through the SMTP server that .ci/run starts on 127.0.0.1 port 25.
    public class MailControlTests
    {
        /// <summary>
        /// POPServer is filled so each case turns on a single setting.
        /// </summary>
        private static Config MailConfig()
        {
            Config config = new Config();
            config.MailServer = "127.0.0.1";
            config.MailAddress = "camera@localhost";
            config.NotifyTo = "owner@localhost";
            config.POPServer = "127.0.0.1";
            return config;
        }

        [Fact]
        public void NotifyToSendsTheImage()
        {
            String image = Path.GetTempFileName();
            // Three bytes suffice, since the file only has to be attached.
            File.WriteAllBytes(image, new byte[] { 1, 2, 3 });
            Assert.Equal(MailControl.NotifyResult.OK, MailControl.NotifyTo(MailConfig(), image));
        }

        [Fact]
        public void NotifyToRefusesWithoutSenderOrPOPServer()
        {
            Config config = MailConfig();
            config.MailAddress = "";
            // With an empty sender the result is InvalidMailAddress even for a file that does not
            // exist.
            Assert.Equal(MailControl.NotifyResult.InvalidMailAddress, MailControl.NotifyTo(config, "none.jpg"));

            config = MailConfig();
            config.POPbeforeSMTP = true;
            // With POP before SMTP on, the expected result is FailedPOPbeforeSMTP against
            // 127.0.0.1.
            Assert.Equal(MailControl.NotifyResult.FailedPOPbeforeSMTP, MailControl.NotifyTo(config, "none.jpg"));
        }
    }
}
