/*
 * Start page showing a welcome line, the software version, a licence-expiry label and an update
 * check. Setting the CheckState property updates the update labels through RefreshLUpdate.
 * CheckNewVersion starts an asynchronous download and moves the state to CHECKING. The completion
 * handler then sets CHECK_NO, CHECK_YES or CHECK_FAIL, and only CHECK_YES shows the download link.
 * Resizing splits the picture panel into three equal columns.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace DranoZa;

[DesignerGenerated()]
public class Start_Welcome : RelocalizableUserControl
{
        public Start_Welcome()
        {
            this.Resize += new System.EventHandler(this.StartWelcomeResize);
            this.InitializeComponent();
        }

        /// <summary>
        /// States of the update check. CLICK_TO_CHECK hides the status label, so its text is set
        /// but not visible.
        /// </summary>
        private enum ECheckState
        {
            CLICK_TO_CHECK = 0,
            CHECKING = 1,
            CHECK_YES = 2,
            CHECK_NO = 3,
            CHECK_FAIL = 4,
        }

        private ECheckState _CheckState;

        private System.Windows.Forms.LinkLabel llUpdate;
        internal System.Windows.Forms.Label lUpdate;
        internal System.Windows.Forms.PictureBox p1;
        internal System.Windows.Forms.PictureBox p2;
        internal System.Windows.Forms.PictureBox p3;
        internal System.Windows.Forms.Panel Panel1;
        internal System.Windows.Forms.Label lWelcome;
        internal System.Windows.Forms.Label lExpiry;
        internal System.Windows.Forms.Label lVersion;
        
        private void RefreshLUpdate()
        {
            this.lUpdate.Visible = this.CheckState != ECheckState.CLICK_TO_CHECK;
            this.llUpdate.Visible = this.CheckState == ECheckState.CHECK_YES;
            switch (this.CheckState)
            {
                case ECheckState.CLICK_TO_CHECK:
                    this.lUpdate.Text = L10n.L("Click to check for update");
                    break;
                case ECheckState.CHECKING:
                    this.lUpdate.Text = L10n.L("Checking for an update") + "...";
                    break;
                case ECheckState.CHECK_YES:
                    this.lUpdate.Text = L10n.L("There is a new version available") + "!";
                    break;
                case ECheckState.CHECK_NO:
                    this.lUpdate.Text = L10n.L("No update available");
                    break;
                case ECheckState.CHECK_FAIL:
                    this.lUpdate.Text = L10n.L("Unable to check for update");
                    break;
            }
        }

        /// <summary>
        /// Every assignment, even of the same value, re-runs RefreshLUpdate, so the labels follow
        /// the state without separate refresh calls.
        /// </summary>
        private ECheckState CheckState
        {
            get
            {
                return this._CheckState;
            }
            set
            {
                this._CheckState = value;
                this.RefreshLUpdate();
            }
        }

        public void updateExpiry(string s)
        {
            this.lExpiry.Text = s;
        }

        protected override void Relocalize()
        {
            this.lWelcome.Text = L10n.L("Welcome to") + " " + Misc.GetAppName() + "!";
            this.lVersion.Text = L10n.L("Software version") + ": " + Misc.GetAppVersion();

            // Days counts whole days and is negative once the expiry date has passed. Anything
            // from expired up to 28 days left is shown in dark red: 28 days 23 hours gives 28 and
            // turns red, while 29 days gives dark grey.
            System.TimeSpan diff = G.XLN.expiryDate.Subtract(DateAndTime.Now);

            // The expiry text is cleared here and is filled again only through updateExpiry.
            this.lExpiry.Text = "";
            if (diff.Days <= 28)
                this.lExpiry.ForeColor = System.Drawing.Color.DarkRed;
            else
                this.lExpiry.ForeColor = System.Drawing.Color.DarkGray;

            this.RefreshLUpdate();
            this.llUpdate.Text = L10n.L("Download the update");
        }

        private void StartWelcomeResize(object sender, EventArgs e)
        {
            try
            {
                // Widths use integer division, so a 562-pixel panel gives three widths of 187 at
                // 0, 187 and 374, leaving one pixel unused.
                this.p1.Width = this.Panel1.Width / 3;
                this.p2.Width = this.Panel1.Width / 3;
                this.p3.Width = this.Panel1.Width / 3;
                this.p1.Left = 0;
                this.p2.Left = this.p1.Width;
                this.p3.Left = this.p1.Width + this.p2.Width;

                // Each picture gets half the panel height, for example 106 for a 212-pixel panel.
                this.p1.Height = this.Panel1.Height / 2;
                this.p2.Height = this.Panel1.Height / 2;
                this.p3.Height = this.Panel1.Height / 2;
            }
            catch (System.Exception)
            {                
            }
        }

        private void Wc_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs ea)
        {
            if (ea.Error != null)
            {
                Logger.Msg("fail " + ea.Error.Message, Logger.LogLevel.NOSAVE);
                this.CheckState = ECheckState.CHECK_FAIL;
                return;
            }

            // This is a plain substring test: if the short version appears anywhere in the
            // downloaded text, no update is reported.
            if (ea.Result.Contains(Misc.GetAppVersionShort()))
                this.CheckState = ECheckState.CHECK_NO;
            else
                this.CheckState = ECheckState.CHECK_YES;
        }

        public void CheckNewVersion()
        {
            System.Net.WebClient wc = new System.Net.WebClient();
            try
            {
                wc.DownloadStringAsync(new System.Uri("https://updates.product.example/latest.txt"));
                wc.DownloadStringCompleted += Wc_DownloadStringCompleted;
                // CHECKING is set only after the download has started; if starting it throws, the
                // state is left unchanged and only a log line is written.
                this.CheckState = ECheckState.CHECKING;
            }
            catch (System.Exception exception)
            {
                Logger.Msg("update check failed: " + exception.Message, Logger.LogLevel.NOSAVE);
        }
        }

        private void LlUpdateLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("https://updates.product.example/");
            }
            catch (System.Exception exception)
            {
                Logger.Msg("update failed: " + exception.Message, Logger.LogLevel.NOSAVE);
        }
        }
        private void Start_WelcomeLoad(object sender, EventArgs e)
        {
            // Resetting on Load hides both update labels until a check is run.
            this.CheckState = ECheckState.CLICK_TO_CHECK;
        }

        private void InitializeComponent()
        {
            this.lExpiry = new System.Windows.Forms.Label();
            this.lWelcome = new System.Windows.Forms.Label();
            this.Panel1 = new System.Windows.Forms.Panel();
            this.p3 = new System.Windows.Forms.PictureBox();
            this.p1 = new System.Windows.Forms.PictureBox();
            this.p2 = new System.Windows.Forms.PictureBox();
            this.lVersion = new System.Windows.Forms.Label();
            this.lUpdate = new System.Windows.Forms.Label();
            this.llUpdate = new System.Windows.Forms.LinkLabel();
            this.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.p3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.p1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.p2).BeginInit();
            this.SuspendLayout();
            // 
            // lExpiry
            // 
            this.lExpiry.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lExpiry.Location = new Point(305, 135);
            this.lExpiry.Name = "lExpiry";
            this.lExpiry.Size = new Size(285, 20);
            this.lExpiry.TabIndex = 6;
            this.lExpiry.Text = "license expiration";
            this.lExpiry.TextAlign = ContentAlignment.TopRight;
            // 
            // lWelcome
            // 
            this.lWelcome.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lWelcome.Font = new Font("Microsoft Sans Serif", 26.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.lWelcome.ForeColor = Color.FromArgb(192, 0, 0);
            this.lWelcome.Location = new Point(0, 20);
            this.lWelcome.Name = "lWelcome";
            this.lWelcome.Size = new Size(607, 48);
            this.lWelcome.TabIndex = 4;
            this.lWelcome.Text = "Welcome to DranoZa";
            this.lWelcome.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // Panel1
            // 
            this.Panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.Panel1.Controls.Add(this.p3);
            this.Panel1.Controls.Add(this.p1);
            this.Panel1.Controls.Add(this.p2);
            this.Panel1.Location = new Point(28, 158);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new Size(562, 212);
            this.Panel1.TabIndex = 3;
            // 
            // p3
            // 
            this.p3.BackColor = Color.FromArgb(111, 6, 24);
            this.p3.Image = Resources.ico_vent;
            this.p3.Location = new Point(393, 3);
            this.p3.Name = "p3";
            this.p3.Size = new Size(200, 200);
            this.p3.SizeMode = PictureBoxSizeMode.CenterImage;
            this.p3.TabIndex = 2;
            this.p3.TabStop = false;
            // 
            // p1
            // 
            this.p1.BackColor = Color.FromArgb(195, 22, 34);
            this.p1.Image = Resources.ico_smoke;
            this.p1.Location = new Point(2, 3);
            this.p1.Name = "p1";
            this.p1.Size = new Size(200, 200);
            this.p1.SizeMode = PictureBoxSizeMode.CenterImage;
            this.p1.TabIndex = 0;
            this.p1.TabStop = false;
            // 
            // p2
            // 
            this.p2.BackColor = Color.FromArgb(164, 1, 27);
            this.p2.Image = Resources.ico_curtain;
            this.p2.Location = new Point(193, 3);
            this.p2.Name = "p2";
            this.p2.Size = new Size(200, 200);
            this.p2.SizeMode = PictureBoxSizeMode.CenterImage;
            this.p2.TabIndex = 1;
            this.p2.TabStop = false;
            // 
            // lVersion
            // 
            this.lVersion.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lVersion.ForeColor = Color.DimGray;
            this.lVersion.Location = new Point(305, 106);
            this.lVersion.Name = "lVersion";
            this.lVersion.Size = new Size(285, 20);
            this.lVersion.TabIndex = 7;
            this.lVersion.Text = "software version";
            this.lVersion.TextAlign = ContentAlignment.TopRight;
            // 
            // lUpdate
            // 
            this.lUpdate.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lUpdate.ForeColor = Color.DimGray;
            this.lUpdate.Location = new Point(28, 135);
            this.lUpdate.Name = "lUpdate";
            this.lUpdate.Size = new Size(283, 20);
            this.lUpdate.TabIndex = 8;
            this.lUpdate.Text = "Update information";
            this.lUpdate.Visible = false;
            // 
            // llUpdate
            // 
            this.llUpdate.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.llUpdate.Location = new Point(28, 106);
            this.llUpdate.Name = "llUpdate";
            this.llUpdate.Size = new Size(283, 20);
            this.llUpdate.TabIndex = 9;
            this.llUpdate.TabStop = true;
            this.llUpdate.Text = "linkLabel1";
            this.llUpdate.Visible = false;
            this.llUpdate.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LlUpdateLinkClicked);
            // 
            // Start_Welcome
            // 
            this.BackColor = Color.White;
            this.Controls.Add(this.lVersion);
            this.Controls.Add(this.llUpdate);
            this.Controls.Add(this.lUpdate);
            this.Controls.Add(this.lExpiry);
            this.Controls.Add(this.lWelcome);
            this.Controls.Add(this.Panel1);
            this.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.Name = "Start_Welcome";
            this.Size = new Size(610, 400);
            this.Load += new System.EventHandler(this.Start_WelcomeLoad);
            this.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.p3).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.p1).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.p2).EndInit();
            this.ResumeLayout(false);
        }
}
