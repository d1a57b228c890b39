using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace DranoZa
{
    [DesignerGenerated]
    public class Mi100UI : MmConfig
    {
        private readonly Font normalfont = new Font("Microsoft Sans Serif", 12.5f, FontStyle.Regular);
        private readonly Font underlinefont = new Font("Microsoft Sans Serif", 12.5f, FontStyle.Underline);
        private Mi100 mi;
        private readonly Mi100.MiConfig[] relay_conf = new Mi100.MiConfig[4];
        private readonly ZpmSingle zpmZI = new ZpmSingle();
        private readonly ZpmCombined zpmMR = new ZpmCombined();
        private readonly ZpmCombined zpmSI = new ZpmCombined();
        private int selected_relay = 0;
        private bool fl_no_feedback = false;
        private ListView mrLV, siLV;

        private void ConfigLoaded(MshevModule m, MshevEvent mev)
        {
            if (mev.code == MshevEvent.Update.CONFIG_RELAY)
            {
                int r = (int)mev.pkt._assoc;
                if (mev.result)
                {
                    if (mi.mi_config[r] != null)
                        relay_conf[r] = mi.mi_config[r].Clone();
                    if (r == selected_relay)
                        RestoreConf();
                }
                else
                    Logger.Msg("config load failed for relay " + r, Logger.LogLevel.NOSAVE);
                RecomputeRelayStatus(r);
                if (r == selected_relay)
                    UpdateLock();
            }
        }

        private void ConfigSaved(MshevModule m, MshevEvent mev)
        {
            if (mev.code == MshevEvent.Update.CONFIG)
            {
                if (mev.result)
                {
                    int r = (int)mev.pkt._assoc;
                    RecomputeRelayStatus(r);
                }
            }
        }

        private void StoreConf(int r)
        {
            var c = relay_conf[r];
            if (c == null)
                return;
            uint ziflags = 0, ziflagsneg = 0;
            c.fl_multiplicative = cb_multiplicative.Checked;
            zpmZI.zpm.GetResult(ref ziflags, ref ziflagsneg);
            c.ziflags = ziflags;
            c.ziflagsneg = ziflagsneg;
            uint mrflags = 0, mrneg = 0, siflags = 0, sineg = 0;
            zpmMR.zpm.GetResult(ref mrflags, ref mrneg);
            c.mrconf.flags = mrflags;
            c.mrconf.flagsneg = mrneg;
            StoreLV(zpmMR.lv, c.mrconf.bmap);
            zpmSI.zpm.GetResult(ref siflags, ref sineg);
            c.siconf.flags = siflags;
            c.siconf.flagsneg = sineg;
            StoreLV(zpmSI.lv, c.siconf.bmap);
        }

        private void UpdateTabPage()
        {
            bool ziactive = false, mractive = false, siactive = false;
            var c = relay_conf[this.selected_relay];
            if (c != null)
            {
                ziactive = c.ziflags != 0;
                mractive = c.mrconf.flags != 0;
                siactive = c.siconf.flags != 0;
            }
            rbZI.Font = ziactive ? underlinefont : normalfont;
            rbMR.Font = mractive ? underlinefont : normalfont;
            rbSI.Font = siactive ? underlinefont : normalfont;
        }

        private void StoreLV(ListView lv, bool[] bmap)
        {
            foreach (ListViewItem item in lv.Items)
                bmap[(byte)item.Tag] = item.Checked;
        }

        private void RestoreConf()
        {
            if (this.m == null || relay_conf[this.selected_relay] == null)
            {
                UpdateTabPage();
                return;
            }
            var c = relay_conf[this.selected_relay];
            this.fl_no_feedback = true;
            cb_multiplicative.Checked = c.fl_multiplicative;
            this.fl_no_feedback = false;
            zpmZI.zpm.Rerender(c.ziflags, c.ziflagsneg);
            this.fl_no_feedback = true;
            zpmMR.zpm.Rerender(c.mrconf.flags, c.mrconf.flagsneg);
            zpmMR.LoadLV(ref c.mrconf.bmap, MshevModule.ModuleCode.MR120);
            zpmSI.zpm.Rerender(c.siconf.flags, c.siconf.flagsneg);
            zpmSI.LoadLV(ref c.siconf.bmap, MshevModule.ModuleCode.SI100);
            UpdateTabPage();
            this.fl_no_feedback = false;
        }

        private bool RelayDirty(int rnr)
        {
            if (relay_conf[rnr] == null || mi.mi_config[rnr] == null)
                return false;
            return relay_conf[rnr].Compare(mi.mi_config[rnr]);
        }

        private void RecomputeRelayStatus (int r)
        {
            string ast = "  ";
            Font f = normalfont;
            if (relay_conf[r] != null)
            {
                if (RelayDirty(r))
                    ast = " *";
                if (relay_conf[r].IsActive())
                    f = underlinefont;
            }
            switch (r) 
            {
                case 0:
                    this.RB_Rel1.Text = L10n.Lu("relay") + " 1" + ast;
                    this.RB_Rel1.Font = f;
                    break;
                case 1:
                    this.RB_Rel2.Text = L10n.Lu("relay") + " 2" + ast;
                    this.RB_Rel2.Font = f;
                    break;
                case 2:
                    this.RB_Rel3.Text = L10n.Lu("relay") + " 3" + ast;
                    this.RB_Rel3.Font = f;
                    break;
                case 3:
                    this.RB_Rel4.Text = L10n.Lu("relay") + " 4" + ast;
                    this.RB_Rel4.Font = f;
                    break;
            }
        }

        public void UpdateRelayStatus()
        {
            StoreConf(this.selected_relay);
            RecomputeRelayStatus(this.selected_relay);
            UpdateTabPage();
        }

        private void UpdateLock()
        {
            rbSI.Enabled = relay_conf[selected_relay] != null;
        }

        private void SwitchRelay(int r)
        {
            this.selected_relay = r;
            RestoreConf();
            UpdateLock();
            this.rbZI.Checked = true;
        }

        public override void Apply()
        {
            base.Apply();
            for (int r = 0; r <= 3; r++)
            {
                if (RelayDirty(r))
                    mi.WriteRelayConfig(r, relay_conf[r]);
            }
        }

        public override void Reload()
        {
            base.Reload();
            mi = (Mi100)m;
            mi.ReloadConfig();
        }

        private void RB_Rel1_CheckedChanged(object sender, EventArgs e)
        {
            if (this.RB_Rel1.Checked)
                SwitchRelay(0);
        }

        private void RB_Rel2_CheckedChanged(object sender, EventArgs e)
        {
            if (this.RB_Rel2.Checked)
                SwitchRelay(1);
        }

        private void RB_Rel3_CheckedChanged(object sender, EventArgs e)
        {
            if (this.RB_Rel3.Checked)
                SwitchRelay(2);
        }

        private void RB_Rel4_CheckedChanged(object sender, EventArgs e)
        {
            if (this.RB_Rel4.Checked)
                SwitchRelay(3);
        }

        protected override void Relocalize()
        {
            cb_multiplicative.Text = L10n.L("multiplicative logic");
            RB_Rel1.Text = L10n.Lu("relay") + " 1";
            RB_Rel2.Text = L10n.Lu("relay") + " 2";
            RB_Rel3.Text = L10n.Lu("relay") + " 3";
            RB_Rel4.Text = L10n.Lu("relay") + " 4";
        }

        private void Pmi_Load(object sender, EventArgs e)
        {
            this.fl_no_feedback = true;
            zpmZI.zpm.ParentModule = this;
            zpmMR.zpm.ParentModule = this;
            zpmSI.zpm.ParentModule = this;
            zpmZI.zpm.Add(L10n.L("error"), (1u << (int)Mshev.ZIFLAGS.ZI_ERROR));
            zpmZI.zpm.Add(L10n.L("alarm"), (1u << (int)Mshev.ZIFLAGS.ZI_ALARM));
            zpmZI.zpm.Add(L10n.L("alarm close"), (1u << (int)Mshev.ZIFLAGS.ZI_CLOSEALARM));
            zpmZI.zpm.Add(L10n.L("mains power"), (1u << (int)Mshev.ZIFLAGS.ZI_H));
            zpmZI.zpm.Add(L10n.L("accu ok"), (1u << (int)Mshev.ZIFLAGS.ZI_D));
            zpmZI.zpm.Add(L10n.L("weather station"), (1u << (int)Mshev.ZIFLAGS.ZI_WTS));
            zpmZI.zpm.Add(L10n.L("error extern") + " A", (1u << (int)Mshev.ZIFLAGS.ZI_ERROREXT_A));
            zpmZI.zpm.Add(L10n.L("error extern") + " B", (1u << (int)Mshev.ZIFLAGS.ZI_ERROREXT_B));

            zpmMR.zpm.Add(L10n.L("error"), (1u << (int)Mshev.MRFLAGS.MR_ERROR));
            zpmMR.zpm.Add(L10n.L("alarm"), (1u << (int)Mshev.MRFLAGS.MR_ALARM));
            zpmMR.zpm.Add(L10n.L("alarm close"), (1u << (int)Mshev.MRFLAGS.MR_CLOSEALARM));
            zpmMR.zpm.Add(L10n.L("_Open"), (1u << (int)Mshev.MRFLAGS.MR_OPENING));
            zpmMR.zpm.Add(L10n.L("__Close"), (1u << (int)Mshev.MRFLAGS.MR_CLOSING));
            zpmMR.zpm.Add(L10n.L("actuator line error") + " 1", (1u << (int)Mshev.MRFLAGS.MR_LERROR1));
            zpmMR.zpm.Add(L10n.L("actuator line error") + " 2", (1u << (int)Mshev.MRFLAGS.MR_LERROR2));

            zpmSI.zpm.Add(L10n.L("error"), (1u << (int)Mshev.SIFLAGS.SI_ERROR));
            zpmSI.zpm.Add(L10n.L("alarm") + " 1 (" + L10n.L("alarm button") + ")", (1u << (int)Mshev.SIFLAGS.SI_ALARM1));
            zpmSI.zpm.Add(L10n.L("alarm") + " 2 (" + L10n.L("smoke detector") + ")", (1u << (int)Mshev.SIFLAGS.SI_ALARM2));
            zpmSI.zpm.Add(L10n.L("alarm") + " 3 (" + L10n.L("fire alarm system") + ")", (1u << (int)Mshev.SIFLAGS.SI_ALARM3));
            zpmSI.zpm.Add(L10n.L("alarm close"), (1u << (int)Mshev.SIFLAGS.SI_CLOSEALARM));
            zpmSI.zpm.Add(L10n.L("line") + " 1 (" + L10n.L("alarm button") + ")", (1u << (int)Mshev.SIFLAGS.SI_LINE1));
            zpmSI.zpm.Add(L10n.L("line") + " 2 (" + L10n.L("smoke detector") + ")", (1u << (int)Mshev.SIFLAGS.SI_LINE2));
            zpmSI.zpm.Add(L10n.L("line") + " 3 (" + L10n.L("fire alarm system") + ")", (1u << (int)Mshev.SIFLAGS.SI_LINE3));
            zpmSI.zpm.Add(L10n.L("retrigger configured"), (1u << (int)Mshev.SIFLAGS.SI_WAT));

            Relocalize();
            this.fl_no_feedback = false;
        }

        private void Lv_mr_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (this.fl_no_feedback)
                return;
            UpdateRelayStatus();
        }

        private void Cb_multiplicative_CheckedChanged(object sender, EventArgs e)
        {
            if (this.fl_no_feedback)
                return;
            UpdateRelayStatus();
        }

        private void Mi100_ui_Load(object sender, EventArgs e)
        {
            Panel1.Controls.Add(zpmZI);
            Panel1.Controls.Add(zpmMR);
            Panel1.Controls.Add(zpmSI);

            zpmZI.Dock = DockStyle.Fill;
            zpmMR.Dock = DockStyle.Fill;
            zpmSI.Dock = DockStyle.Fill;
            zpmZI.BringToTop();

            mrLV = zpmMR.lv;
            siLV = zpmSI.lv;

            mrLV.ItemChecked += this.Lv_mr_ItemChecked;
            siLV.ItemChecked += this.Lv_mr_ItemChecked;
            Pmi_Load(sender, e);
        }

        private void RbZI_CheckedChanged(object sender, EventArgs e)
        {
            if (rbZI.Checked)
                zpmZI.BringToTop();
        }

        private void RbSI_CheckedChanged(object sender, EventArgs e)
        {
            if (rbSI.Checked)
                zpmSI.BringToTop();
        }

        private void RbMR_CheckedChanged(object sender, EventArgs e)
        {
            if (rbMR.Checked)
                zpmMR.BringToTop();
        }

        public Mi100UI()
        {
            this.InitializeComponent();
        }

        public override void ShowMe()
        {
            base.ShowMe();
            mm.m.EventLoaded += this.ConfigLoaded;
            mm.m.EventSaved += this.ConfigSaved;
        }

        public override void HideMe()
        {
            base.HideMe();
            if (mm.m != null)
            {
                mm.m.EventLoaded -= this.ConfigLoaded;
                mm.m.EventSaved -= this.ConfigSaved;
            }
        }

        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.cb_multiplicative = new CheckBox();
            this.Label2 = new Label();
            this.RB_Rel4 = new RedRadioButton();
            this.RB_Rel1 = new RedRadioButton();
            this.RB_Rel3 = new RedRadioButton();
            this.RB_Rel2 = new RedRadioButton();
            this.rbZI = new RedRadioButton();
            this.rbSI = new RedRadioButton();
            this.rbMR = new RedRadioButton();
            this.Panel1 = new Panel();
            this.Panel2 = new Panel();
            this.Panel2.SuspendLayout();
            this.SuspendLayout();
            this.cb_multiplicative.AutoSize = true;
            this.cb_multiplicative.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cb_multiplicative.Location = new Point(10, 38);
            this.cb_multiplicative.Name = "cb_multiplicative";
            this.cb_multiplicative.Size = new Size(159, 24);
            this.cb_multiplicative.TabIndex = 9;
            this.cb_multiplicative.Text = "Multiplikative Logik";
            this.cb_multiplicative.UseVisualStyleBackColor = true;
            this.cb_multiplicative.CheckedChanged += this.Cb_multiplicative_CheckedChanged;
            this.Label2.AutoSize = true;
            this.Label2.Font = new Font("Microsoft Sans Serif", 15.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.Label2.Location = new Point(5, 10);
            this.Label2.Name = "Label2";
            this.Label2.Size = new Size(76, 25);
            this.Label2.TabIndex = 29;
            this.Label2.Text = "MI100";
            this.RB_Rel4.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.RB_Rel4.Appearance = Appearance.Button;
            this.RB_Rel4.BackColor = Color.Red;
            this.RB_Rel4.FlatAppearance.CheckedBackColor = Color.White;
            this.RB_Rel4.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.RB_Rel4.ForeColor = Color.White;
            this.RB_Rel4.Location = new Point(529, 14);
            this.RB_Rel4.Name = "RB_Rel4";
            this.RB_Rel4.Size = new Size(100, 30);
            this.RB_Rel4.TabIndex = 8;
            this.RB_Rel4.Text = "Relais 4";
            this.RB_Rel4.TextAlign = ContentAlignment.MiddleCenter;
            this.RB_Rel4.UseVisualStyleBackColor = false;
            this.RB_Rel4.CheckedChanged += this.RB_Rel4_CheckedChanged;
            this.RB_Rel1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.RB_Rel1.Appearance = Appearance.Button;
            this.RB_Rel1.BackColor = Color.LightGray;
            this.RB_Rel1.Checked = true;
            this.RB_Rel1.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.RB_Rel1.ForeColor = Color.White;
            this.RB_Rel1.Location = new Point(211, 14);
            this.RB_Rel1.Name = "RB_Rel1";
            this.RB_Rel1.Size = new Size(100, 30);
            this.RB_Rel1.TabIndex = 5;
            this.RB_Rel1.TabStop = true;
            this.RB_Rel1.Text = "Relais 1";
            this.RB_Rel1.TextAlign = ContentAlignment.MiddleCenter;
            this.RB_Rel1.UseVisualStyleBackColor = false;
            this.RB_Rel1.CheckedChanged += this.RB_Rel1_CheckedChanged;
            this.RB_Rel3.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.RB_Rel3.Appearance = Appearance.Button;
            this.RB_Rel3.BackColor = Color.Red;
            this.RB_Rel3.FlatAppearance.CheckedBackColor = Color.White;
            this.RB_Rel3.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.RB_Rel3.ForeColor = Color.White;
            this.RB_Rel3.Location = new Point(423, 14);
            this.RB_Rel3.Name = "RB_Rel3";
            this.RB_Rel3.Size = new Size(100, 30);
            this.RB_Rel3.TabIndex = 7;
            this.RB_Rel3.Text = "Relais 3";
            this.RB_Rel3.TextAlign = ContentAlignment.MiddleCenter;
            this.RB_Rel3.UseVisualStyleBackColor = false;
            this.RB_Rel3.CheckedChanged += this.RB_Rel3_CheckedChanged;
            this.RB_Rel2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.RB_Rel2.Appearance = Appearance.Button;
            this.RB_Rel2.BackColor = Color.Red;
            this.RB_Rel2.FlatAppearance.CheckedBackColor = Color.White;
            this.RB_Rel2.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.RB_Rel2.ForeColor = Color.White;
            this.RB_Rel2.Location = new Point(317, 14);
            this.RB_Rel2.Name = "RB_Rel2";
            this.RB_Rel2.Size = new Size(100, 30);
            this.RB_Rel2.TabIndex = 6;
            this.RB_Rel2.Text = "Relais 2";
            this.RB_Rel2.TextAlign = ContentAlignment.MiddleCenter;
            this.RB_Rel2.UseVisualStyleBackColor = false;
            this.RB_Rel2.CheckedChanged += this.RB_Rel2_CheckedChanged;
            this.rbZI.Appearance = Appearance.Button;
            this.rbZI.AutoSize = true;
            this.rbZI.BackColor = Color.LightGray;
            this.rbZI.Checked = true;
            this.rbZI.ForeColor = Color.Red;
            this.rbZI.Location = new Point(12, 8);
            this.rbZI.Name = "rbZI";
            this.rbZI.Size = new Size(61, 30);
            this.rbZI.TabIndex = 30;
            this.rbZI.TabStop = true;
            this.rbZI.Text = "ZI100";
            this.rbZI.UseVisualStyleBackColor = false;
            this.rbZI.CheckedChanged += this.RbZI_CheckedChanged;
            this.rbSI.Appearance = Appearance.Button;
            this.rbSI.AutoSize = true;
            this.rbSI.BackColor = Color.Red;
            this.rbSI.ForeColor = Color.White;
            this.rbSI.Location = new Point(83, 8);
            this.rbSI.Name = "rbSI";
            this.rbSI.Size = new Size(62, 30);
            this.rbSI.TabIndex = 31;
            this.rbSI.TabStop = true;
            this.rbSI.Text = "SI100";
            this.rbSI.UseVisualStyleBackColor = false;
            this.rbSI.CheckedChanged += this.RbSI_CheckedChanged;
            this.rbMR.Appearance = Appearance.Button;
            this.rbMR.AutoSize = true;
            this.rbMR.BackColor = Color.Red;
            this.rbMR.ForeColor = Color.White;
            this.rbMR.Location = new Point(155, 8);
            this.rbMR.Name = "rbMR";
            this.rbMR.Size = new Size(71, 30);
            this.rbMR.TabIndex = 32;
            this.rbMR.TabStop = true;
            this.rbMR.Text = "MR120";
            this.rbMR.UseVisualStyleBackColor = false;
            this.rbMR.CheckedChanged += this.RbMR_CheckedChanged;
            this.Panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.Panel1.Location = new Point(0, 112);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new Size(639, 287);
            this.Panel1.TabIndex = 33;
            this.Panel2.Controls.Add(this.rbMR);
            this.Panel2.Controls.Add(this.rbSI);
            this.Panel2.Controls.Add(this.rbZI);
            this.Panel2.Location = new Point(1, 68);
            this.Panel2.Name = "Panel2";
            this.Panel2.Size = new Size(638, 43);
            this.Panel2.TabIndex = 34;
            this.AutoScaleDimensions = new SizeF(9f, 20f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.Panel2);
            this.Controls.Add(this.Panel1);
            this.Controls.Add(this.cb_multiplicative);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.RB_Rel4);
            this.Controls.Add(this.RB_Rel1);
            this.Controls.Add(this.RB_Rel3);
            this.Controls.Add(this.RB_Rel2);
            this.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Name = "mi100_ui";
            this.Size = new Size(640, 400);
            this.Load += Mi100_ui_Load;
            this.Panel2.ResumeLayout(false);
            this.Panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal Label Label2;

        internal RedRadioButton RB_Rel1;

        internal RedRadioButton RB_Rel2;

        internal RedRadioButton RB_Rel3;

        internal RedRadioButton RB_Rel4;

        internal CheckBox cb_multiplicative;

        internal RedRadioButton rbZI;

        internal RedRadioButton rbSI;

        internal RedRadioButton rbMR;

        internal Panel Panel1;

        internal Panel Panel2;
    }
}
