using Microsoft.VisualBasic.CompilerServices;
using System.Diagnostics;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;

namespace DranoZa
{
    [DesignerGenerated()]
    public class Start : RelocalizableUserControl
    {
        public Start_Help UC_Help;
        public Start_About UC_About;
        private Start_Welcome UC_Welcome;
        internal RedButton RB_Help;
        internal RedButton RB_Info;
        internal RedButton bHome;
        internal RedButton bTV;
        internal LanguageSelector LanguageSelector1;
        internal Panel Panel1;
        internal RedButton BUpdate;
        internal RedButton BDoc;

        protected override void Relocalize()
        {
            RB_Help.Text = L10n.L("Help");
            BDoc.Text = L10n.L("Documents");
        }

        public void UpdateExpiryDate(string s)
        {
            UC_Welcome.lExpiry.Text = s;
        }

        private void RB_Help_Click(object sender, System.EventArgs e)
        {
            if (UC_Help == null)
            {
                UC_Help = new Start_Help() { Dock = DockStyle.Fill };
                Panel1.Controls.Add(UC_Help);
            }

            UC_Help.BringToTop();
            UC_Help.Reload();
            UC_Help.WebBrowser1.Focus();
        }

        private void RB_Info_CheckedChanged(object sender, System.EventArgs e)
        {
            if (UC_About == null)
            {
                UC_About = new Start_About() { Dock = DockStyle.Fill };
                Panel1.Controls.Add(UC_About);
            }

            UC_About.BringToTop();
        }

        private void BHome_Click(object sender, System.EventArgs e)
        {
            UC_Welcome.BringToTop();
        }

        private void FormLoad(object sender, System.EventArgs e)
        {
            UC_Welcome = new Start_Welcome() { Dock = DockStyle.Fill };
            Panel1.Controls.Add(UC_Welcome);
        }

        private bool TryLocalTV()
        {
            string tv = Application.StartupPath + @"\Fernwartung_Prinomex_RWA.exe";
            if (System.IO.File.Exists(tv))
            {
                try
                {
                    System.Diagnostics.Process.Start(tv);
                    return true;
                }
                catch (System.Exception ex)
                {
                    Logger.Msg("failed running teamviewer: " + ex.Message, Logger.LogLevel.NOSAVE);
                }
            }
            return false;
        }

        private void BTV_Click(object sender, System.EventArgs e)
        {
            var kb = new Microsoft.VisualBasic.Devices.Keyboard();
            if (!kb.ShiftKeyDown) if (TryLocalTV()) return;
            try
            {
                System.Diagnostics.Process.Start("http://remote-support.example/");
            }
            catch (System.Exception ex)
            {
                Logger.Msg("failed downloading teamviewer: " + ex.Message, Logger.LogLevel.NOSAVE);
            }
        }

        public Start()
        {
            InitializeComponent();
        }

        private void BUpdate_Click(object sender, System.EventArgs e)
        {
            UC_Welcome.CheckNewVersion();
        }

        private void BDoc_Click(object sender, System.EventArgs e)
        {
            string p = Application.StartupPath + @"\Doc";
            if (System.IO.Directory.Exists(p))
            {
                System.Diagnostics.Process.Start(p);
            }
            else
            {
                AlertBox.Write(L10n.L("No documents installed."));
            }
        }

        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            Panel1 = new Panel();
            LanguageSelector1 = new LanguageSelector();
            bTV = new RedButton();
            bHome = new RedButton();
            RB_Info = new RedButton();
            RB_Help = new RedButton();
            BUpdate = new RedButton();
            BDoc = new RedButton();
            SuspendLayout();
            //
            // Panel1
            //
            Panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Panel1.Location = new Point(3, 3);
            Panel1.Name = "Panel1";
            Panel1.Size = new Size(610, 400);
            Panel1.TabIndex = 0;
            //
            // LanguageSelector1
            //
            LanguageSelector1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            LanguageSelector1.Location = new Point(619, 3);
            LanguageSelector1.Name = "LanguageSelector1";
            LanguageSelector1.Size = new Size(115, 66);
            LanguageSelector1.TabIndex = 6;
            //
            // bTV
            //
            bTV.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            bTV.BackColor = Color.Red;
            bTV.FlatAppearance.BorderColor = Color.Red;
            bTV.FlatStyle = FlatStyle.Flat;
            bTV.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            bTV.ForeColor = Color.White;
            bTV.Location = new Point(619, 231);
            bTV.Name = "bTV";
            bTV.Size = new Size(107, 48);
            bTV.TabIndex = 5;
            bTV.Text = "TeamViewer";
            bTV.UseVisualStyleBackColor = false;
            bTV.Click += BTV_Click;
            //
            // bHome
            //
            bHome.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            bHome.BackColor = Color.Red;
            bHome.FlatAppearance.BorderColor = Color.Red;
            bHome.FlatStyle = FlatStyle.Flat;
            bHome.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            bHome.ForeColor = Color.White;
            bHome.Location = new Point(619, 69);
            bHome.Name = "bHome";
            bHome.Size = new Size(107, 48);
            bHome.TabIndex = 2;
            bHome.Text = "Homepage";
            bHome.UseVisualStyleBackColor = false;
            bHome.Click += BHome_Click;
            //
            // RB_Info
            //
            RB_Info.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            RB_Info.BackColor = Color.Red;
            RB_Info.FlatAppearance.BorderColor = Color.Red;
            RB_Info.FlatStyle = FlatStyle.Flat;
            RB_Info.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            RB_Info.ForeColor = Color.White;
            RB_Info.Location = new Point(619, 177);
            RB_Info.Name = "RB_Info";
            RB_Info.Size = new Size(107, 48);
            RB_Info.TabIndex = 4;
            RB_Info.Text = "Info";
            RB_Info.UseVisualStyleBackColor = false;
            RB_Info.Click += RB_Info_CheckedChanged;
            //
            // RB_Help
            //
            RB_Help.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            RB_Help.BackColor = Color.Red;
            RB_Help.FlatAppearance.BorderColor = Color.Red;
            RB_Help.FlatStyle = FlatStyle.Flat;
            RB_Help.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            RB_Help.ForeColor = Color.White;
            RB_Help.Location = new Point(619, 123);
            RB_Help.Name = "RB_Help";
            RB_Help.Size = new Size(107, 48);
            RB_Help.TabIndex = 3;
            RB_Help.Text = "Hilfe";
            RB_Help.UseVisualStyleBackColor = false;
            RB_Help.Click += RB_Help_Click;
            //
            // BUpdate
            //
            BUpdate.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            BUpdate.BackColor = Color.Red;
            BUpdate.FlatAppearance.BorderColor = Color.Red;
            BUpdate.FlatStyle = FlatStyle.Flat;
            BUpdate.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            BUpdate.ForeColor = Color.White;
            BUpdate.Location = new Point(619, 285);
            BUpdate.Name = "BUpdate";
            BUpdate.Size = new Size(107, 48);
            BUpdate.TabIndex = 7;
            BUpdate.Text = "Update";
            BUpdate.UseVisualStyleBackColor = false;
            BUpdate.Click += BUpdate_Click;
            //
            // BDoc
            //
            BDoc.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            BDoc.BackColor = Color.Red;
            BDoc.FlatAppearance.BorderColor = Color.Red;
            BDoc.FlatStyle = FlatStyle.Flat;
            BDoc.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            BDoc.ForeColor = Color.White;
            BDoc.Location = new Point(619, 339);
            BDoc.Name = "BDoc";
            BDoc.Size = new Size(107, 48);
            BDoc.TabIndex = 8;
            BDoc.Text = "Docs";
            BDoc.UseVisualStyleBackColor = false;
            BDoc.Click += BDoc_Click;
            //
            // Start
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            Controls.Add(BDoc);
            Controls.Add(BUpdate);
            Controls.Add(LanguageSelector1);
            Controls.Add(Panel1);
            Controls.Add(bTV);
            Controls.Add(bHome);
            Controls.Add(RB_Info);
            Controls.Add(RB_Help);
            Name = "Start";
            Size = new Size(738, 406);
            Load += FormLoad;
            ResumeLayout(false);
        }
    }
}
