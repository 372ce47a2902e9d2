/*
 * Sends a notification e-mail with an image file attached through the SMTP server in Config. When
 * POP-before-SMTP is enabled, it first logs in to the POP server. The outcome is returned as a
 * NotifyResult value, and the POP step is checked before any SMTP work is done.
 */
using System;
using System.Text;
using System.Net.Mail;
using System.Net.Sockets;
using System.IO;

namespace WEBCAMsupporter
{
    class MailControl
    {
        public enum NotifyResult : int
        {
            OK,
            Failed,
            InvalidMailAddress,
            FailedPOPbeforeSMTP
        };
        public static NotifyResult NotifyTo(Config config, String filePath)
        {
            // An empty sender address stops here, before any network traffic.
            if ("" == config.MailAddress)
                return NotifyResult.InvalidMailAddress;
            if (config.POPbeforeSMTP)
            {
                // If the POP login fails, no mail is sent. This includes the case of an empty
                // POPServer.
                if (!POPbeforeSMTP(config)) 
                    return NotifyResult.FailedPOPbeforeSMTP;
            }
            try
            {
                string body = String.Empty;
                body += "動体を検知したので通知します。\r\n";
                body += "\r\n";
                body += "by WEBCAMsupporter\r\n";
                body += "All rights reserved by dradalix 2007\r\n";
                using (MailMessage message = new MailMessage(
                    config.MailAddress, config.NotifyTo, "動体検知通知", body))
                {
                    // The subject and body are encoded as Shift_JIS for the Japanese text.
                    message.SubjectEncoding = message.BodyEncoding = Encoding.GetEncoding("Shift_JIS");
                    message.Attachments.Add(new Attachment(filePath));
                    SmtpClient smtp = new SmtpClient(config.MailServer);
                    smtp.Send(message);
                }
            }
            catch (System.Exception ex)
            {
                // Any failure becomes Failed, including a missing attachment file, an invalid
                // recipient or an SMTP error.
                return NotifyResult.Failed;
            }
            return NotifyResult.OK;
        }
        public static bool POPbeforeSMTP(Config config)
        {
            // Returns false at once when no POP server is configured.
            if (String.Empty != config.POPServer)
            {
                try
                {
                    TcpClient tcpc = new TcpClient();
                    // Connects to port 110, the standard POP3 port.
                    tcpc.Connect(config.POPServer, 110);
                    using (StreamWriter writer = new StreamWriter(tcpc.GetStream()))
                    using (StreamReader reader = new StreamReader(writer.BaseStream))
                    {
                        writer.WriteLine(String.Format("USER {0}\nPASS {1}\n",
                               config.MailAccount, config.MailPassword));

                        // Reads one reply line but does not inspect it, so true means only that no
                        // exception occurred.
                        String received = reader.ReadLine();

                        writer.WriteLine("QUIT\n");
                        writer.Close();
                    }
                    tcpc.Close();
                    return true;
                }
                catch (System.Exception ex)
                {
                    return false;
                }
            }
            return false;
        }

    }
}
