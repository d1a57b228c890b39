/*
 * Zi100 acts as the client-side proxy for the central module at Mshev.ADDR_ZI. Each request method
 * builds a byte payload, sends it with SendPacket and names a handler that checks the reply and
 * raises an MshevEvent update. Config travels as an 11-byte block that HandleConfig decodes into
 * the public fields and WriteConfig encodes back from them. Node registration is tracked in the
 * 128-entry nodemap. Some requests leave state for their reply handler: WriteNodes leaves
 * temp_nodemap, RemoveModule leaves unregister_addr, and only one of each can be pending at a
 * time.
 */
using System;

namespace DranoZa
{
    public class Zi100 : MshevModule
    {

        /// <summary>
        /// Map passed to WriteNodes, kept until the device acknowledges; HandleWriteNodes then
        /// makes it the current nodemap. A second WriteNodes before the reply replaces it.
        /// </summary>
        private bool[] temp_nodemap;

        /// <summary>
        /// Bit indices into the buttons byte at config offset 5; the handlers use the matching
        /// masks 1 &lt;&lt; index, e.g. MASTER1 = 5 gives 0x20.
        /// </summary>
        private const int ZIC_BUTTONS_SAFE_OPEN0 = 0;
        private const int ZIC_BUTTONS_SAFE_CLOSE0 = 1;
        private const int ZIC_BUTTONS_SAFE_OPEN1 = 2;
        private const int ZIC_BUTTONS_SAFE_CLOSE1 = 3;
        private const int ZIC_BUTTONS_MASTER0 = 4;
        private const int ZIC_BUTTONS_MASTER1 = 5;
        /// <summary>
        /// Bit indices into the generic byte at config offset 6: HBLINK is mask 1, INSPECTION is
        /// mask 2.
        /// </summary>
        private const int ZIC_GENERIC_HBLINK = 0;
        private const int ZIC_GENERIC_INSPECTION = 1;
        public bool fl_hblink;
        public bool fl_safe_open0;
        public bool fl_safe_close0;
        public bool fl_safe_open1;
        public bool fl_safe_close1;
        public bool fl_master0;
        public bool fl_master1;
        public bool fl_inspection;
        /// <summary>
        /// Stored little-endian at config offsets 7–8; default_inspection_days uses offsets 9–10.
        /// </summary>
        public ushort inspection_days;
        public ushort default_inspection_days;

        public byte added_module_address = 0;
        /// <summary>
        /// Address from the last RemoveModule call, read back by HandleRemoveModule to find the
        /// module and clear its nodemap entry.
        /// </summary>
        private byte unregister_addr = 0;
        /// <summary>
        /// Indexed by module address; true marks a registered node. CbGetNodes fills it from 16
        /// bytes, one bit per entry.
        /// </summary>
        public bool[] nodemap = new bool[128];
        /// <summary>
        /// The config handlers read and write indices 0–4, one per digital input.
        /// </summary>
        public byte[] dins = new byte[6];
        public MshevModule.ModuleInfo discovery_info = new MshevModule.ModuleInfo();

        public Zi100()
        {
            this.address = Mshev.ADDR_ZI;
        }

        public override MshevModule.ModuleCode Type
        {
            get { return ModuleCode.ZI100; }
        }

        public override string Ag
        {
            get { return "global"; }
        }

        public override string Vg
        {
            get { return L10n.L("central"); }
        }

        /// <summary>
        /// Flags bit 1 (2) shows error and bit 5 (32) shows ok. Bit 3 (8) draws the ac image in
        /// place of aa, and aa is otherwise drawn lit by bit 2 (4). For example, flags 0x0C gives
        /// the ac image and no aa image.
        /// </summary>
        public override void DrawLeds()
        {
            AppendImage(Resources.mshev_error, (flags & 2) != 0);
            AppendImage(Resources.mshev_ok, (flags & 32) != 0);

            if ((flags & 8) != 0)
            {
                AppendImage(Resources.mshev_ac, true);
            }
            else
            {
                AppendImage(Resources.mshev_aa, (flags & 4) != 0);
            }
        }

        /// <summary>
        /// Any reply other than MC_ZISYNC counts as a timeout. Flags are read little-endian from
        /// CmdData offset 1, and FLAGS is raised only when the value changes.
        /// </summary>
        public override void HandleSync(MshevPacket pkt)
        {
            if (pkt.Cmd != Mshev.MC_ZISYNC)
            {
                Timeout = true;
                return;
            }
            Timeout = false;
            var sflags = Misc.Ba2le16(pkt.CmdData, 1);
            if (sflags != flags)
            {
                flags = sflags;
                Raise(MshevEvent.Update.FLAGS, true);
            }
        }

        /// <summary>
        /// The serial number is encoded little-endian into 4 bytes and broadcast; the reply goes to
        /// the base DispatchInfo handler.
        /// </summary>
        public void SerialDiscover(uint sn)
        {
            var data = new byte[4];
            Misc.Le32toba(sn, data);
            SendPacket(new MshevPacket(Mshev.BC_ADDR, Mshev.MC_SDISCOVER, data, DispatchInfo));
        }

        /// <summary>
        /// Payload is the 4-byte serial followed by 1 for on or 0 for off; no reply handler is
        /// attached.
        /// </summary>
        public void SerialId(uint sn, bool fl_on)
        {
            var data = new byte[5];
            Misc.Le32toba(sn, data);
            data[4] = (fl_on ? (byte)1 : (byte)0);
            SendPacket(new MshevPacket(Mshev.BC_ADDR, Mshev.MC_ID, data));
        }

        /// <summary>
        /// Only a CONFIGGET reply of 16 bytes (128 bits, one per nodemap entry) is loaded. Any
        /// other reply is dropped with no event.
        /// </summary>
        void CbGetNodes(MshevPacket p)
        {
            if (!p.CheckCmd(Mshev.MC_CONFIGGET))
            { return; }
            if (!p.CheckLength(16))
            { return; }
            Misc.LoadNodemap(ref this.nodemap, p.CmdData);
            Raise(MshevEvent.Update.NODEMAP, true);
        }

        public void ReloadNodes()
        {
            var req = new byte[1];
            req[0] = Mshev.MC_ZICONF_NODES;
            SendPacket(new MshevPacket(Mshev.ADDR_ZI, Mshev.MC_CONFIGGET, req, CbGetNodes));
            Logger.Msg("nodemap requested", Logger.LogLevel.NOSAVE);
        }

        /// <summary>
        /// On acknowledgement the pending map replaces nodemap and both the update and save events
        /// are raised. On failure nodemap keeps its old value and only a failed save is reported.
        /// </summary>
        void HandleWriteNodes(MshevPacket p)
        {
            if (p.CheckCmd(Mshev.MC_CONFIGSET))
            {
                nodemap = temp_nodemap;
                Raise(MshevEvent.Update.NODEMAP, true);
                RaiseSave(MshevEvent.Update.NODEMAP, true);
            }
            else
            {
                RaiseSave(MshevEvent.Update.NODEMAP, false);
            }
        }

        /// <summary>
        /// temp_nodemap keeps a reference to the caller's array, not a copy. The payload is the
        /// nodes section byte followed by the 16 packed bytes, 17 bytes in all, sent after
        /// Authorize.
        /// </summary>
        public void WriteNodes(bool[] nmap)
        {
            var data = new byte[16];
            temp_nodemap = nmap;
            Misc.SaveNodemap(ref nmap, data);
            Authorize();
            SendPacket(new MshevPacket(Mshev.ADDR_ZI, Mshev.MC_CONFIGSET, Misc.BaConcat(new byte[][] { new byte[1] { Mshev.MC_ZICONF_NODES }, data }), HandleWriteNodes));
        }

        public void Disconnect()
        {
            SendPacket(new MshevPacket(Mshev.ADDR_ZI, Mshev.MC_LOGOUT));
        }

        /// <summary>
        /// Layout: bytes 0–4 digital inputs, 5 buttons, 6 generic, 7–8 remaining inspection days,
        /// 9–10 default days, both 16-bit little-endian. For example, buttons 0x11 sets
        /// fl_safe_open0 and fl_master0. fl_config_loaded is set only when the reply passes both
        /// checks.
        /// </summary>
        public override void HandleConfig(MshevPacket p)
        {
            if ((!p.CheckCmd(Mshev.MC_CONFIGGET)) || (!p.CheckLength(11)))
            {
                Raise(MshevEvent.Update.CONFIG, false);
                return;
            }
            fl_config_loaded = true;
            var data = p.CmdData;
            for (var i = 0; (i <= 4); i++)
            {
                dins[i] = data[i];
            }
            var buttons = data[5];
            fl_safe_open0 = (buttons & 1) != 0;
            fl_safe_close0 = (buttons & 2) != 0;
            fl_safe_open1 = (buttons & 4) != 0;
            fl_safe_close1 = (buttons & 8) != 0;
            fl_master0 = (buttons & 0x10) != 0;
            fl_master1 = (buttons & 0x20) != 0;
            fl_hblink = (data[6] & 0x1) != 0;
            fl_inspection = (data[6] & 0x2) != 0;
            inspection_days = Misc.Ba2le16(data, 7);
            default_inspection_days = Misc.Ba2le16(data, 9);

            Raise(MshevEvent.Update.CONFIG, true);
        }

        void HandleMonitor(MshevPacket p)
        {
            Raise(MshevEvent.Update.MONITOR, true);
        }

        /// <summary>
        /// all and diff each send one parameter byte. off sends a packet with no payload and
        /// returns before the shared send.
        /// </summary>
        public void RequestMonitor(MonitorMode mode)
        {
            byte param = 0;
            switch (mode)
            {
                case MonitorMode.all:
                    param = 0x2a;
                    break;
                case MonitorMode.diff:
                    param = 0x64;
                    break;
                case MonitorMode.off:
                    SendPacket(new MshevPacket(Mshev.ADDR_ZI, Mshev.MC_MONITOR, null, HandleMonitor));
                    return;
            }
            SendPacket(new MshevPacket(Mshev.ADDR_ZI, Mshev.MC_MONITOR, new byte[] { param }, HandleMonitor));
        }

        /// <summary>
        /// Mirrors the HandleConfig layout. For example, only fl_master1 and fl_inspection set
        /// gives buttons 0x20 and generic 0x02. The 11 bytes are sent behind one leading zero byte,
        /// 12 bytes in all. The highest mask ORed in is 0x3F, so Convert.ToByte stays in range.
        /// </summary>
        public override void WriteConfig()
        {
            var data = new byte[11];

            for (var i = 0; (i <= 4); i++)
            {
                data[i] = dins[i];
            }
            byte buttons = 0;
            if (fl_safe_open0)
            {
                buttons = Convert.ToByte(buttons | 1u);
            }
            if (fl_safe_close0)
            {
                buttons = Convert.ToByte(buttons | 2u);
            }
            if (fl_safe_open1)
            {
                buttons = Convert.ToByte(buttons | 4u);
            }
            if (fl_safe_close1)
            {
                buttons = Convert.ToByte(buttons | 8u);
            }
            if (fl_master0)
            {
                buttons = Convert.ToByte(buttons | 0x10u);
            }
            if (fl_master1)
            {
                buttons = Convert.ToByte(buttons | 0x20u);
            }
            byte generic = 0;
            if (fl_hblink)
            {
                generic = Convert.ToByte(generic | 1u);
            }
            if (fl_inspection)
            {
                generic = Convert.ToByte(generic | 2u);
            }
            data[5] = buttons;
            data[6] = generic;
            Misc.Le16toba(inspection_days, data, 7);
            Misc.Le16toba(default_inspection_days, data, 9);
            Authorize();
            SendPacket(new MshevPacket(Mshev.ADDR_ZI, Mshev.MC_CONFIGSET, Misc.BaConcat(new byte[][] { new byte[1], data }), HandleWriteConfig));
        }

        public override string[] BusAttrs
        {
            get { return new[] { L10n.L("received packets"), L10n.L("sent packets"), L10n.L("broken packets"), L10n.L("receive timeouts"), L10n.L("retransmits") }; }
        }

        public override string[] StatAttrs
        {
            get { return new[] { L10n.L("signal") + " H", L10n.L("signal") + " D", L10n.L("reset button"), L10n.L("weather station"), L10n.L("undervoltage"), L10n.L("overvoltage"), L10n.L("digital input") + " 1", L10n.L("digital input") + " 2", L10n.L("digital input") + " 3", L10n.L("digital input") + " 4", L10n.L("digital input") + " 5" }; }
        }

        /// <summary>
        /// A valid SREPLY is parsed into discovery_info, not into this module's own info.
        /// </summary>
        public void HandleDiscoverModule(MshevPacket p)
        {
            if (p.CheckCmd(Mshev.MC_SREPLY))
            {
                base.ParseInfo(p, discovery_info);
                Raise(MshevEvent.Update.DISCOVER, true);
            }
            else
            {
                Raise(MshevEvent.Update.DISCOVER, false);
            }
        }

        /// <summary>
        /// Sends an empty payload; the overload below adds one type byte. Both route replies to
        /// HandleDiscoverModule.
        /// </summary>
        public void DiscoverModule()
        {
            SendPacket(new MshevPacket(Mshev.BC_ADDR, Mshev.MC_SDISCOVER, new byte[0], HandleDiscoverModule));
        }

        public void DiscoverModule(byte type)
        {
            SendPacket(new MshevPacket(Mshev.BC_ADDR, Mshev.MC_SDISCOVER, new byte[1] { type }, HandleDiscoverModule));
        }

        /// <summary>
        /// Either command is accepted. Success is reported only for MC_SSNSEARCH, and the packet is
        /// passed along so listeners can read the result.
        /// </summary>
        public void HandleScanBus(MshevPacket p)
        {
            p.CheckCmd(Mshev.MC_SSNSEARCH, Mshev.MC_TIMEOUT);
            Raise(MshevEvent.Update.SCAN_BUS, p.Cmd == Mshev.MC_SSNSEARCH, p);
        }

        /// <summary>
        /// low is written at offset 0 and high at offset 4, both little-endian.
        /// </summary>
        public void ScanBus(uint low, uint high)
        {
            var data = new byte[8];
            Misc.Le32toba(low, data);
            Misc.Le32toba(high, data, 4);
            SendPacket(new MshevPacket(Mshev.BC_ADDR, Mshev.MC_SSNSEARCH, data, HandleScanBus));
        }

        /// <summary>
        /// The reply's single byte is the address the central assigned. It is marked in nodemap and
        /// kept in added_module_address.
        /// </summary>
        public void HandleAddModule(MshevPacket p)
        {
            if (!p.CheckCmd(Mshev.MC_SREGISTER))
            {
                Raise(MshevEvent.Update.MODULE_ADD, false);
                return;
            }
            if (!p.CheckLength(1))
            {
                Raise(MshevEvent.Update.MODULE_ADD, false);
                return;
            }
            var addr = p.CmdData[0];
            nodemap[addr] = true;
            added_module_address = addr;
            Raise(MshevEvent.Update.MODULE_ADD, true);
        }

        /// <summary>
        /// Payload is the 4-byte serial followed by addr, which is 0xff unless the caller passes
        /// one.
        /// </summary>
        public void AddModuleSn(uint sn, byte addr = 0xff)
        {
            var data = new byte[5];
            Misc.Le32toba(sn, data);
            data[4] = addr;
            SendPacket(new MshevPacket(Mshev.ADDR_ZI, Mshev.MC_SREGISTER, data, HandleAddModule));
        }

        /// <summary>
        /// The module object is looked up by the stored address, and the event is raised on that
        /// object rather than on Zi100. On success its nodemap entry is cleared, and it is released
        /// only after listeners have been notified.
        /// </summary>
        public void HandleRemoveModule(MshevPacket p)
        {
            var uc = G.UC_P_MSHEV.ModuleFind(unregister_addr);
            if (!p.CheckCmd(Mshev.MC_SUNREGISTER))
            {
                uc.Raise(MshevEvent.Update.MODULE_REMOVE, false);
                return;
            }
            uc.Raise(MshevEvent.Update.MODULE_REMOVE, true);
            nodemap[unregister_addr] = false;
            G.UC_P_MSHEV.ModuleRelease(uc);
        }

        /// <summary>
        /// Stored for HandleRemoveModule, which receives only the reply packet.
        /// </summary>
        public void RemoveModule(byte addr)
        {
            unregister_addr = addr;
            SendPacket(new MshevPacket(Mshev.ADDR_ZI, Mshev.MC_SUNREGISTER, new byte[] { unregister_addr }, HandleRemoveModule));
        }

        /// <summary>
        /// Extends the base dump. Input indices 0–4 are shown as 1–5, and the flags ending in 0 and
        /// 1 are shown as 1 and 2.
        /// </summary>
        public override ModuleConfigDump DumpConfig()
        {
            var dump = base.DumpConfig();
            dump.AddNl();
            dump.Add(L10n.L("zi100_hblink"), Misc.Bool2str(fl_hblink));
            dump.AddNl();
            dump.Add(L10n.L("inspection counter active"), Misc.Bool2str(fl_inspection));
            dump.Add(L10n.L("remaining"), inspection_days.ToString());
            dump.Add(L10n.L("default value"), default_inspection_days.ToString());
            dump.AddNl();
            for (var i = 0; i <= 4; i++)
            {
                dump.Add(L10n.L("digital input") + " " + (i + 1).ToString(), ComboPrio.Din2str(dins[i]));
            }
            dump.AddNl();
            dump.Add(L10n.L("master") + " 1", Misc.Bool2str(fl_master0));
            dump.Add(L10n.L("safe open only") + " 1", Misc.Bool2str(fl_safe_open0));
            dump.Add(L10n.L("safe close only") + " 1", Misc.Bool2str(fl_safe_close0));
            dump.AddNl();
            dump.Add(L10n.L("master") + " 2", Misc.Bool2str(fl_master1));
            dump.Add(L10n.L("safe open only") + " 2", Misc.Bool2str(fl_safe_open1));
            dump.Add(L10n.L("safe close only") + " 2", Misc.Bool2str(fl_safe_close1));
            return dump;
        }

        public enum MonitorMode
        {
            off,
            all,
            diff
        }
    }
}
