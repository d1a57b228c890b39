/*
 * Shows bus addresses 1 to 128 as a checkbox list, lets the user edit which are marked, and sends
 * the edited map to target_addr. SetupNodemap turns scanned addresses into nmap, and NewModul_Load
 * builds one list item per nmap entry when the form loads, so SetupNodemap has to run before the
 * form is shown for the scan to appear. BUpdate_Click stays disabled until the acknowledgment box
 * is ticked. It then reports each changed entry to G.iSbusBasic, packs nmap and sends it in a
 * HELLO packet, showing the reply's outcome in l_result.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace DranoZa
{
    public partial class NodeMap
    {
        /// <summary>
        /// Destination of the HELLO packet sent by BUpdate_Click.
        /// </summary>
        public byte target_addr = 255;
        /// <summary>
        /// Entry i stands for address i + 1, so the 128 entries cover addresses 1 to 128.
        /// </summary>
        public bool[] nmap = new bool[128];

        public NodeMap()
        {
            InitializeComponent();
        }

        private void NewModul_Load(object sender, System.EventArgs e)
        {
            lv_nodes.Clear();
            if (nmap == null)
            {
                return;
            }

            for (int i = 0; i <= nmap.Length - 1; i++)
            {
                var n = G.iSbusBasic.get_node((byte)(i + 1));
                // Item text is the address, followed by the module name when get_node finds one,
                // e.g. "5" or "5 " plus the name.
                System.Windows.Forms.ListViewItem li = new System.Windows.Forms.ListViewItem((i + 1).ToString() + (n != null ? " " + n.ModuleName() : ""));

                li.Checked = nmap[i];
                lv_nodes.Items.Add(li);
            }
        }

        protected internal void SetupNodemap(List<byte> scanaddr)
        {
            // Clears every entry first, so addresses missing from scanaddr end up unchecked.
            for (int i = 0; i <= Information.UBound(nmap, 1); i++)
            {
                nmap[i] = false;
            }
            foreach (byte a in scanaddr)
            {
                // Addresses outside M2_MIN_ADDR..M2_MAX_ADDR are ignored; address 5 sets nmap[4].
                if (a >= G.M2_MIN_ADDR && a <= G.M2_MAX_ADDR)
                {
                    nmap[a - 1] = true;
                }
            }
        }

        protected override void Relocalize()
        {
            this.bUpdate.Text = L10n.L("Update");
            this.Text = L10n.L("Network Manager");
            cbAck.Text = L10n.L("I know what I do");
            gbSecWarning.Text = L10n.L("Security Warning");
            l_secwarning.Text = L10n.L("nodemap_change_text");
        }

        private void BUpdate_Click(object sender, System.EventArgs e)
        {
            if (nmap == null)
            {
                return;
            }

            // Relies on item i having been built from nmap[i] in NewModul_Load, so both stay
            // aligned by index.
            for (int i = 0; i <= Information.UBound(nmap, 1); i++)
            {
                System.Windows.Forms.ListViewItem li;
                li = this.lv_nodes.Items[i];
                // Only entries whose checkbox differs from nmap are reported; nmap is then
                // updated, so a second click reports nothing new.
                if (nmap[i] != li.Checked)
                {
                    if (li.Checked)
                    {
                        G.iSbusBasic.onNodeAdded((byte)(i + 1));
                    }
                    else
                    {
                        G.iSbusBasic.onNodeRemoved((byte)(i + 1));
                    }
                    nmap[i] = li.Checked;
                }
            }

            byte[] tba = Misc.Nodemap2ba(ref nmap);
            // Payload is the single byte 18 followed by the packed map; the lambda handles the
            // reply.
            G.SBusIO.Send(new SlinkPacket(target_addr, (byte)Sl.SLCMD.HELLO, Misc.BaConcat(new byte[][] { new byte[] { 18 }, tba }), (SlinkPacket rpkt) =>
            {
                if (rpkt.CheckCmd(Sl.SLCMD.HELLO, true))
                {
                    this.l_result.ForeColor = Color.DarkGreen;
                    this.l_result.Text = L10n.L("saved successfully");
                }
                else
                {
                    this.l_result.ForeColor = Color.DarkRed;
                    this.l_result.Text = L10n.L("save failed");
                }
            }, null));
        }

        private void CbAck_CheckedChanged(object sender, System.EventArgs e)
        {
            // The designer creates bUpdate disabled, so it can only be clicked while this box is
            // ticked.
            bUpdate.Enabled = cbAck.Checked;
        }

        private void L_result_Click(object sender, System.EventArgs e)
        {
            l_result.Text = "";
        }
    }
}
