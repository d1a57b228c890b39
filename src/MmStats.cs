/*
 * Lists a module's counters, either its own statistics or its bus counters as chosen by Runmode.
 * Reload and Reset only send a request to the module. The new values arrive later through
 * EventLoaded, which the page follows only between ShowMe and HideMe. StatsUpdated rebuilds the
 * list only when the event code matches the current mode.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace DranoZa
{
    /// <summary>
    /// Statistics page of the module manager: the module's own counters (Mode.intern) or its bus
    /// counters (Mode.bus), each named by the module's attribute list.
    /// </summary>
    public class MmStats : MmPane
    {
        public enum Mode { bus, intern }

        public Mode Runmode { get; set; }

        internal Label l_title;
        internal ListView lv_stats;
        internal ColumnHeader ch_name;
        internal ColumnHeader ch_value;
        internal RedButton b_reset;

        public MmStats()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only bit 1 is set, so the manager offers Reload but not Apply.
        /// </summary>
        public override int ButtonProperties => 2;

        public override void Reload()
        {
            base.Reload();
            l_title.Text = m.TypeName + " " + (Runmode == Mode.bus ? L10n.L("Bus") : L10n.L("Statistics"));
            // The old rows are cleared at once, so stale counters are not shown while the reply is
            // pending.
            lv_stats.Items.Clear();
            if (Runmode == Mode.bus)
                m.ReloadBusStats();
            else
                m.ReloadStats();
        }

        public override void ShowMe()
        {
            mm.m.EventLoaded += StatsUpdated;
        }

        public override void HideMe()
        {
            // The manager can be without a module when the page is hidden, so the unsubscribe is
            // skipped then.
            if (mm.m != null)
                mm.m.EventLoaded -= StatsUpdated;
        }

        /// <summary>
        /// A reload and a reset both end in the STATS or BUSSTATS event; the list then shows the
        /// module's counters as they are now.
        /// </summary>
        private void StatsUpdated(MshevModule module, MshevEvent mev)
        {
            string[] attrs;
            uint[] values;
            // The handler receives every module event, so events with another code, or meant for
            // the other mode, leave the list unchanged.
            if (Runmode == Mode.bus && mev.code == MshevEvent.Update.BUSSTATS)
            {
                attrs = module.BusAttrs;
                values = module.bus_stats;
            }
            else if (Runmode == Mode.intern && mev.code == MshevEvent.Update.STATS)
            {
                attrs = module.StatAttrs;
                values = module.stats;
            }
            else
                return;

            lv_stats.Items.Clear();
            // Each name is paired with the value at the same index, so the value array needs at
            // least as many entries as there are names.
            for (int i = 0; i < attrs.Length; i++)
                lv_stats.Items.Add(new ListViewItem(new[] { attrs[i], values[i].ToString() }));
        }

        private void BReset_Click(object sender, EventArgs e)
        {
            if (Runmode == Mode.bus)
                m.ResetBusStats();
            else
                m.ResetStats();
        }

        protected override void Relocalize()
        {
            ch_name.Text = L10n.L("Counter");
            ch_value.Text = L10n.L("Value");
            b_reset.Text = L10n.L("Reset");
        }

        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            l_title = new Label();
            lv_stats = new ListView();
            ch_name = new ColumnHeader();
            ch_value = new ColumnHeader();
            b_reset = new RedButton();
            SuspendLayout();
            //
            // l_title
            //
            l_title.AutoSize = true;
            l_title.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            l_title.Location = new Point(4, 0);
            l_title.Name = "l_title";
            l_title.Size = new Size(86, 25);
            l_title.TabIndex = 0;
            //
            // lv_stats
            //
            lv_stats.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lv_stats.Columns.AddRange(new ColumnHeader[] { ch_name, ch_value });
            lv_stats.FullRowSelect = true;
            lv_stats.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            lv_stats.Location = new Point(9, 32);
            lv_stats.Name = "lv_stats";
            lv_stats.Size = new Size(485, 290);
            lv_stats.TabIndex = 1;
            lv_stats.UseCompatibleStateImageBehavior = false;
            lv_stats.View = View.Details;
            //
            // ch_name
            //
            ch_name.Text = "Counter";
            ch_name.Width = 330;
            //
            // ch_value
            //
            ch_value.Text = "Value";
            ch_value.TextAlign = HorizontalAlignment.Right;
            ch_value.Width = 130;
            //
            // b_reset
            //
            b_reset.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            b_reset.BackColor = Color.Red;
            b_reset.ForeColor = Color.White;
            b_reset.Location = new Point(388, 328);
            b_reset.Name = "b_reset";
            b_reset.Size = new Size(106, 40);
            b_reset.TabIndex = 2;
            b_reset.Text = "Reset";
            b_reset.UseVisualStyleBackColor = false;
            b_reset.Click += BReset_Click;
            //
            // MmStats
            //
            AutoScaleDimensions = new SizeF(9F, 20F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            Controls.Add(l_title);
            Controls.Add(lv_stats);
            Controls.Add(b_reset);
            Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Name = "mm_stats";
            Size = new Size(503, 372);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
