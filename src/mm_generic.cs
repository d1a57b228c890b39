/*
 * Shows a module page: an editable name box above a two-column property list, kept current. Reload
 * clears fl_uptime_loaded, fills the list from what m already holds, with "?" for values not yet
 * loaded, then asks m to reload info, uptime and extended flags. InfoUpdated handles EventLoaded
 * notices by refreshing the name box or rebuilding the list, and a one-second timer rewrites the
 * uptime row. ShowMe attaches the handler and starts the timer, and HideMe undoes both, so the two
 * calls must pair.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace DranoZa
{
    /// <summary>
    /// Generic page of the module manager, the one it opens with: name, type, serial, version,
    /// uptime and flags. Apply renames the module.
    /// </summary>
    public class mm_generic : MmPane
    {
        internal Label l_name;
        internal TextBox tb_name;
        internal ListView lv_info;
        internal ColumnHeader ch_key;
        internal ColumnHeader ch_value;

        /// <summary>
        /// Advances the running time once a second while the page is shown.
        /// </summary>
        private readonly Timer uptime_timer = new Timer() { Interval = 1000 };
        /// <summary>
        /// Uptime row of the latest ShowInfo. Every rebuild replaces it, so UptimeTick edits the
        /// row on screen and not a removed one.
        /// </summary>
        private ListViewItem li_uptime;
        /// <summary>
        /// Set only by an UPTIME notice and cleared by Reload, so "Started" and "Uptime" read "?"
        /// until a fresh uptime reply arrives, and the timer leaves the row alone until then.
        /// </summary>
        private bool fl_uptime_loaded;

        public mm_generic()
        {
            InitializeComponent();
            uptime_timer.Tick += UptimeTick;
        }

        public override int ButtonProperties => 3;

        public override void Reload()
        {
            base.Reload();
            fl_uptime_loaded = false;
            tb_name.Text = m.name;
            ShowInfo();
            // The list drawn just above is rebuilt when INFO, UPTIME or EFLAGS notices reach
            // InfoUpdated.
            m.ReloadInfo();
            m.ReloadUptime();
            m.ReloadEFlags();
        }

        /// <summary>
        /// The name (at most 8 bytes reach the module) is read back afterwards, which also shows it
        /// in the panel's list.
        /// </summary>
        public override void Apply()
        {
            m.UpdateName(tb_name.Text);
            mm.UpdateWindowCaption();
            m.ReloadName();
        }

        public override void ShowMe()
        {
            mm.m.EventLoaded += InfoUpdated;
            uptime_timer.Start();
        }

        public override void HideMe()
        {
            // The timer stops first so no tick runs after the page hides; the unsubscribe is
            // skipped when mm.m is null.
            uptime_timer.Stop();
            if (mm.m != null)
                mm.m.EventLoaded -= InfoUpdated;
        }

        /// <summary>
        /// NAME updates the box and caption and returns, since the list has no name row. UPTIME
        /// marks uptime as loaded and then rebuilds the list, as INFO, FLAGS and EFLAGS do. Any
        /// other code is ignored.
        /// </summary>
        private void InfoUpdated(MshevModule module, MshevEvent mev)
        {
            switch (mev.code)
            {
                case MshevEvent.Update.NAME:
                    tb_name.Text = module.name;
                    mm.UpdateWindowCaption();
                    return;
                case MshevEvent.Update.UPTIME:
                    fl_uptime_loaded = true;
                    break;
                case MshevEvent.Update.INFO:
                case MshevEvent.Update.FLAGS:
                case MshevEvent.Update.EFLAGS:
                    break;
                default:
                    return;
            }
            ShowInfo();
        }

        /// <summary>
        /// Start and running time come from the uptime reply; RunningTime also needs the info.
        /// </summary>
        private void ShowInfo()
        {
            lv_info.Items.Clear();
            AddInfo(L10n.L("Type"), m.TypeName);
            AddInfo(L10n.L("Address"), m.address == Mshev.ADDR_ZI ? "-" : m.address.ToString());
            AddInfo(L10n.L("SN"), m.fl_info_loaded ? m.Serial : "?");
            AddInfo(L10n.L("Version"), m.fl_info_loaded ? m.SoftwareVersion : "?");
            AddInfo(L10n.L("Started"), fl_uptime_loaded ? m.StartTime() : "?");
            li_uptime = AddInfo(L10n.L("Uptime"), fl_uptime_loaded ? m.RunningTime() : "?");
            AddInfo(L10n.L("Flags"), m.DecodeFlags());
            AddInfo(L10n.L("Extended Flags"), m.DecodeEFlags());
        }

        private ListViewItem AddInfo(string key, string value)
        {
            return lv_info.Items.Add(new ListViewItem(new[] { key, value }));
        }

        private void UptimeTick(object sender, EventArgs e)
        {
            if (fl_uptime_loaded && m != null)
                li_uptime.SubItems[1].Text = m.RunningTime();
        }

        /// <summary>
        /// Only the label and column headers change here. Row keys take the new language at the
        /// next ShowInfo, which looks each one up again.
        /// </summary>
        protected override void Relocalize()
        {
            l_name.Text = L10n.L("Name");
            ch_key.Text = L10n.L("Property");
            ch_value.Text = L10n.L("Value");
        }

        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            l_name = new Label();
            tb_name = new TextBox();
            lv_info = new ListView();
            ch_key = new ColumnHeader();
            ch_value = new ColumnHeader();
            SuspendLayout();
            //
            // l_name
            //
            l_name.Location = new Point(9, 12);
            l_name.Name = "l_name";
            l_name.Size = new Size(120, 26);
            l_name.TabIndex = 0;
            l_name.Text = "Name";
            l_name.TextAlign = ContentAlignment.MiddleLeft;
            //
            // tb_name
            //
            tb_name.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            tb_name.Location = new Point(135, 12);
            tb_name.MaxLength = 8;
            tb_name.Name = "tb_name";
            tb_name.Size = new Size(174, 26);
            tb_name.TabIndex = 1;
            //
            // lv_info
            //
            lv_info.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lv_info.Columns.AddRange(new ColumnHeader[] { ch_key, ch_value });
            lv_info.FullRowSelect = true;
            lv_info.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            lv_info.Location = new Point(9, 50);
            lv_info.Name = "lv_info";
            lv_info.Size = new Size(485, 310);
            lv_info.TabIndex = 2;
            lv_info.UseCompatibleStateImageBehavior = false;
            lv_info.View = View.Details;
            //
            // ch_key
            //
            ch_key.Text = "Property";
            ch_key.Width = 150;
            //
            // ch_value
            //
            ch_value.Text = "Value";
            ch_value.Width = 310;
            //
            // mm_generic
            //
            AutoScaleDimensions = new SizeF(9F, 20F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            Controls.Add(l_name);
            Controls.Add(tb_name);
            Controls.Add(lv_info);
            Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Name = "mm_generic";
            Size = new Size(503, 372);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
