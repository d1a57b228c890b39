/*
 * Models a four-relay module in which each relay's configuration selects which input flags and
 * which modules drive it. Sync replies update a status byte that lights five LEDs. ReloadConfig
 * asks for each relay's 45-byte configuration, and HandleConfig decodes every reply into
 * mi_config, raising CONFIG once all four are present. WriteRelayConfig keeps a clone in
 * save_config and sends the encoded bytes; HandleWriteConfig copies that clone into mi_config only
 * when the reply carries the write command.
 */
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DranoZa
{
    public class Mi100 : MshevModule
    {
        public override ModuleCode Type
        {
            get
            {
                return ModuleCode.MI100;
            }
        }

        public override string[] StatAttrs
        {
            get
            {
                return new string[] {
                    L10n.L("relay") + " 1",
                    L10n.L("relay") + " 2",
                    L10n.L("relay") + " 3",
                    L10n.L("relay") + " 4"
                };
            }
        }

        public class MiConfig
        {
            public class UniConf
            {
                public uint flags, flagsneg;
                /// <summary>
                /// One entry per module number, 0 to 127; DumpBmap lists the indexes that are set,
                /// joined by commas.
                /// </summary>
                public bool[] bmap = new bool[128];

                public bool IsActive()
                {
                    // A block with no flags counts as inactive even when modules are selected.
                    if (flags == 0) return false;
                    for (int i = 0; i <= Information.UBound(bmap); i++)
                    {
                        if (bmap[i]) return true;
                    }
                    return false;
                }

                public string DumpBmap()
                {
                    var v = new List<string>();
                    for (int i = 0; i <= 127; i++)
                    {
                        if (bmap[i])
                            v.Add(i.ToString());
                    }
                    return string.Join(",", v.ToArray());
                }
            }

            public bool fl_multiplicative;
            public uint ziflags, ziflagsneg;
            public UniConf mrconf = new UniConf();
            public UniConf siconf = new UniConf();

            public bool Compare(MiConfig other)
            {
                // Compares the encoded 45-byte forms, so only the low 16 bits of each flag word
                // and bit 0 of byte 44 take part.
                return Misc.BaCmp(Ba, other.Ba);
            }

            public bool IsActive()
            {
                // ziflagsneg alone does not make a relay active; a ZI flag must be set or one of
                // the two blocks must be active.
                if (ziflags != 0 || mrconf.IsActive() || siconf.IsActive())
                    return true;
                return false;
            }

            public MiConfig Clone()
            {
                // Round-tripping through Ba gives the copy its own bmap arrays, so edits to the
                // clone leave this instance unchanged.
                return new MiConfig() { Ba = Ba };
            }

            /// <summary>
            /// A block holds flags at offset, the negation mask at offset+2 and the node map from
            /// offset+4. Blocks start at 4 and 24, which leaves 16 bytes for the map.
            /// </summary>
            private void DecodeUniConf(ref UniConf mc, byte[] ba, int offset)
            {
                mc.flags = Misc.Ba2le16(ba, offset);
                mc.flagsneg = Misc.Ba2le16(ba, offset + 2);
                Misc.LoadNodemap(ref mc.bmap, ba, offset + 4);
            }

            private void EncodeUniConf(ref UniConf mc, byte[] ba, int offset)
            {
                Misc.Le16toba((ushort)mc.flags, ba, offset);
                Misc.Le16toba((ushort)mc.flagsneg, ba, offset + 2);
                Misc.SaveNodemap(ref mc.bmap, ba, offset + 4);
            }

            public byte[] Ba
            {
                set
                {
                    // Layout: bytes 0-1 ZI flags, 2-3 ZI negation, 4-23 MR block, 24-43 SI block,
                    // and bit 0 of byte 44 the multiplicative flag. Reading value[44] needs at
                    // least 45 bytes, which HandleConfig checks first.
                    ziflags = Misc.Ba2le16(value, 0);
                    ziflagsneg = Misc.Ba2le16(value, 2);
                    DecodeUniConf(ref mrconf, value, 4);
                    DecodeUniConf(ref siconf, value, 24);
                    fl_multiplicative = (value[44] & 1) != 0;
                }

                get
                {
                    // The getter keeps only 16 bits of each flag word, so higher bits are dropped
                    // on encode.
                    var ba = new byte[45];

                    Misc.Le16toba((ushort)(ziflags & 0xffff), ba, 0);
                    Misc.Le16toba((ushort)(ziflagsneg & 0xffff), ba, 2);

                    EncodeUniConf(ref mrconf, ba, 4);
                    EncodeUniConf(ref siconf, ba, 24);

                    ba[44] = fl_multiplicative ? (byte)1 : (byte)0;
                    return ba;
                }
            }

            /// <summary>
            /// Bit i selects the i-th enum value by position, not by its numeric value. Example:
            /// fl=5 and neg=4 with names A,B,C gives "+A -C".
            /// </summary>
            private string DumpFlags(uint fl, uint neg, Array flags)
            {
                var il = new List<string>();
                for (int i = 0; i <= Information.UBound(flags); i++)
                {
                    string n = flags.GetValue(i).ToString();
                    if ((fl & (1 << i)) != 0)
                    {
                        char sign = ((neg & (1 << i)) != 0) ? '-' : '+';
                        il.Add(sign.ToString() + n);
                    }
                }
                return string.Join(" ", il.ToArray());
            }

            public void DumpConfig(ModuleConfigDump dst)
            {
                dst.Add(L10n.L("multiplicative logic"), Misc.Bool2str(fl_multiplicative));
                dst.Add("ZI100 flags", DumpFlags(ziflags, ziflagsneg,
                    Enum.GetValues(typeof(Mshev.ZIFLAGS))));
                dst.Add("SI100 " + L10n.L("modules"), siconf.DumpBmap());
                dst.Add("SI100 flags", DumpFlags(siconf.flags, siconf.flagsneg,
                    Enum.GetValues(typeof(Mshev.SIFLAGS))));
                dst.Add("MR120 " + L10n.L("modules"), mrconf.DumpBmap());
                dst.Add("MR120 flags", DumpFlags(mrconf.flags, mrconf.flagsneg,
                    Enum.GetValues(typeof(Mshev.MRFLAGS))));
            }
        }

        /// <summary>
        /// mi_config holds the configuration last confirmed by the device and stays null until
        /// loaded; save_config holds writes still awaiting a reply.
        /// </summary>
        public MiConfig[] mi_config = new MiConfig[4];
        private readonly MiConfig[] save_config = new MiConfig[4];

        public override void HandleSync(MshevPacket pkt)
        {
            // Any other reply counts as a timeout. A reply that is too short clears the timeout
            // but leaves flags as they were.
            if (pkt.CheckCmd(Mshev.MC_MISYNC) == false) { Timeout = true; return; }
            Timeout = false;
            if (pkt.CheckLength(1) == false) return;
            byte flags_new = pkt.CmdData[0];
            // The event fires only when the byte changes, so repeated identical syncs stay quiet.
            if (flags_new != flags)
            {
                flags = flags_new;
                Raise(MshevEvent.Update.FLAGS, true);
            }
        }

        public override void DrawLeds()
        {
            AppendImage(Resources.mshev_error, (flags & (1u << (int)Mshev.MIFLAGS.MI_ERROR)) != 0);
            AppendImage(Resources.mshev_r1, (flags & (1u << (int)Mshev.MIFLAGS.MI_R1)) != 0);
            AppendImage(Resources.mshev_r2, (flags & (1u << (int)Mshev.MIFLAGS.MI_R2)) != 0);
            AppendImage(Resources.mshev_r3, (flags & (1u << (int)Mshev.MIFLAGS.MI_R3)) != 0);
            AppendImage(Resources.mshev_r4, (flags & (1u << (int)Mshev.MIFLAGS.MI_R4)) != 0);
        }

        public override void HandleConfig(MshevPacket p)
        {
            // _assoc carries the relay index that ReloadRelayConfig passed with the request.
            int r = (int)p._assoc;
            if (!p.CheckCmd(Mshev.MC_CONFIGGET) || 
                !p.CheckLength(45))
            {
                Logger.Msg("failed loading config for r" + r, Logger.LogLevel.NOSAVE);
                Raise(MshevEvent.Update.CONFIG_RELAY, false, p);
                return;
            }
            Logger.Msg("configuration loaded successfully for r" + r, Logger.LogLevel.NOSAVE);
            mi_config[r] = new MiConfig() { Ba = p.CmdData };
            Raise(MshevEvent.Update.CONFIG_RELAY, true, p);
            // CONFIG is raised only when all four slots are filled. After that, every later
            // successful reply raises it again.
            fl_config_loaded = mi_config[0] != null && mi_config[1] != null && 
                mi_config[2] != null && mi_config[3] != null;
            if (fl_config_loaded)
                Raise(MshevEvent.Update.CONFIG, true);
        }

        private void ReloadRelayConfig(byte rnr)
        {
            // The payload is the single relay number, and the reply is routed to HandleConfig.
            SendPacket(new MshevPacket(address, Mshev.MC_CONFIGGET,
                new byte[] { rnr}, HandleConfig, (int)rnr));
        }

        public override void ReloadConfig()
        {
            // Slots are cleared before the requests go out, so fl_config_loaded becomes true only
            // after four fresh replies.
            fl_config_loaded = false;
            for (byte i = 0; i <= 3; i++)
            {
                mi_config[i] = null;
                ReloadRelayConfig(i);
            }
        }

        public override void HandleWriteConfig(MshevPacket p)
        {
            // The write uses MC_CONFIGGET + 1. On failure mi_config keeps its old value, so the
            // relay still differs from the edited copy.
            if (!p.CheckCmd(Mshev.MC_CONFIGGET + 1))
            {
                RaiseSave(MshevEvent.Update.CONFIG, false, p);
                return;
            }
            int r = (int)p._assoc;
            this.mi_config[r] = this.save_config[r];
            RaiseSave(MshevEvent.Update.CONFIG, true, p);
        }

        public void WriteRelayConfig(int r, MiConfig rc)
        {
            if (r < 0 || r > 3)
                return;
            // The stored clone is what becomes mi_config on success, so later edits to rc do not
            // change it. The packet is the relay byte followed by 45 config bytes.
            this.save_config[r] = rc.Clone();
            Authorize();
            SendPacket(new MshevPacket(address, Mshev.MC_CONFIGGET + 1,
                Misc.BaConcat(new byte[][] { new byte[] { (byte)r}, rc.Ba}), HandleWriteConfig, r));
        }

        public override ModuleConfigDump DumpConfig()
        {
            var dst = base.DumpConfig();
            // Relays whose configuration has not loaded are skipped; headings use numbers 1 to 4.
            for (int i = 0; i <= 3; i++)
            {
                if (mi_config[i] != null)
                {
                    dst.Add(L10n.Lu("relay") + (i + 1).ToString(), "");
                    mi_config[i].DumpConfig(dst);
                    dst.AddNl();
                }
            }
            return dst;
        }
    }
}
