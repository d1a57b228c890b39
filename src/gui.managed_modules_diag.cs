/*
 * Shows two ten-entry flag histories of a module, flags and eflags, each on its own tab. Reload
 * asks the module for both histories. A successful EVENTSFLAGS or EVENTSEFLAGS update reaches
 * SigStatsUpdated while the pane is shown, which passes the packet data to DecodeGeneric.
 * DecodeGeneric parses the entries and adds one row per entry through DumpInfo, decoding each row
 * as a change from the row before.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
namespace DranoZa
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class MmDiag : MmPane
    {
        internal System.Windows.Forms.ListView lv_flags;
        internal System.Windows.Forms.ColumnHeader ColumnHeader1;
        internal System.Windows.Forms.ColumnHeader ColumnHeader2;
        internal System.Windows.Forms.Label Label1;

        internal System.Windows.Forms.TabControl TabControl1;
        internal System.Windows.Forms.TabPage TabPage1;
        internal System.Windows.Forms.TabPage TabPage2;
        internal System.Windows.Forms.ListView lv_eflags;
        internal System.Windows.Forms.ColumnHeader ColumnHeader3;
        internal System.Windows.Forms.ColumnHeader ColumnHeader4;
        internal System.Windows.Forms.Label Label2;
        /// <summary>
        /// One parsed history entry: the raw time value and the flags, widened to uint.
        /// </summary>
        private class HistPair
        {
            public uint time;
            public uint flags;
            public HistPair(uint t, uint f)
            {
                time = t;
                flags = f;
            }
        }
        /// <summary>
        /// A failed update returns early and leaves the previous rows and label in place; other
        /// event codes are ignored.
        /// </summary>
        private void SigStatsUpdated(MshevModule module, MshevEvent mev)
        {
            switch (mev.code)
            {
                case MshevEvent.Update.EVENTSFLAGS:
                    {
                        if (!mev.result)
                            return;

                        DecodeFlags(mev.pkt.CmdData);
                        break;
                    }

                case MshevEvent.Update.EVENTSEFLAGS:
                    {
                        if (!mev.result)
                            return;

                        DecodeEFlags(mev.pkt.CmdData);
                        break;
                    }
            }
        }
        /// <summary>
        /// Entries whose time and flags are both zero are skipped. The time column is m._start_time
        /// plus hp.time divided by 16 using integer division, so time 330 adds 20. With hprev null
        /// the flags are decoded in full; otherwise they are decoded as a change from hprev.flags.
        /// </summary>
        private void DumpInfo(bool fl_eflags, HistPair hp, HistPair hprev)
        {
            if (hp.flags == 0 & hp.time == 0)
                return;
            var lvi = new System.Windows.Forms.ListViewItem(Misc.Epoch2str((uint)(m._start_time + hp.time / 16u)));
            if (fl_eflags)
            {
                lvi.SubItems.Add(hprev == null ? m.DecodeCustomEFlags(hp.flags) : m.DecodeCustomEFlagsDiff(hp.flags, hprev.flags));
            }
            else
            {
                lvi.SubItems.Add(hprev == null ? m.DecodeCustomFlags(hp.flags) : m.DecodeCustomFlagsDiff(hp.flags, hprev.flags));
            }

            if (fl_eflags)
            {
                lv_eflags.Items.Add(lvi);
            }
            else
            {
                lv_flags.Items.Add(lvi);
            }
        }

        /// <summary>
        /// Data layout is a 32-bit little-endian count followed by exactly ten entries. Each entry
        /// is a 32-bit little-endian time and then the flags, which are one byte for MI100 and two
        /// little-endian bytes otherwise. That makes 54 or 64 bytes read.
        /// </summary>
        private void DecodeGeneric(bool fl_eflags, byte[] data)
        {
            var hp_list = new List<HistPair>();
            int i = 0;
            uint count = Misc.Ba2le32(data, i);
            i += 4;
            if (fl_eflags)
            {
                lv_eflags.Items.Clear();
                Label2.Text = count + " " + L10n.L("events processed");
            }
            else
            {
                lv_flags.Items.Clear();
                Label1.Text = count + " " + L10n.L("events processed");
            }

            int pos_max = 0;
            for (int num = 0; num <= 9; num++)
            {
                uint time = Misc.Ba2le32(data, i); i += 4;
                uint flags;
                if (m.Type == MshevModule.ModuleCode.MI100)
                {
                    flags = data[i]; i += 1;
                }
                else
                {
                    flags = Misc.Ba2le16(data, i); i += 2;
                }
                hp_list.Add(new HistPair(time, (ushort)flags));
                // Because the test is >=, the last of several equal latest times wins; times 5, 9,
                // 9, 2, … give pos_max 2.
                if (time >= hp_list[pos_max].time)
                {
                    pos_max = hp_list.Count - 1;
                }
            }

            HistPair hprev;
            hprev = null;
            // Rows start just after pos_max and wrap round to index 0, ending on the newest entry;
            // pos_max 3 gives the order 4–9, then 0–3. hprev carries across both loops, so row 0
            // is compared with entry 9.
            for (i = pos_max + 1; i <= hp_list.Count - 1; i++)
            {
                DumpInfo(fl_eflags, hp_list[i], hprev);
                hprev = hp_list[i];
            }

            for (i = 0; i <= pos_max; i++)
            {
                DumpInfo(fl_eflags, hp_list[i], hprev);
                hprev = hp_list[i];
            }
        }
        private void DecodeEFlags(byte[] data)
        {
            DecodeGeneric(true, data);
        }
        private void DecodeFlags(byte[] data)
        {
            DecodeGeneric(false, data);
        }
        public override int ButtonProperties
        {
            get
            {
                return 2;
            }
        }
        /// <summary>
        /// Only requests the data; both lists refresh when the matching update events arrive.
        /// </summary>
        public override void Reload()
        {
            base.Reload();
            m.ReloadEventsFlags();
            m.ReloadEventsEFlags();
        }
        private void MmDiagLoad(object sender, EventArgs e)
        {
            Relocalize();
        }
        /// <summary>
        /// Replaces the designer's German column headers; called from the Load handler.
        /// </summary>
        protected override void Relocalize()
        {
            lv_flags.Columns[0].Text = L10n.L("Time");
            lv_flags.Columns[1].Text = L10n.L("Event");
            lv_eflags.Columns[0].Text = L10n.L("Time");
            lv_eflags.Columns[1].Text = L10n.L("Event");
        }
    }
}
