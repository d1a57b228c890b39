/*
 * A WinForms page that mirrors a Zi100 module's settings. ConfigUpdated copies module fields into
 * the controls after a successful CONFIG event. Apply copies the controls back into the same
 * fields and then calls WriteConfig. The five input rows are created by a loop in
 * InitializeComponent, which the constructor runs, so cb_dins and l_dins are filled before any
 * other method reads them. Relocalize overwrites the design-time texts with translated ones.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace DranoZa
{
    /// <summary>
    /// Configuration page of the ZI100 central: functions of the five digital inputs, local
    /// buttons, blinking and the inspection counter. It also opens the central's node map.
    /// </summary>
    public class Zi100_UI : MmConfig
    {
        internal Label Label2;
        internal GroupBox gb_din;
        internal CheckBox cb_hblink;
        internal GroupBox gbButtons;
        internal GroupBox gbSecurity;
        internal Label l_safe_open;
        internal Label l_safe_close;
        internal CheckBox cb_safeOpen0;
        internal CheckBox cb_safeOpen1;
        internal CheckBox cb_safeClose0;
        internal CheckBox cb_safeClose1;
        internal GroupBox gb_master;
        internal RadioButton rb_nothing;
        internal RadioButton rb_b1;
        internal RadioButton rb_b2;
        internal GroupBox gb_inspection;
        internal CheckBox cb_inspection;
        internal Label l_remaining;
        internal NumericUpDown n_remaining;
        internal Label l_default;
        internal NumericUpDown n_default;
        internal RedButton b_nodes;

        /// <summary>
        /// Digital inputs 1 to 5, for dins[0] to dins[4].
        /// </summary>
        internal readonly ComboPrio[] cb_dins = new ComboPrio[5];
        /// <summary>
        /// These are the labels paired index for index with cb_dins; only Relocalize sets their
        /// text.
        /// </summary>
        private readonly Label[] l_dins = new Label[5];

        public Zi100_UI()
        {
            InitializeComponent();
        }

        protected override void ConfigUpdated(MshevModule mthis, MshevEvent mev)
        {
            // Other event codes and failed results return early, so on a failed read the controls
            // keep their last values.
            if (mev.code != MshevEvent.Update.CONFIG || !mev.result)
                return;
            Zi100 zi = (Zi100)mthis;
            for (int i = 0; i <= 4; i++)
                cb_dins[i].Value = zi.dins[i];
            cb_hblink.Checked = zi.fl_hblink;
            cb_safeOpen0.Checked = zi.fl_safe_open0;
            cb_safeClose0.Checked = zi.fl_safe_close0;
            cb_safeOpen1.Checked = zi.fl_safe_open1;
            cb_safeClose1.Checked = zi.fl_safe_close1;
            // rb_b2 is assigned last. Setting a RadioButton's Checked to true clears its siblings
            // in the same container, so if both flags are set, button 2 ends up selected.
            rb_nothing.Checked = !zi.fl_master0 && !zi.fl_master1;
            rb_b1.Checked = zi.fl_master0;
            rb_b2.Checked = zi.fl_master1;
            cb_inspection.Checked = zi.fl_inspection;
            // Both boxes have Maximum 65535 and the default Minimum of 0, and assigning a Value
            // outside that range throws. Values within the ushort range fit.
            n_remaining.Value = zi.inspection_days;
            n_default.Value = zi.default_inspection_days;
        }

        public override void Apply()
        {
            // base.Apply runs first, before the fields are copied and written.
            base.Apply();
            Zi100 zi = (Zi100)m;
            for (int i = 0; i <= 4; i++)
                zi.dins[i] = cb_dins[i].Value;
            zi.fl_hblink = cb_hblink.Checked;
            zi.fl_safe_open0 = cb_safeOpen0.Checked;
            zi.fl_safe_close0 = cb_safeClose0.Checked;
            zi.fl_safe_open1 = cb_safeOpen1.Checked;
            zi.fl_safe_close1 = cb_safeClose1.Checked;
            // Choosing "none" writes false to both master flags, because neither rb_b1 nor rb_b2
            // is checked.
            zi.fl_master0 = rb_b1.Checked;
            zi.fl_master1 = rb_b2.Checked;
            zi.fl_inspection = cb_inspection.Checked;
            // Both boxes are capped at 65535 with no decimal places, which keeps these ushort
            // casts in range.
            zi.inspection_days = (ushort)n_remaining.Value;
            zi.default_inspection_days = (ushort)n_default.Value;
            // This runs after every field is set, so one write carries all the page's changes.
            zi.WriteConfig();
        }

        public override void Reload()
        {
            base.Reload();
            m.ReloadConfig();
        }

        private void BNodes_Click(object sender, EventArgs e)
        {
            // ShowDialog is modal and returns only when the dialog closes.
            NodesZi100 n = new NodesZi100();
            n.ShowDialog();
        }

        protected override void Relocalize()
        {
            gb_din.Text = L10n.L("Digital Inputs");
            // Index 0 to 4 is shown as 1 to 5, so with an untranslated key, i = 2 reads "digital
            // input 3".
            for (int i = 0; i <= 4; i++)
                l_dins[i].Text = L10n.L("digital input") + " " + (i + 1).ToString();
            cb_hblink.Text = L10n.L("zi100_hblink");
            gbButtons.Text = L10n.L("Local Buttons");
            gbSecurity.Text = L10n.L("Security");
            l_safe_open.Text = L10n.L("safe open only");
            l_safe_close.Text = L10n.L("safe close only");
            cb_safeOpen0.Text = L10n.L("button") + " 1";
            cb_safeClose0.Text = L10n.L("button") + " 1";
            cb_safeOpen1.Text = L10n.L("button") + " 2";
            cb_safeClose1.Text = L10n.L("button") + " 2";
            gb_master.Text = L10n.L("Master Button");
            rb_nothing.Text = L10n.L("none");
            rb_b1.Text = L10n.L("button") + " 1";
            rb_b2.Text = L10n.L("button") + " 2";
            gb_inspection.Text = L10n.L("Inspection");
            cb_inspection.Text = L10n.L("inspection counter active");
            l_remaining.Text = L10n.L("remaining");
            l_default.Text = L10n.L("default value");
            b_nodes.Text = L10n.L("Registered Modules");
        }

        /// <summary>
        /// Input rows are spaced 34 px apart from y = 27, so row 5 sits at 27 + 4 × 34 = 163,
        /// inside the 200 px high gb_din.
        /// </summary>
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            Label2 = new Label();
            gb_din = new GroupBox();
            cb_hblink = new CheckBox();
            gbButtons = new GroupBox();
            gbSecurity = new GroupBox();
            l_safe_open = new Label();
            l_safe_close = new Label();
            cb_safeOpen0 = new CheckBox();
            cb_safeOpen1 = new CheckBox();
            cb_safeClose0 = new CheckBox();
            cb_safeClose1 = new CheckBox();
            gb_master = new GroupBox();
            rb_nothing = new RadioButton();
            rb_b1 = new RadioButton();
            rb_b2 = new RadioButton();
            gb_inspection = new GroupBox();
            cb_inspection = new CheckBox();
            l_remaining = new Label();
            n_remaining = new NumericUpDown();
            l_default = new Label();
            n_default = new NumericUpDown();
            b_nodes = new RedButton();
            gb_din.SuspendLayout();
            gbButtons.SuspendLayout();
            gbSecurity.SuspendLayout();
            gb_master.SuspendLayout();
            gb_inspection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)n_remaining).BeginInit();
            ((System.ComponentModel.ISupportInitialize)n_default).BeginInit();
            SuspendLayout();
            //
            // Label2
            //
            Label2.AutoSize = true;
            Label2.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            Label2.Location = new Point(4, 0);
            Label2.Name = "Label2";
            Label2.Size = new Size(74, 25);
            Label2.TabIndex = 0;
            Label2.Text = "ZI100";
            //
            // gb_din: one label and one combo per digital input
            //
            for (int i = 0; i <= 4; i++)
            {
                l_dins[i] = new Label
                {
                    Location = new Point(12, 27 + i * 34),
                    Name = "l_din" + (i + 1).ToString(),
                    Size = new Size(160, 26),
                    TextAlign = ContentAlignment.MiddleRight
                };
                cb_dins[i] = new ComboPrio
                {
                    Location = new Point(180, 27 + i * 34),
                    Name = "cb_din" + (i + 1).ToString(),
                    Size = new Size(250, 28),
                    TabIndex = i
                };
                gb_din.Controls.Add(l_dins[i]);
                gb_din.Controls.Add(cb_dins[i]);
            }
            gb_din.Location = new Point(9, 32);
            gb_din.Name = "gb_din";
            gb_din.Size = new Size(537, 200);
            gb_din.TabIndex = 1;
            gb_din.TabStop = false;
            gb_din.Text = "Digital Inputs";
            //
            // cb_hblink
            //
            cb_hblink.AutoSize = true;
            cb_hblink.Location = new Point(18, 240);
            cb_hblink.Name = "cb_hblink";
            cb_hblink.Size = new Size(120, 24);
            cb_hblink.TabIndex = 2;
            cb_hblink.Text = "zi100_hblink";
            cb_hblink.UseVisualStyleBackColor = true;
            //
            // gbButtons
            //
            gbButtons.Controls.Add(gbSecurity);
            gbButtons.Controls.Add(gb_master);
            gbButtons.Location = new Point(9, 272);
            gbButtons.Name = "gbButtons";
            gbButtons.Size = new Size(537, 196);
            gbButtons.TabIndex = 3;
            gbButtons.TabStop = false;
            gbButtons.Text = "Local Buttons";
            //
            // gbSecurity
            //
            gbSecurity.Controls.Add(l_safe_open);
            gbSecurity.Controls.Add(cb_safeOpen0);
            gbSecurity.Controls.Add(cb_safeOpen1);
            gbSecurity.Controls.Add(l_safe_close);
            gbSecurity.Controls.Add(cb_safeClose0);
            gbSecurity.Controls.Add(cb_safeClose1);
            gbSecurity.Location = new Point(9, 25);
            gbSecurity.Name = "gbSecurity";
            gbSecurity.Size = new Size(518, 82);
            gbSecurity.TabIndex = 0;
            gbSecurity.TabStop = false;
            gbSecurity.Text = "Security";
            //
            // l_safe_open
            //
            l_safe_open.Location = new Point(6, 21);
            l_safe_open.Name = "l_safe_open";
            l_safe_open.Size = new Size(220, 26);
            l_safe_open.TabIndex = 0;
            l_safe_open.Text = "safe open only";
            l_safe_open.TextAlign = ContentAlignment.MiddleRight;
            //
            // cb_safeOpen0
            //
            cb_safeOpen0.AutoSize = true;
            cb_safeOpen0.Location = new Point(240, 22);
            cb_safeOpen0.Name = "cb_safeOpen0";
            cb_safeOpen0.Size = new Size(48, 24);
            cb_safeOpen0.TabIndex = 1;
            cb_safeOpen0.Text = "B1";
            cb_safeOpen0.UseVisualStyleBackColor = true;
            //
            // cb_safeOpen1
            //
            cb_safeOpen1.AutoSize = true;
            cb_safeOpen1.Location = new Point(380, 22);
            cb_safeOpen1.Name = "cb_safeOpen1";
            cb_safeOpen1.Size = new Size(48, 24);
            cb_safeOpen1.TabIndex = 2;
            cb_safeOpen1.Text = "B2";
            cb_safeOpen1.UseVisualStyleBackColor = true;
            //
            // l_safe_close
            //
            l_safe_close.Location = new Point(6, 50);
            l_safe_close.Name = "l_safe_close";
            l_safe_close.Size = new Size(220, 26);
            l_safe_close.TabIndex = 3;
            l_safe_close.Text = "safe close only";
            l_safe_close.TextAlign = ContentAlignment.MiddleRight;
            //
            // cb_safeClose0
            //
            cb_safeClose0.AutoSize = true;
            cb_safeClose0.Location = new Point(240, 51);
            cb_safeClose0.Name = "cb_safeClose0";
            cb_safeClose0.Size = new Size(48, 24);
            cb_safeClose0.TabIndex = 4;
            cb_safeClose0.Text = "B1";
            cb_safeClose0.UseVisualStyleBackColor = true;
            //
            // cb_safeClose1
            //
            cb_safeClose1.AutoSize = true;
            cb_safeClose1.Location = new Point(380, 51);
            cb_safeClose1.Name = "cb_safeClose1";
            cb_safeClose1.Size = new Size(48, 24);
            cb_safeClose1.TabIndex = 5;
            cb_safeClose1.Text = "B2";
            cb_safeClose1.UseVisualStyleBackColor = true;
            //
            // gb_master
            //
            gb_master.Controls.Add(rb_nothing);
            gb_master.Controls.Add(rb_b1);
            gb_master.Controls.Add(rb_b2);
            gb_master.Location = new Point(9, 113);
            gb_master.Name = "gb_master";
            gb_master.Size = new Size(518, 68);
            gb_master.TabIndex = 1;
            gb_master.TabStop = false;
            gb_master.Text = "Master Button";
            //
            // rb_nothing
            //
            rb_nothing.AutoSize = true;
            rb_nothing.Location = new Point(21, 28);
            rb_nothing.Name = "rb_nothing";
            rb_nothing.Size = new Size(66, 24);
            rb_nothing.TabIndex = 0;
            rb_nothing.Text = "none";
            rb_nothing.UseVisualStyleBackColor = true;
            //
            // rb_b1
            //
            rb_b1.AutoSize = true;
            rb_b1.Location = new Point(240, 28);
            rb_b1.Name = "rb_b1";
            rb_b1.Size = new Size(48, 24);
            rb_b1.TabIndex = 1;
            rb_b1.Text = "B1";
            rb_b1.UseVisualStyleBackColor = true;
            //
            // rb_b2
            //
            rb_b2.AutoSize = true;
            rb_b2.Location = new Point(380, 28);
            rb_b2.Name = "rb_b2";
            rb_b2.Size = new Size(48, 24);
            rb_b2.TabIndex = 2;
            rb_b2.Text = "B2";
            rb_b2.UseVisualStyleBackColor = true;
            //
            // gb_inspection
            //
            gb_inspection.Controls.Add(cb_inspection);
            gb_inspection.Controls.Add(l_remaining);
            gb_inspection.Controls.Add(n_remaining);
            gb_inspection.Controls.Add(l_default);
            gb_inspection.Controls.Add(n_default);
            gb_inspection.Location = new Point(9, 474);
            gb_inspection.Name = "gb_inspection";
            gb_inspection.Size = new Size(537, 130);
            gb_inspection.TabIndex = 4;
            gb_inspection.TabStop = false;
            gb_inspection.Text = "Inspection";
            //
            // cb_inspection
            //
            cb_inspection.AutoSize = true;
            cb_inspection.Location = new Point(21, 27);
            cb_inspection.Name = "cb_inspection";
            cb_inspection.Size = new Size(220, 24);
            cb_inspection.TabIndex = 0;
            cb_inspection.Text = "inspection counter active";
            cb_inspection.UseVisualStyleBackColor = true;
            //
            // l_remaining
            //
            l_remaining.Location = new Point(6, 58);
            l_remaining.Name = "l_remaining";
            l_remaining.Size = new Size(220, 26);
            l_remaining.TabIndex = 1;
            l_remaining.Text = "remaining";
            l_remaining.TextAlign = ContentAlignment.MiddleRight;
            //
            // n_remaining
            //
            n_remaining.Location = new Point(240, 58);
            n_remaining.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            n_remaining.Name = "n_remaining";
            n_remaining.Size = new Size(108, 26);
            n_remaining.TabIndex = 2;
            //
            // l_default
            //
            l_default.Location = new Point(6, 92);
            l_default.Name = "l_default";
            l_default.Size = new Size(220, 26);
            l_default.TabIndex = 3;
            l_default.Text = "default value";
            l_default.TextAlign = ContentAlignment.MiddleRight;
            //
            // n_default
            //
            n_default.Location = new Point(240, 92);
            n_default.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            n_default.Name = "n_default";
            n_default.Size = new Size(108, 26);
            n_default.TabIndex = 4;
            //
            // b_nodes
            //
            b_nodes.BackColor = Color.Red;
            b_nodes.ForeColor = Color.White;
            b_nodes.Location = new Point(9, 612);
            b_nodes.Name = "b_nodes";
            b_nodes.Size = new Size(220, 40);
            b_nodes.TabIndex = 5;
            b_nodes.Text = "Registered Modules";
            b_nodes.UseVisualStyleBackColor = false;
            b_nodes.Click += BNodes_Click;
            //
            // Zi100_UI
            //
            AutoScaleDimensions = new SizeF(9F, 20F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoScroll = true;
            BackColor = Color.White;
            Controls.Add(Label2);
            Controls.Add(gb_din);
            Controls.Add(cb_hblink);
            Controls.Add(gbButtons);
            Controls.Add(gb_inspection);
            Controls.Add(b_nodes);
            Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Name = "zi100_ui";
            Size = new Size(552, 660);
            gb_din.ResumeLayout(false);
            gbButtons.ResumeLayout(false);
            gbSecurity.ResumeLayout(false);
            gbSecurity.PerformLayout();
            gb_master.ResumeLayout(false);
            gb_master.PerformLayout();
            gb_inspection.ResumeLayout(false);
            gb_inspection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)n_remaining).EndInit();
            ((System.ComponentModel.ISupportInitialize)n_default).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
