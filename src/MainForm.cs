/*
 * Watches one image file on the form's one-second timer and keeps copies of frames that differ
 * enough from the frame before. The constructor fills the settings controls from Config, the Save
 * button writes them back, and the Start and Stop buttons drive the timer whose tick calls Check.
 * Between ticks Check keeps the last seen write time, the previous frame in previous.tmp and a
 * count of changed frames in a row. A kept frame can also be rotated, mailed and sent by FTP, and
 * each result is added to a log line at the top of the list.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace WEBCAMsupporter
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// The Config passed in is edited in place, and Check reads it directly rather than the
        /// controls, so a change to it counts from the next tick.
        /// </summary>
        private Config config;
        /// <summary>
        /// Both work files sit in the program folder and are overwritten on each detected change:
        /// previous.tmp is the baseline, current.tmp the newest frame.
        /// </summary>
        private String previousImage = Path.Combine(Application.StartupPath, "previous.tmp");
        private String currentImage = Path.Combine(Application.StartupPath, "current.tmp");
        /// <summary>
        /// Stays DateTime.MinValue until the first change is seen, which is how Check recognises
        /// the first frame.
        /// </summary>
        private DateTime lastWriteTime;
        /// <summary>
        /// Number of changed frames in a row since the last unchanged one, compared with
        /// ContinuationLimit.
        /// </summary>
        private int continuation;

        public MainForm(Config config)
        {
            // The controls must exist before they are filled; Load's result is ignored, so a
            // missing file leaves the defaults in the fields.
            InitializeComponent();
            this.config = config;
            config.Load();
            textCameraName.Text = config.CameraName;
            textTargetFilePath.Text = config.TargetFilePath;
            textCopyTo.Text = config.CopyTo;
            textAddFormat.Text = config.AddFormat;
            // NumericUpDown.Value throws if a loaded number lies outside the control's Minimum and
            // Maximum.
            numericThreshold.Value = config.Threshold;
            numericColorPartial.Value = config.ColorPartial;
            textPatchImage.Text = config.PatchImage;
            numericWatchStart.Value = config.WatchStart;
            numericWatchEnd.Value = config.WatchEnd;
            numericContinuationLimit.Value = config.ContinuationLimit;
            checkRotationImage.Checked = config.RotationImage.Enable;
            numericRotationAngle.Value = config.RotationImage.RotationAngle;
            textNotifyTo.Text = config.NotifyTo;
            textMailServer.Text = config.MailServer;
            textMailAddress.Text = config.MailAddress;
            textMailAccount.Text = config.MailAccount;
            textMailPassword.Text = config.MailPassword;
            checkPOPbeforeSMTP.Checked = config.POPbeforeSMTP;
            textPOPServer.Text = config.POPServer;
            textFTPServer.Text = config.FTPServer;
            textFTPUser.Text = config.FTPUser;
            textFTPPassword.Text = config.FTPPassword;
            checkAutoStart.Checked = config.AutoStart;
            checkAutoTaskTrayIn.Checked = config.AutoTaskTrayIn;
            Text = notifyIcon.Text = config.CameraName;
            timer.Enabled = config.AutoStart;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Hiding here rather than in the constructor matters because showing the form would
            // undo an earlier Hide; double-clicking the tray icon shows it again.
            if (config.AutoTaskTrayIn)
                Hide();
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            config.CameraName = textCameraName.Text;
            config.TargetFilePath = textTargetFilePath.Text;
            config.CopyTo = textCopyTo.Text;
            config.AddFormat = textAddFormat.Text;
            config.Threshold = (int)numericThreshold.Value;
            config.ColorPartial = (int)numericColorPartial.Value;
            config.PatchImage = textPatchImage.Text;
            config.WatchStart = (int)numericWatchStart.Value;
            config.WatchEnd = (int)numericWatchEnd.Value;
            config.ContinuationLimit = (int)numericContinuationLimit.Value;
            config.RotationImage.Enable = checkRotationImage.Checked;
            config.RotationImage.RotationAngle = (int)numericRotationAngle.Value;
            config.NotifyTo = textNotifyTo.Text;
            config.MailServer = textMailServer.Text;
            config.MailAddress = textMailAddress.Text;
            config.MailAccount = textMailAccount.Text;
            config.MailPassword = textMailPassword.Text;
            config.POPbeforeSMTP = checkPOPbeforeSMTP.Checked;
            config.POPServer = textPOPServer.Text;
            config.FTPServer = textFTPServer.Text;
            config.FTPUser = textFTPUser.Text;
            config.FTPPassword = textFTPPassword.Text;
            config.AutoStart = checkAutoStart.Checked;
            config.AutoTaskTrayIn = checkAutoTaskTrayIn.Checked;
            Text = notifyIcon.Text = config.CameraName;
            // Save returns a boolean, which picks the message.
            MessageBox.Show(config.Save() ? "設定を保存しました。" : "設定を保存できませんでした。", Text);
        }

        private void buttonStart_Click(object sender, EventArgs e)
        {
            timer.Start();
        }

        private void buttonStop_Click(object sender, EventArgs e)
        {
            timer.Stop();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            Check();
        }

        private void notifyIcon_DoubleClick(object sender, EventArgs e)
        {
            Show();
            Activate();
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Stopping the timer keeps Check from running after close, and hiding the icon takes
            // it out of the tray.
            timer.Stop();
            notifyIcon.Visible = false;
        }

        internal void Check()
        {
            int hour = DateTime.Now.Hour;
            // When start is below end, ticks run for start <= hour < end; otherwise the range
            // wraps midnight, e.g. start 22, end 6 watches 22–23 and 0–5, and equal values skip no
            // hour.
            if (config.WatchStart < config.WatchEnd
                ? hour < config.WatchStart || config.WatchEnd <= hour
                : config.WatchEnd <= hour && hour < config.WatchStart)
                return;
            DateTime writeTime = File.GetLastWriteTime(config.TargetFilePath);
            // A tick only proceeds when the file exists and its write time has moved since the
            // last change.
            if (!File.Exists(config.TargetFilePath) || writeTime == lastWriteTime)
                return;
            // The first frame has nothing to compare against, so it is only copied in as the
            // baseline.
            bool first = DateTime.MinValue == lastWriteTime;
            lastWriteTime = writeTime;
            File.Copy(config.TargetFilePath, currentImage, true);
            if (!first)
            {
                // A negative score means the images could not be compared; it is logged as such
                // and, being under a threshold of zero or more, counts as unchanged.
                int score = ImageControl.CompareImage(config, previousImage, currentImage);
                String log = String.Format("{0:yyyy/MM/dd HH:mm:ss} 変化 {1}", DateTime.Now,
                    0 <= score ? score + "%" : "比較できません");
                // With ContinuationLimit 1: change saves (0 < 1, count 1); change skipped (1 < 1
                // fails, count 2); unchanged resets to 0; next change saves again. Limit 0 saves
                // every change and leaves the count alone.
                if (score < config.Threshold)
                    continuation = 0;
                else if (0 == config.ContinuationLimit || continuation++ < config.ContinuationLimit)
                {
                    // For cam.png with "_{YY}{MM}{DD}" the copy is cam, then six date digits after
                    // an underscore, then .png, inside CopyTo.
                    String copy = Path.Combine(config.CopyTo,
                        Path.GetFileNameWithoutExtension(config.TargetFilePath)
                        + Config.ReplaceFormat(config.AddFormat) + Path.GetExtension(config.TargetFilePath));
                    if (config.RotationImage.Enable)
                        ImageControl.RotationImage(config, currentImage, copy);
                    else
                        File.Copy(currentImage, copy, true);
                    log += " 保存 " + Path.GetFileName(copy);
                    // Mail and FTP run only when their setting is non-empty, and each appends its
                    // result to the log line.
                    if (String.Empty != config.NotifyTo)
                        log += " メール " + MailControl.NotifyTo(config, copy);
                    if (String.Empty != config.FTPServer)
                        log += " FTP " + Upload(copy);
                }
                // Inserting at index 0 keeps the newest line on top.
                listLog.Items.Insert(0, log);
            }
            // The new frame becomes the baseline for the next tick, whether or not it was kept.
            File.Copy(currentImage, previousImage, true);
        }

        private String Upload(String filePath)
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    client.Credentials = new NetworkCredential(config.FTPUser, config.FTPPassword);
                    client.UploadFile("ftp://" + config.FTPServer + "/" + Path.GetFileName(filePath), filePath);
                }
                return "OK";
            }
            catch (Exception ex)
            {
                // The message goes into the log instead of being thrown, so Check carries on.
                return ex.Message;
            }
        }
    }
}
