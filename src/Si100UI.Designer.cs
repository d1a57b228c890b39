using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace DranoZa
{
    [DesignerGenerated()]
    public partial class Si100UI : MmConfig
    {
        internal Panel img_agroup;

        internal Label Label1;
        internal CheckBox cb_l2_closes;
        internal CheckBox cb_l3_closes;
        internal CheckBox cb_l3_autoreset;
        internal CheckBox cb_safeclose;
        internal TextBox tb_rwag;
        internal CheckBox cb_alarm_suppresible;
        internal GroupBox gb_l1;
        internal GroupBox gb_l2;
        internal GroupBox gb_l3;
        internal GroupBox gb_alarmgroup;

        protected override void ConfigUpdated(MshevModule mthis, MshevEvent mev)
        {
            var m = (Si100)mthis;
            if (mev.code == MshevEvent.Update.CONFIG)
            {
                tb_rwag.Text = m.rwa_group.ToString();
                cb_l2_closes.Checked = m.fl_l2_closes;
                cb_l3_closes.Checked = m.fl_l3_closes;
                cb_l3_autoreset.Checked = m.fl_l3_autoreset;
                cb_safeclose.Checked = m.fl_safe_close;
                cb_alarm_suppresible.Checked = m.fl_alarm_suppresible;
            }
        }

        public override void Apply()
        {
            if (!byte.TryParse(tb_rwag.Text, out var group))
            {
                MessageBox.Show(gb_alarmgroup.Text + ": " + tb_rwag.Text, Label1.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                tb_rwag.Focus();
                return;
            }
            base.Apply();
            var m = (Si100)this.m;
            m.rwa_group = group;
            m.fl_l2_closes = cb_l2_closes.Checked;
            m.fl_l3_closes = cb_l3_closes.Checked;
            m.fl_l3_autoreset = cb_l3_autoreset.Checked;
            m.fl_safe_close = cb_safeclose.Checked;
            m.fl_alarm_suppresible = cb_alarm_suppresible.Checked;
            this.m.WriteConfig();
        }

        public override void Reload()
        {
            base.Reload();
            m.ReloadConfig();
        }

        private void Si100_ui_Load(object sender, EventArgs e)
        {
            Relocalize();
        }

        protected override void Relocalize()
        {
            gb_l1.Text = L10n.Lu("line") + " 1 (" + L10n.L("alarm button") + ")";
            gb_l2.Text = L10n.Lu("line") + " 2 (" + L10n.L("smoke detector") + ")";
            gb_l3.Text = L10n.Lu("line") + " 3 (" + L10n.L("fire alarm system") + ")";
            cb_alarm_suppresible.Text = L10n.L("overdrive line 2 and 3");
            cb_safeclose.Text = L10n.L("safe close only");
            cb_l2_closes.Text = L10n.L("close");
            cb_l3_closes.Text = L10n.L("close");
            cb_l3_autoreset.Text = L10n.L("automatic reset");
            gb_alarmgroup.Text = L10n.L("Alarm Group");
        }

        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.gb_l3 = new System.Windows.Forms.GroupBox();
            this.cb_l3_closes = new System.Windows.Forms.CheckBox();
            this.cb_l3_autoreset = new System.Windows.Forms.CheckBox();
            this.gb_l2 = new System.Windows.Forms.GroupBox();
            this.cb_l2_closes = new System.Windows.Forms.CheckBox();
            this.gb_l1 = new System.Windows.Forms.GroupBox();
            this.cb_alarm_suppresible = new System.Windows.Forms.CheckBox();
            this.cb_safeclose = new System.Windows.Forms.CheckBox();
            this.Label1 = new System.Windows.Forms.Label();
            this.tb_rwag = new System.Windows.Forms.TextBox();
            this.img_agroup = new System.Windows.Forms.Panel();
            this.gb_alarmgroup = new System.Windows.Forms.GroupBox();
            this.gb_l3.SuspendLayout();
            this.gb_l2.SuspendLayout();
            this.gb_l1.SuspendLayout();
            this.gb_alarmgroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // gb_l3
            // 
            this.gb_l3.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.gb_l3.Controls.Add(this.cb_l3_closes);
            this.gb_l3.Controls.Add(this.cb_l3_autoreset);
            this.gb_l3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.0f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.gb_l3.Location = new System.Drawing.Point(8, 284);
            this.gb_l3.Margin = new Padding(3, 4, 3, 4);
            this.gb_l3.Name = "gb_l3";
            this.gb_l3.Padding = new Padding(3, 4, 3, 4);
            this.gb_l3.Size = new System.Drawing.Size(589, 112);
            this.gb_l3.TabIndex = 18;
            this.gb_l3.TabStop = false;
            this.gb_l3.Text = "Line 3";
            // 
            // cb_l3_closes
            // 
            this.cb_l3_closes.AutoSize = true;
            this.cb_l3_closes.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.0f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cb_l3_closes.Location = new System.Drawing.Point(21, 27);
            this.cb_l3_closes.Margin = new Padding(3, 4, 3, 4);
            this.cb_l3_closes.Name = "cb_l3_closes";
            this.cb_l3_closes.Size = new System.Drawing.Size(68, 24);
            this.cb_l3_closes.TabIndex = 11;
            this.cb_l3_closes.Text = "Close";
            this.cb_l3_closes.UseVisualStyleBackColor = true;
            // 
            // cb_l3_autoreset
            // 
            this.cb_l3_autoreset.AutoSize = true;
            this.cb_l3_autoreset.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.0f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cb_l3_autoreset.Location = new System.Drawing.Point(21, 59);
            this.cb_l3_autoreset.Margin = new Padding(3, 4, 3, 4);
            this.cb_l3_autoreset.Name = "cb_l3_autoreset";
            this.cb_l3_autoreset.Size = new System.Drawing.Size(98, 24);
            this.cb_l3_autoreset.TabIndex = 12;
            this.cb_l3_autoreset.Text = "Autoreset";
            this.cb_l3_autoreset.UseVisualStyleBackColor = true;
            // 
            // gb_l2
            // 
            this.gb_l2.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.gb_l2.Controls.Add(this.cb_l2_closes);
            this.gb_l2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.0f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.gb_l2.Location = new System.Drawing.Point(8, 210);
            this.gb_l2.Margin = new Padding(3, 4, 3, 4);
            this.gb_l2.Name = "gb_l2";
            this.gb_l2.Padding = new Padding(3, 4, 3, 4);
            this.gb_l2.Size = new System.Drawing.Size(589, 66);
            this.gb_l2.TabIndex = 17;
            this.gb_l2.TabStop = false;
            this.gb_l2.Text = "Line 2";
            // 
            // cb_l2_closes
            // 
            this.cb_l2_closes.AutoSize = true;
            this.cb_l2_closes.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.0f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cb_l2_closes.Location = new System.Drawing.Point(27, 27);
            this.cb_l2_closes.Margin = new Padding(3, 4, 3, 4);
            this.cb_l2_closes.Name = "cb_l2_closes";
            this.cb_l2_closes.Size = new System.Drawing.Size(68, 24);
            this.cb_l2_closes.TabIndex = 10;
            this.cb_l2_closes.Text = "Close";
            this.cb_l2_closes.UseVisualStyleBackColor = true;
            // 
            // gb_l1
            // 
            this.gb_l1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.gb_l1.Controls.Add(this.cb_alarm_suppresible);
            this.gb_l1.Controls.Add(this.cb_safeclose);
            this.gb_l1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.0f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.gb_l1.Location = new System.Drawing.Point(8, 101);
            this.gb_l1.Margin = new Padding(3, 4, 3, 4);
            this.gb_l1.Name = "gb_l1";
            this.gb_l1.Padding = new Padding(3, 4, 3, 4);
            this.gb_l1.Size = new System.Drawing.Size(589, 101);
            this.gb_l1.TabIndex = 16;
            this.gb_l1.TabStop = false;
            this.gb_l1.Text = "Line 1";
            // 
            // cb_alarm_suppresible
            // 
            this.cb_alarm_suppresible.AutoSize = true;
            this.cb_alarm_suppresible.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.0f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cb_alarm_suppresible.Location = new System.Drawing.Point(27, 27);
            this.cb_alarm_suppresible.Margin = new Padding(3, 4, 3, 4);
            this.cb_alarm_suppresible.Name = "cb_alarm_suppresible";
            this.cb_alarm_suppresible.Size = new System.Drawing.Size(207, 24);
            this.cb_alarm_suppresible.TabIndex = 15;
            this.cb_alarm_suppresible.Text = "Overdrive line 2 and line 3";
            this.cb_alarm_suppresible.UseVisualStyleBackColor = true;
            // 
            // cb_safeclose
            // 
            this.cb_safeclose.AutoSize = true;
            this.cb_safeclose.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.0f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cb_safeclose.Location = new System.Drawing.Point(27, 59);
            this.cb_safeclose.Margin = new Padding(3, 4, 3, 4);
            this.cb_safeclose.Name = "cb_safeclose";
            this.cb_safeclose.Size = new System.Drawing.Size(145, 24);
            this.cb_safeclose.TabIndex = 13;
            this.cb_safeclose.Text = "Force safe close";
            this.cb_safeclose.UseVisualStyleBackColor = true;
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.Label1.Location = new System.Drawing.Point(3, 9);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(72, 25);
            this.Label1.TabIndex = 9;
            this.Label1.Text = "SI100";
            // 
            // tb_rwag
            // 
            this.tb_rwag.Location = new System.Drawing.Point(64, 26);
            this.tb_rwag.Margin = new Padding(3, 4, 3, 4);
            this.tb_rwag.Name = "tb_rwag";
            this.tb_rwag.Size = new System.Drawing.Size(123, 26);
            this.tb_rwag.TabIndex = 14;
            // 
            // img_agroup
            // 
            this.img_agroup.BackgroundImageLayout = ImageLayout.Zoom;
            this.img_agroup.Location = new System.Drawing.Point(7, 25);
            this.img_agroup.Margin = new Padding(4, 5, 4, 5);
            this.img_agroup.Name = "img_agroup";
            this.img_agroup.Size = new System.Drawing.Size(50, 46);
            this.img_agroup.TabIndex = 8;
            // 
            // gb_alarmgroup
            // 
            this.gb_alarmgroup.Controls.Add(this.tb_rwag);
            this.gb_alarmgroup.Controls.Add(this.img_agroup);
            this.gb_alarmgroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.0f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.gb_alarmgroup.Location = new System.Drawing.Point(404, 15);
            this.gb_alarmgroup.Name = "gb_alarmgroup";
            this.gb_alarmgroup.Size = new System.Drawing.Size(193, 79);
            this.gb_alarmgroup.TabIndex = 19;
            this.gb_alarmgroup.TabStop = false;
            this.gb_alarmgroup.Text = "GroupBox1";
            // 
            // Si100UI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10.0f, 20.0f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.gb_alarmgroup);
            this.Controls.Add(this.gb_l3);
            this.Controls.Add(this.gb_l2);
            this.Controls.Add(this.gb_l1);
            this.Controls.Add(this.Label1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.0f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.Margin = new Padding(4, 5, 4, 5);
            this.Name = "si100_ui";
            this.Size = new System.Drawing.Size(600, 400);
            this.Load += new System.EventHandler(this.Si100_ui_Load);
            this.gb_l3.ResumeLayout(false);
            this.gb_l3.PerformLayout();
            this.gb_l2.ResumeLayout(false);
            this.gb_l2.PerformLayout();
            this.gb_l1.ResumeLayout(false);
            this.gb_l1.PerformLayout();
            this.gb_alarmgroup.ResumeLayout(false);
            this.gb_alarmgroup.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
