/*
 * Fills a read-only grid with a module's access records, requested one at a time. Reload clears
 * the grid and asks for record 0. ShowMe attaches StatsUpdated to the module's EventLoaded and
 * HideMe detaches it. Each ACCESS reply adds a row and asks for the next record number, taken from
 * the packet's _assoc.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;


namespace DranoZa
{
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class MmAccess : MmPane
    {

        /// <summary>
        /// A failed reply whose packet passes CheckCmd(255) ends the chain with no row added; other
        /// failures add a "?" row. The next number is _assoc + 1, stopping at 8, so records 0 to 7
        /// are read, e.g. _assoc 7 gives n = 8 and no further request.
        /// </summary>
        private void StatsUpdated(MshevModule m, MshevEvent mev)
        {
            if (mev.code == MshevEvent.Update.ACCESS)
            {
                if (mev.result == true)
                {
                    AddEntry(mev.pkt.CmdData);
                }
                else
                {
                    if (mev.pkt.CheckCmd(255))
                        return;
                    AddFailed();
                }
                var n = Convert.ToInt32(mev.pkt._assoc) + 1;
                if (n == 8)
                    return;
                m.ReloadAccess((byte)n);
            }
        }

        private void AddFailed()
        {
            var i = dgv.Rows.Add();
            dgv.Rows[i].Cells["_first"].Value = "?";

        }

        /// <summary>
        /// Record layout: bytes 0–3 first access and 4–7 last access as epoch values, 8–11 user,
        /// 12–13 count, from 14 the key. A record whose first access is zero, or with any byte from
        /// 14 to 24 outside printable 33–126, is skipped as empty.
        /// </summary>
        private void AddEntry(byte[] dta)
        {
            if (Misc.Ba2le32(dta, 0) == 0u)
                return;
            for (int i = 14; i <= 24; i++)
                // prüfe auf druckbaren String
                if (dta[i] <= 32 || dta[i] >= 127)
                    return;


            {
                var i = dgv.Rows.Add();
                var r = dgv.Rows[i];

                try
                {
                    r.Cells["_first"].Value = Misc.Epoch2str(Misc.Ba2le32(dta, 0));
                    r.Cells["_last"].Value = Misc.Epoch2str(Misc.Ba2le32(dta, 4));
                    r.Cells["_user"].Value = Misc.Ba2le32(dta, 8);
                    r.Cells["_count"].Value = Misc.Ba2le16(dta, 12);
                    r.Cells["_lkey"].Value = Misc.Ba2sn(dta, 14, false);

                }
                catch (Exception ex)
                {
                }
            }
        }

        public override int ButtonProperties
        {
            get
            {
                return 0;
            }
        }

        public override void Reload()
        {
            base.Reload();
            dgv.Rows.Clear();
            m.ReloadAccess(0);
        }

        private void OnLoad(object sender, EventArgs e)
        {

            Relocalize();

        }




        protected override void Relocalize()
        {
            dgv.Columns["_first"].HeaderText = L10n.L("First Access");
            dgv.Columns["_last"].HeaderText = L10n.L("Last Access");
            dgv.Columns["_user"].HeaderText = L10n.L("User");
            dgv.Columns["_count"].HeaderText = L10n.Lu("count");
            dgv.Columns["_lkey"].HeaderText = L10n.L("License Key");

        }

        public MmAccess() : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Subscribes only when a module is present, so the pane receives access replies only while
        /// shown.
        /// </summary>
        public override void ShowMe()
        {
            // nichts automatisches
            if (mm.m != null)
            {
                mm.m.EventLoaded += StatsUpdated;
            }
        }

        public override void HideMe()
        {
            // nichts automatisches
            if (mm.m != null)
            {
                mm.m.EventLoaded -= StatsUpdated;
            }
        }

    }
}
