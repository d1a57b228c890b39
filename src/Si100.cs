/*
 * Specializes the module model for the SI100 type. A sync reply yields the alarm group and a flag
 * word, with events raised only on changes. The config is read and written as a group byte plus
 * one byte of option bits, with the same bit mapping in both directions. The flags drive six LED
 * tiles, and DumpConfig lists the options for display.
 */
using System;
using Microsoft.Win32;

namespace DranoZa
{
    public class Si100 : MshevModule
    {
        /// <summary>
        /// 0 is shown as "global" by Ag.
        /// </summary>
        public byte rwa_group = 0;
        public bool fl_l2_closes;
        public bool fl_l3_closes;
        public bool fl_l3_autoreset;
        public bool fl_safe_close;
        public bool fl_alarm_suppresible;

        const int SIC_GENERIC_L2CLOSE = 0;
        const int SIC_GENERIC_L3CLOSE = 1;
        const int SIC_GENERIC_L3AUTORESET = 2;
        const int SIC_GENERIC_SAFE_CLOSE = 3;
        const int SIC_GENERIC_ALARM_SUPPRESSIBLE = 4;

        public override ModuleCode Type 
        {
            get
            {
                return ModuleCode.SI100;
            }
        }

        public override string Ag 
        {
            get
            {
                return rwa_group==0?"global":rwa_group.ToString();
            }
        }
        public override string[] StatAttrs
        {
            get
            {
                string line1 = L10n.L("line") + " 1 (" + L10n.L("alarm button") + ") ";
                string line2 = L10n.L("line") + " 2 (" + L10n.L("smoke detector") + ") ";
                string line3 = L10n.L("line") + " 3 (" + L10n.L("fire alarm system") + ") ";
                return new string[] { 
                                    line1 + L10n.L("undercurrent"), 
                                    line1 + L10n.L("overcurrent"), 
                                    line1 + "RA",
                                    line2 + L10n.L("undercurrent"),
                                    line2 + L10n.L("overcurrent"),
                                    line2 + "RA",
                                    line3 + L10n.L("undercurrent"), 
                                    line3 + L10n.L("overcurrent"), 
                                    line3 + "RA",
                                    L10n.L("reset button"),
                                    L10n.L("reset button extern") };
            }
        }

        /// <summary>
        /// Any reply other than SISYNC sets Timeout, including remote and local timeouts. Byte 0 is
        /// the alarm group and bytes 1–2 are read with Ba2le16 as the flags.
        /// </summary>
        public override void HandleSync(MshevPacket pkt)
        {
            if (!pkt.CheckCmd(Mshev.MC_SISYNC))
            {
                Timeout = true;
                return;
            }

            Timeout = false;
            // A payload that is too short clears Timeout but updates neither group nor flags.
            if (!pkt.CheckLength(3)) return;
            ushort nf = Misc.Ba2le16(pkt.CmdData, 1);
            if (pkt.CmdData[0] != rwa_group)
            {
                rwa_group = pkt.CmdData[0];
                Raise(MshevEvent.Update.ALARM_GROUP);
            }
            if (nf != flags)
            {
                flags = nf;
                Raise(MshevEvent.Update.FLAGS);
            }
        }

        /// <summary>
        /// Draws six tiles, which fills the StatusLed width exactly. The second tile follows bit 5
        /// of G.UC_P_MSHEV.zi, not this module's flags. If bit 11 is set, the fourth tile shows ac;
        /// otherwise aa is active when any of bits 3–6 is set (15&lt;&lt;3 = 0x78).
        /// </summary>
        public override void DrawLeds()
        {
            AppendImage(Resources.mshev_error, (flags & (1 << 1)) != 0);
            AppendImage(Resources.mshev_ok, ((G.UC_P_MSHEV.zi.flags&(1<<5))!=0));
            if((flags&(1<<11)) != 0)
            {
                AppendImage(Resources.mshev_ac, true);
            } else
            {
                AppendImage(Resources.mshev_aa, (flags & (15 << 3)) != 0);
            }
            AppendImage(Resources.mshev_a1, (flags & (1 << 3)) != 0);
            AppendImage(Resources.mshev_a2, (flags & (1 << 4)) != 0);
            AppendImage(Resources.mshev_a3, (flags & (1 << 5)) != 0);
        }

        public override void HandleConfig(MshevPacket p)
        {
            if(!p.CheckCmd(Mshev.MC_CONFIGGET))
            {
                return;
            }
            if (!p.CheckLength(2)) return;
            fl_config_loaded = true;
            byte[] d = p.CmdData;
            rwa_group = d[0];
            fl_l2_closes = (d[1] & 0x01) != 0;
            fl_l3_closes = (d[1] & 0x02) != 0;

            fl_l3_autoreset = (d[1] & 0x04) != 0;
            fl_safe_close = (d[1] & 0x08) != 0;
            fl_alarm_suppresible = (d[1] & 0x10) != 0;
            Raise(MshevEvent.Update.CONFIG);
        }

        /// <summary>
        /// Example: group 3 with fl_l2_closes and fl_safe_close gives d = {0x03, 0x09}. The packet
        /// payload is built by BaConcat from a one-byte zero array and d, after Authorize has been
        /// sent.
        /// </summary>
        public override void WriteConfig()
        {
            byte[] d = new byte[2];
            d[0] = rwa_group;
            byte c = 0;

            if (fl_l2_closes) c |= 0x01;
            if (fl_l3_closes) c |= 0x02;
            if (fl_l3_autoreset) c |= 0x04;
            if (fl_safe_close) c |= 0x08;
            if (fl_alarm_suppresible) c |= 0x10;
            d[1] = c;
            Authorize();
            SendPacket(new MshevPacket(address, Mshev.MC_CONFIGSET, Misc.BaConcat(new byte[][] { new byte[1], d }), HandleWriteConfig, null));
        }

        /// <summary>
        /// Vg comes from the base and shows "-". The empty AddNl entry separates the group lines
        /// from the option lines.
        /// </summary>
        public override ModuleConfigDump DumpConfig()
        {
            ModuleConfigDump c = base.DumpConfig();
            c.Add(L10n.L("_alarm group"), Ag);
            c.Add(L10n.L("_vent group"), Vg);
            c.AddNl();
            c.Add(L10n.L("line") + " 1: " + L10n.L("overdrive line 2 and 3"), Misc.Bool2str(fl_alarm_suppresible));
            c.Add(L10n.L("line") + " 1: " + L10n.L("safe close only"), Misc.Bool2str(fl_safe_close));
            c.Add(L10n.L("line") + " 2: " + L10n.L("close"), Misc.Bool2str(fl_l2_closes));
            c.Add(L10n.L("line") + " 3: " + L10n.L("automatic reset"), Misc.Bool2str(fl_l3_autoreset));
            c.Add(L10n.L("line") + " 3: " + L10n.L("close"), Misc.Bool2str(fl_l3_closes));
            return c;
        }

    }
}
