using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace DranoZa
{
    public partial class AddModules : RelocalizableForm
    {
        #region Constructor / Destructor

        public AddModules()
        {
            InitializeComponent();
        }



        #endregion

        protected override void Relocalize()
        {
            gb_scanner.Text = L10n.L("Network Scanner");
            gbRegister.Text = L10n.L("Found Modules");
            bDiscover.Text = L10n.L("Discover");
            bAdd.Text = L10n.L("Add");
            lStatus.Text = L10n.L("Idle");
            this.Text = L10n.L("Register New Modules");
            lv_found.Columns[0].Text = L10n.L("Type");
            lv_found.Columns[1].Text = L10n.L("Version");
            lv_found.Columns[2].Text = L10n.L("SN");
            lv_found.Columns[3].Text = L10n.L("Address");
        }

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        internal System.Windows.Forms.Button bDiscover;
        internal System.Windows.Forms.Button bAdd;
        internal System.Windows.Forms.GroupBox gb_scanner;
        internal System.Windows.Forms.ProgressBar pBar;
        internal System.Windows.Forms.GroupBox gbRegister;
        internal System.Windows.Forms.Label lStatus;
        internal System.Windows.Forms.ListView lv_found;
        internal System.Windows.Forms.ColumnHeader ColumnHeader2;
        internal System.Windows.Forms.ColumnHeader ColumnHeader1;
        internal System.Windows.Forms.Button b_toggle;
        internal System.Windows.Forms.ProgressBar pb_register;
        internal System.Windows.Forms.ColumnHeader ColumnHeader3;
        internal System.Windows.Forms.ColumnHeader ColumnHeader4;

        private void LV_Resize(object sender, EventArgs e)
        {
            var lv = (ListView)sender;
            int width = lv.Width - SystemInformation.VerticalScrollBarWidth;
            int unit_width = width / 7 == 0 ? 1 : width / 7;

            lv.Columns[0].Width = (int)(unit_width * 1.5);
            lv.Columns[1].Width = (int)(unit_width * 1.5);
            lv.Columns[2].Width = unit_width * 2;
            lv.Columns[3].Width = unit_width * 2;
        }

        private Zi100 zi;

        private readonly List<SNPair> lop = new List<SNPair>();
        private readonly List<uint> register_list = new List<uint>();

        private void NewModul_Load(object sender, EventArgs e)
        {
            zi = G.UC_P_MSHEV.zi;
            zi.EventLoaded += ZiEvent;
            LV_Resize(lv_found, null);
        }

        private void B_Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void GetInfo()
        {
            // We can't be sure discovery works. Ask any module
            foreach (ListViewItem lvi in lv_found.Items)
            {
                uint s = Convert.ToUInt32(lvi.Tag);
                Logger.Msg("discovering info for " + Misc.Serial2text(s), Logger.LogLevel.NOSAVE);
                zi.SerialDiscover(s);
            }
        }

        private uint lastl;
        private uint lasth;
        private uint register_pending_serial;

        private void DoScan()
        {
            if (lop.Count == 0)
            {
                bDiscover.Enabled = true;
                lStatus.Text = L10n.L("Scan complete") + "\r\n" + lv_found.Items.Count.ToString() + " " + L10n.L("modules found");
                pBar.Value = pBar.Maximum;
                GetInfo();
            }
            else
            {
                lastl = lop[0].l;
                lasth = lop[0].h;
                lop.RemoveAt(0);
                lStatus.Text = L10n.L("Searching") + " " + Misc.Serial2text(lastl) + " - " + Misc.Serial2text(lasth);
                Logger.Msg("Searching " + Misc.Serial2text(lastl) + " - " + Misc.Serial2text(lasth), Logger.LogLevel.NOSAVE);
                zi.ScanBus(lastl, lasth);
            }
        }

        private void PushPair(uint l, uint h)
        {
            var p = new SNPair(l, h);
            lop.Add(p);
        }

        private void IncScan(uint i)
        {
            if (pBar.Value < pBar.Maximum)
            {
                pBar.Value += 1;
            }
        }

        private void ZiEvent(MshevModule sender, MshevEvent e)
        {
            switch (e.code)
            {
                case MshevEvent.Update.MODULE_ADD:
                    pb_register.Value += 1;
                    if (e.result)
                    {
                        foreach (ListViewItem i in lv_found.Items)
                        {
                            if (Convert.ToUInt64(i.Tag) == register_pending_serial)
                            {
                                i.SubItems[3].Text = zi.added_module_address.ToString();
                            }
                        }
                    }
                    DoRegister();
                    break;
                case MshevEvent.Update.INFO:
                    foreach (ListViewItem i in lv_found.Items)
                    {
                        if (Convert.ToUInt64(i.Tag) == zi.info.serial)
                        {
                            i.SubItems[0].Text = MshevModule.DecodeType(zi.info);
                            i.SubItems[1].Text = MshevModule.DecodeVersion(zi.info);
                        }
                    }
                    break;
                case MshevEvent.Update.SCAN_BUS:
                    {
                        if (e.result)
                        {
                            // Something found. Shrink remaining SN range una push onto the list.
                            if (lastl < lasth)
                            {
                                Logger.Msg("Available in " + Misc.Serial2text(lastl) + " - " + Misc.Serial2text(lasth), Logger.LogLevel.NOSAVE);
                                uint mid = (uint)(((ulong)lastl + lasth) >> 1);
                                PushPair(lastl, mid);
                                PushPair(mid + 1U, lasth);
                            }
                            else
                            {
                                // found a single module.
                                Logger.Msg("FOUND " + Misc.Serial2text(lastl) + " - " + Misc.Serial2text(lasth), Logger.LogLevel.NOSAVE);
                                IncScan(1);
                                var lvi = new ListViewItem { Text = "?", Tag = lastl };
                                lvi.SubItems.Add("?");
                                lvi.SubItems.Add(Misc.Serial2text(lastl));
                                lvi.SubItems.Add("-");
                                lv_found.Items.Add(lvi);
                                b_toggle.Enabled = true;
                            }
                        }
                        else if (e.pkt.Cmd == 255)
                        {
                            lStatus.Text = L10n.L("Scan aborted");
                            bDiscover.Enabled = true;
                            return;
                        }
                        else
                        {
                            Logger.Msg("Nothing in " + Misc.Serial2text(lastl) + " - " + Misc.Serial2text(lasth), Logger.LogLevel.NOSAVE);
                            IncScan(lasth - lastl + 1);
                        }

                        DoScan();
                        break;
                    }
            }
        }

        private void B_discover_Click(object sender, EventArgs e)
        {
            bDiscover.Enabled = false;
            lop.Clear();
            lv_found.Items.Clear();
            b_toggle.Enabled = false;
            PushPair(0U, uint.MaxValue);
            DoScan();
            pBar.Minimum = 0;
            pBar.Maximum = 100;
            pBar.Value = 0;
            lStatus.Text = L10n.L("Searching") + "...";
        }

        private void DoRegister()
        {
            if (register_list.Count == 0)
                return;

            register_pending_serial = register_list[0];
            register_list.RemoveAt(0);
            zi.AddModuleSn(register_pending_serial, 255);
        }

        private class SNPair
        {
            public uint l;
            public uint h;
            public SNPair(uint ll, uint hh)
            {
                l = ll;
                h = hh;
            }
        }

        private void B_add_Click(object sender, EventArgs e)
        {
            register_list.Clear();
            foreach (ListViewItem lvitem in lv_found.Items)
            {
                if (lvitem.Checked)
                {
                    register_list.Add((uint)lvitem.Tag);
                }
            }

            pb_register.Minimum = 0;
            pb_register.Maximum = register_list.Count;
            pb_register.Value = 0;
            DoRegister();
        }

        private bool ModulesChecked()
        {
            foreach (ListViewItem lvitem in lv_found.Items)
            {
                if (lvitem.Checked)
                    return true;
            }
            return false;
        }

        private void B_toggle_Click(object sender, EventArgs e)
        {
            bool newstate = !ModulesChecked();
            foreach (ListViewItem lvitem in lv_found.Items)
            {
                lvitem.Checked = newstate;
            }
        }

        private void Lv_found_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            bAdd.Enabled = ModulesChecked();
        }

        private void UpdateUdButtons()
        {
            int field_count = lv_found.SelectedItems.Count;
            if (field_count == 0)
            {
                bUp.Enabled = false;
                bDown.Enabled = false;
            }
            else
            {
                int cur_idx = lv_found.SelectedItems[0].Index;
                bUp.Enabled = cur_idx != 0;
                bDown.Enabled = cur_idx != (lv_found.Items.Count - 1);
            }
        }

        private void Lv_found_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            UpdateUdButtons();
            uint sn = (uint)e.Item.Tag;
            zi.SerialId(sn, e.IsSelected);
        }

        private void Add_modules_FormClosing(object sender, FormClosingEventArgs e)
        {
            zi.EventLoaded -= ZiEvent;
            zi = null;
        }

        internal Button bUp;

        internal Button bDown;

        private void SwapItems(int i1, int i2)
        {
            ListViewItem lvi1 = lv_found.Items[i1];
            ListViewItem lvi2 = lv_found.Items[i2];
            // Just moving them wasn't enough since
            // both ListViewItem objects are already
            // present in collection.
            var clone1 = new ListViewItem();
            var clone2 = new ListViewItem();
            // Make clones.
            lv_found.Items[i1] = clone1;
            lv_found.Items[i2] = clone2;
            // Replace clones with originals.
            lv_found.Items[i1] = lvi2;
            lv_found.Items[i2] = lvi1;
            // Select originals.
            lvi1.Selected = true;
        }
        private void BUp_Click(object sender, EventArgs e)
        {
            int selected_index = lv_found.SelectedItems[0].Index;
            int new_index = selected_index - 1;
            SwapItems(new_index, selected_index);
        }

        private void BDown_Click(object sender, EventArgs e)
        {
            int selected_index = lv_found.SelectedItems[0].Index;
            int new_index = selected_index + 1;
            SwapItems(selected_index, new_index);
        }
    }
}
