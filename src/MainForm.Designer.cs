namespace WEBCAMsupporter
{
    partial class MainForm
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.panelButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonStart = new System.Windows.Forms.Button();
            this.buttonStop = new System.Windows.Forms.Button();
            this.tableSettings = new System.Windows.Forms.TableLayoutPanel();
            this.textCameraName = new System.Windows.Forms.TextBox();
            this.textTargetFilePath = new System.Windows.Forms.TextBox();
            this.textCopyTo = new System.Windows.Forms.TextBox();
            this.textAddFormat = new System.Windows.Forms.TextBox();
            this.numericThreshold = new System.Windows.Forms.NumericUpDown();
            this.numericColorPartial = new System.Windows.Forms.NumericUpDown();
            this.textPatchImage = new System.Windows.Forms.TextBox();
            this.numericWatchStart = new System.Windows.Forms.NumericUpDown();
            this.numericWatchEnd = new System.Windows.Forms.NumericUpDown();
            this.numericContinuationLimit = new System.Windows.Forms.NumericUpDown();
            this.checkRotationImage = new System.Windows.Forms.CheckBox();
            this.numericRotationAngle = new System.Windows.Forms.NumericUpDown();
            this.textNotifyTo = new System.Windows.Forms.TextBox();
            this.textMailServer = new System.Windows.Forms.TextBox();
            this.textMailAddress = new System.Windows.Forms.TextBox();
            this.textMailAccount = new System.Windows.Forms.TextBox();
            this.textMailPassword = new System.Windows.Forms.TextBox();
            this.checkPOPbeforeSMTP = new System.Windows.Forms.CheckBox();
            this.textPOPServer = new System.Windows.Forms.TextBox();
            this.textFTPServer = new System.Windows.Forms.TextBox();
            this.textFTPUser = new System.Windows.Forms.TextBox();
            this.textFTPPassword = new System.Windows.Forms.TextBox();
            this.checkAutoStart = new System.Windows.Forms.CheckBox();
            this.checkAutoTaskTrayIn = new System.Windows.Forms.CheckBox();
            this.listLog = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            //
            // timer
            //
            this.timer.Interval = 1000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            //
            // notifyIcon
            //
            this.notifyIcon.Icon = System.Drawing.SystemIcons.Application;
            this.notifyIcon.Visible = true;
            this.notifyIcon.DoubleClick += new System.EventHandler(this.notifyIcon_DoubleClick);
            //
            // panelButtons
            //
            this.panelButtons.AutoSize = true;
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtons.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.buttonSave, this.buttonStart, this.buttonStop });
            this.buttonSave.Text = "保存";
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            this.buttonStart.Text = "監視開始";
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            this.buttonStop.Text = "監視停止";
            this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
            //
            // tableSettings
            //
            this.tableSettings.AutoScroll = true;
            this.tableSettings.ColumnCount = 2;
            this.tableSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tableSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableSettings.Dock = System.Windows.Forms.DockStyle.Left;
            this.tableSettings.Width = 420;
            this.tableSettings.Controls.AddRange(new System.Windows.Forms.Control[] {
                new System.Windows.Forms.Label { Text = "カメラ名" }, this.textCameraName,
                new System.Windows.Forms.Label { Text = "監視する画像" }, this.textTargetFilePath,
                new System.Windows.Forms.Label { Text = "保存先フォルダ" }, this.textCopyTo,
                new System.Windows.Forms.Label { Text = "付加する書式" }, this.textAddFormat,
                new System.Windows.Forms.Label { Text = "しきい値(%)" }, this.numericThreshold,
                new System.Windows.Forms.Label { Text = "色の差" }, this.numericColorPartial,
                new System.Windows.Forms.Label { Text = "差分画像" }, this.textPatchImage,
                new System.Windows.Forms.Label { Text = "監視開始(時)" }, this.numericWatchStart,
                new System.Windows.Forms.Label { Text = "監視終了(時)" }, this.numericWatchEnd,
                new System.Windows.Forms.Label { Text = "連続保存の上限" }, this.numericContinuationLimit,
                this.checkRotationImage, this.numericRotationAngle,
                new System.Windows.Forms.Label { Text = "通知先" }, this.textNotifyTo,
                new System.Windows.Forms.Label { Text = "SMTPサーバ" }, this.textMailServer,
                new System.Windows.Forms.Label { Text = "送信元アドレス" }, this.textMailAddress,
                new System.Windows.Forms.Label { Text = "POPアカウント" }, this.textMailAccount,
                new System.Windows.Forms.Label { Text = "POPパスワード" }, this.textMailPassword,
                this.checkPOPbeforeSMTP, this.textPOPServer,
                new System.Windows.Forms.Label { Text = "FTPサーバ" }, this.textFTPServer,
                new System.Windows.Forms.Label { Text = "FTPユーザ" }, this.textFTPUser,
                new System.Windows.Forms.Label { Text = "FTPパスワード" }, this.textFTPPassword,
                this.checkAutoStart, this.checkAutoTaskTrayIn });
            foreach (System.Windows.Forms.Control control in this.tableSettings.Controls)
                control.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numericColorPartial.Maximum = 765;
            this.numericWatchStart.Maximum = 23;
            this.numericWatchEnd.Maximum = 23;
            this.numericContinuationLimit.Maximum = 9999;
            this.checkRotationImage.Text = "回転(度)";
            this.numericRotationAngle.Increment = 90;
            this.numericRotationAngle.Maximum = 270;
            this.textMailPassword.PasswordChar = '*';
            this.checkPOPbeforeSMTP.Text = "POP before SMTP";
            this.textFTPPassword.PasswordChar = '*';
            this.checkAutoStart.Text = "起動時に監視開始";
            this.checkAutoTaskTrayIn.Text = "タスクトレイで起動";
            //
            // listLog
            //
            this.listLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listLog.HorizontalScrollbar = true;
            //
            // MainForm
            //
            this.ClientSize = new System.Drawing.Size(900, 640);
            this.Controls.Add(this.listLog);
            this.Controls.Add(this.tableSettings);
            this.Controls.Add(this.panelButtons);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.NotifyIcon notifyIcon;
        private System.Windows.Forms.FlowLayoutPanel panelButtons;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonStart;
        private System.Windows.Forms.Button buttonStop;
        private System.Windows.Forms.TableLayoutPanel tableSettings;
        private System.Windows.Forms.TextBox textCameraName;
        private System.Windows.Forms.TextBox textTargetFilePath;
        private System.Windows.Forms.TextBox textCopyTo;
        private System.Windows.Forms.TextBox textAddFormat;
        private System.Windows.Forms.NumericUpDown numericThreshold;
        private System.Windows.Forms.NumericUpDown numericColorPartial;
        private System.Windows.Forms.TextBox textPatchImage;
        private System.Windows.Forms.NumericUpDown numericWatchStart;
        private System.Windows.Forms.NumericUpDown numericWatchEnd;
        private System.Windows.Forms.NumericUpDown numericContinuationLimit;
        private System.Windows.Forms.CheckBox checkRotationImage;
        private System.Windows.Forms.NumericUpDown numericRotationAngle;
        private System.Windows.Forms.TextBox textNotifyTo;
        private System.Windows.Forms.TextBox textMailServer;
        private System.Windows.Forms.TextBox textMailAddress;
        private System.Windows.Forms.TextBox textMailAccount;
        private System.Windows.Forms.TextBox textMailPassword;
        private System.Windows.Forms.CheckBox checkPOPbeforeSMTP;
        private System.Windows.Forms.TextBox textPOPServer;
        private System.Windows.Forms.TextBox textFTPServer;
        private System.Windows.Forms.TextBox textFTPUser;
        private System.Windows.Forms.TextBox textFTPPassword;
        private System.Windows.Forms.CheckBox checkAutoStart;
        private System.Windows.Forms.CheckBox checkAutoTaskTrayIn;
        private System.Windows.Forms.ListBox listLog;
    }
}
