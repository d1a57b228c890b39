/*
 * Models one bus module for the UI. Each Reload method builds an MshevPacket with a command and an
 * attribute byte for this module's address and sends it through the shared mshevio object. The
 * packet carries a Dispatch or Handle callback that parses the reply into public fields and raises
 * EventLoaded, while writes raise EventSaved through RaiseSave. A base object starts with type
 * unknown. A sync reply with a type-specific command builds the matching subclass, fills it from
 * the same packet and stores it in ChangeType. Flag words become text by mapping bit positions to
 * enum names, and StatusLed paints LED tiles through the DrawLeds overrides.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace DranoZa
{
    public class MshevModule
    {
        public delegate void loadedEventHandler(MshevModule sender, MshevEvent e);
        public delegate void savedEventHandler(MshevModule sender, MshevEvent e);

        /// <summary>
        /// EventLoaded carries reply-driven updates from Raise, DispatchUptime and DispatchInfo.
        /// EventSaved carries write acknowledgements from RaiseSave.
        /// </summary>
        public event loadedEventHandler EventLoaded;
        public event savedEventHandler EventSaved;

        public string name = "";

        /// <summary>
        /// Every packet this object sends goes to this address; for objects built in HandleSync it
        /// is copied from the sync packet's sender.
        /// </summary>
        public byte address;
        /// <summary>
        /// TIMEOUT is raised only when the value really changes, so repeated failed or successful
        /// syncs do not flood listeners. The backing field starts true, so a module counts as timed
        /// out until its first good sync.
        /// </summary>
        public bool Timeout {
            get { return _timeout; }
            set
            {
                bool to = (_timeout != value);
                _timeout = value;
                if (to) Raise(MshevEvent.Update.TIMEOUT);
            }
        }

        public bool fl_name_loaded;
        public bool fl_config_loaded;

        /// <summary>
        /// Last flag word from a sync reply. The base decoders cast it to uint, so only the low 32
        /// bits are ever named.
        /// </summary>
        public ulong flags;
        public ulong eflags;

        /// <summary>
        /// Raw counter from the uptime attribute; _start_time holds the derived start in seconds
        /// since 1970.
        /// </summary>
        public ulong uptime;
        public long _start_time;

        public DataGridViewRow dRow;

        public delegate void update_callback(MshevModule m);

        /// <summary>
        /// All traffic goes through the single mshevio instance reached via G; which handler runs
        /// depends on the callback stored in the packet.
        /// </summary>
        protected void SendPacket(MshevPacket p)
        {
            G.UC_P_MSHEV.mshevio.send(p);
        }
        /// <summary>
        /// The byte values are what Type2Name compares against, for example ModuleInfo.type through
        /// DecodeType.
        /// </summary>
        public enum ModuleCode : byte
        {
            unknown = 0x00, ZI100 = 0x80, MR120 = 0x20, SI100 = 0x40, MI100 = 0x10
        };

        private MshevModule _change_type = null;
        /// <summary>
        /// The setter sets fl_type_invalid on every assignment, even when the value is null.
        /// </summary>
        public MshevModule ChangeType
        {
            get { return _change_type; }
            set { fl_type_invalid = true; _change_type = value; }
        }


        public string DecodeCustomFlagsDiff(uint custom_flags, uint prev)
        {
            custom_flags &= 0xfffffffe; // bit 0 ist Richtung und muss immer true sein.
            prev &= 0xfffffffe;
            return DecodeCustomDiff(GetModuleFlags(), custom_flags, prev);
        }
        /// <summary>
        /// Unlike the flags variant, bit 0 is not cleared here, so an eflags bit 0 change can
        /// appear in the text.
        /// </summary>
        public string DecodeCustomEFlagsDiff(uint custom_eflags, uint prev)
        {
            return DecodeCustomDiff(GetModuleEFlags(), custom_eflags, prev);
        }

        /// <summary>
        /// Builds a text of changes such as "+A -B". A bit set only in custom_flags gets "+", and a
        /// bit set only in prev gets "-". Bits 0..31 are scanned; bits beyond the item count are
        /// ignored. When GetModule*Flags returns null for an unknown type, the text is empty.
        /// </summary>
        private string DecodeCustomDiff(string[] items, uint custom_flags, uint prev)
        {
            // Example: items {A,B,C}, custom_flags 0b011, prev 0b110. Bit 0 is set only in
            // custom_flags and gives "+A ", bit 1 is set in both and is skipped, bit 2 is set only
            // in prev and gives "-C ". The result is "+A -C " with a trailing space.
            if (items == null) return "";
            string s = "";
            for(int i = 0;i<32 && i<items.Length;i++)
            {
                if ((custom_flags & ((ulong)1 << i)) != 0 && (prev & ((ulong)1 << i)) == 0)
                {
                    s += "+" + items[i].ToString() + " ";
                } else if ((prev & ((ulong)1 << i)) != 0 && (custom_flags & ((ulong)1 << i)) == 0)
                {
                    s += "-" + items[i].ToString() + " ";
                }
            }
            return s;
        }
        /// <summary>
        /// The names come from Enum.GetValues, which returns members sorted by value; their array
        /// position is used as the bit index. The sorted order of the enum members, not their
        /// numeric values, decides which name belongs to which bit.
        /// </summary>
        private string[] GetModuleFlags()
        {
            Array a;
            switch (Type) {
                case ModuleCode.MI100:
                    a = Enum.GetValues(typeof(Mshev.MIFLAGS));
                    break;
                case ModuleCode.MR120:
                    a = Enum.GetValues(typeof(Mshev.MRFLAGS));
                    break;
                case ModuleCode.SI100:
                    a = Enum.GetValues(typeof(Mshev.SIFLAGS));
                    break;
                case ModuleCode.ZI100:
                    a = Enum.GetValues(typeof(Mshev.ZIFLAGS));
                    break;
                default:
                    return null;
            }
            return StringArray(a);
        }
        private string[] StringArray(Array a)
        {
            List<string> l = new List<string>();
            foreach (object o in a) {
                l.Add(o.ToString());
            }
            return l.ToArray();
        }

        /// <summary>
        /// Each name is tied to the bit equal to its index. Example: items {A,B,C} and maskval 5
        /// (bits 0 and 2) give "A C ". A null list, which occurs for an unknown type, gives "".
        /// </summary>
        private string DecodeGenericMask(string[] items, uint maskval)
        {
            if (items == null) return "";
            string s = "";
            int pos = 0;
            foreach (string item in items)
            {
                if ((maskval & (1 << pos)) != 0) s += item + " ";
                pos++;
            }
            return s;
        }
        public string DecodeCustomFlags(uint custom_flags)
        {
            custom_flags &= 0xfffffffe; // bit 0 ist Richtung und muss immer true sein.
            return DecodeGenericMask(GetModuleFlags(), custom_flags);
        }

        /// <summary>
        /// Only the low 32 bits of flags reach the decoder because of the uint cast.
        /// </summary>
        public string DecodeFlags()
        {
            return DecodeCustomFlags((uint)flags);
        }

        /// <summary>
        /// MI100 has no case here, so its eflags always decode to an empty string.
        /// </summary>
        private string[] GetModuleEFlags()
        {
            Array a;
            switch (Type)
            {
                case ModuleCode.MR120:
                    a = Enum.GetValues(typeof(Mshev.MREFLAGS));
                    break;
                case ModuleCode.SI100:
                    a = Enum.GetValues(typeof(Mshev.SIEFLAGS));
                    break;
                case ModuleCode.ZI100:
                    a = Enum.GetValues(typeof(Mshev.ZIEFLAGS));
                    break;
                default:
                    return null;
            }
            return StringArray(a);
        }
        public string DecodeCustomEFlags(uint custom_eflags)
        {
            return DecodeGenericMask(GetModuleEFlags(), custom_eflags);
        }

        public string DecodeEFlags() 
        {
            return DecodeCustomEFlags((uint)eflags);
        }


        /// <summary>
        /// result defaults to true. pkt lets listeners read the reply payload, as the ACCESS and
        /// EVENTSFLAGS dispatchers do.
        /// </summary>
        public void Raise(MshevEvent.Update mec, bool result = true, MshevPacket pkt = null)
        {
            MshevEvent me = new MshevEvent(mec);
            me.result = result;
            me.pkt = pkt;
            if (EventLoaded != null) EventLoaded(this, me);
        }

        public void RaiseSave(MshevEvent.Update mec, bool result = true, MshevPacket pkt = null)
        {
            MshevEvent me = new MshevEvent(mec);
            me.result = result;
            me.pkt = pkt;
            if (EventSaved != null) EventSaved(this, me);
        }
        /// <summary>
        /// HandleSync is virtual, so the reply is parsed by the subclass when this object already
        /// has a known type.
        /// </summary>
        public void ReloadFlags()
        {
            MshevPacket p = new MshevPacket(address, Mshev.MC_SYNC, null, HandleSync, null);
            if (Type == ModuleCode.unknown)
            {
                // never send a second packet. It could be the status logbook request.
                p.max_retries = 0;
                p.verbose = false;
            }
            SendPacket(p);
        }
        public void ReloadEFlags()
        {
            SendPacket(new MshevPacket(address, Mshev.MC_GETEFLAGS, null, HandleEFlagsSync, null));
        }
        public virtual void ReloadConfig()
        {
            SendPacket(new MshevPacket(address, Mshev.MC_CONFIGGET, null, HandleConfig, null));
        }

        /// <summary>
        /// The write counts as successful only if the reply carries MC_CONFIGSET.
        /// </summary>
        public virtual void HandleWriteConfig(MshevPacket p)
        {
            RaiseSave(MshevEvent.Update.CONFIG, p.CheckCmd(Mshev.MC_CONFIGSET));
        }

        /// <summary>
        /// The base does nothing; typed modules override this to build and send their own config
        /// payload.
        /// </summary>
        public virtual void WriteConfig()
        {
        }
        public virtual void DrawLeds()
        {
        }
        /// <summary>
        /// Only usable while StatusLed is running, because StatusLed creates gfx and resets
        /// last_offset before calling DrawLeds. Each image takes a 119-pixel tile. Its opacity is
        /// 0.05 when timed out, 1 when active and 0.2 when inactive.
        /// </summary>
        public void AppendImage(Image img, bool active)
        {
            gfx.DrawImage(Misc.ChangeOpacity(img, (Timeout ? 0.05f : (active ? 1f : 0.2f))), last_offset, 0);
            last_offset += 119;
        }
        /// <summary>
        /// Every get builds a new 6×119-tile bitmap, so at most six AppendImage calls fit inside
        /// it.
        /// </summary>
        public virtual Bitmap StatusLed {
            get {
                b = new Bitmap(119 * 6, 119);
                gfx = Graphics.FromImage(b);
                last_offset = 0;
                DrawLeds();
                return b;
            }
        }
        /// <summary>
        /// The base reports unknown. Subclasses override this, and the value selects flag names,
        /// eflag names and the retry behavior in ReloadFlags.
        /// </summary>
        public virtual ModuleCode Type {
            get { return ModuleCode.unknown; }
        }

        public string TypeName {
            get { return Type2Name((byte)Type); }
        }

        public virtual string Ag {
            get { return "-"; }
        }
        public virtual string Vg {
            get { return "-"; }
        }
        /// <summary>
        /// The address is copied before HandleSync runs on the new object, so the subclass override
        /// parses the same packet with the correct address already set.
        /// </summary>
        private MshevModule InitializeNewType(MshevModule m, MshevPacket pkt)
        {
            m.address = pkt.From;
            m.HandleSync(pkt);
            return m;
        }
        /// <summary>
        /// This base version runs while the type is unknown. A type-specific sync builds the
        /// matching subclass object, and FLAGS is then raised on this old object. Timeout commands
        /// are only logged.
        /// </summary>
        public virtual void HandleSync(MshevPacket p)
        {
            switch (p.Cmd)
            {
                case Mshev.MC_ZISYNC:
                    ChangeType = InitializeNewType(new Zi100(), p);
                    break;
                
                case Mshev.MC_MISYNC:
                    ChangeType = InitializeNewType(new Mi100(), p);
                    break;

                case Mshev.MC_MRSYNC:
                    ChangeType = InitializeNewType(new Mr120(), p);
                    break;

                case Mshev.MC_SISYNC:
                    ChangeType = InitializeNewType(new Si100(), p);
                    break;

                case Mshev.MC_TIMEOUT:
                    Logger.Msg("module " + address + " times out (remote)", Logger.LogLevel.NOSAVE);
                    break;

                case Mshev.MC_LOCALTIMEOUT:
                    Logger.Msg("module " + address + " times out (sl)", Logger.LogLevel.NOSAVE);
                    break;

                default:
                    break;
            }
            if(p.Cmd == Mshev.MC_ZISYNC || p.Cmd == Mshev.MC_SISYNC || p.Cmd == Mshev.MC_MRSYNC || p.Cmd == Mshev.MC_MISYNC)
            {
                Raise(MshevEvent.Update.FLAGS);
            }
        }

        /// <summary>
        /// Filled from an info reply by ParseInfo.
        /// </summary>
        public class ModuleInfo
        {
            public uint serial;
            public byte type;
            public byte maj;
            public byte min;

            public ModuleInfo()
            {
            }
        }

        /// <summary>
        /// A one-byte payload is taken as the value, and a two-byte payload is read with Ba2le16.
        /// With any other length eflags stays unchanged, but EFLAGS is still raised.
        /// </summary>
        public virtual void HandleEFlagsSync(MshevPacket p)
        {
            switch (p.CmdDataLength)
            {
                case 1:
                    eflags = p.CmdData[0];
                    break;
                case 2:
                    eflags = Misc.Ba2le16(p.CmdData, 0);
                    break;
            }

            Raise(MshevEvent.Update.EFLAGS);
        }

        public virtual void HandleConfig(MshevPacket p)
        {
        }

        /// <summary>
        /// A reply with another command is dropped without an event, so fl_name_loaded stays false.
        /// </summary>
        private void DispatchName(MshevPacket p)
        {
            if(p.Cmd != Mshev.MC_GETATTR)
            {
                // ignore this. while behind the topology, all packets are handled.
                return;
            }
            name = Misc.Ba2str(p.CmdData, 0, -1);
            fl_name_loaded = true;
            Raise(MshevEvent.Update.NAME);
        }

        public void ReloadName()
        {
            SendPacket(new MshevPacket(address, Mshev.MC_GETATTR, new byte[] { Mshev.MC_A_NAME }, DispatchName, null));
        }
        /// <summary>
        /// The packet is passed in both outcomes, so listeners can inspect a failed reply too.
        /// </summary>
        private void DispatchAccess(MshevPacket p)
        {
            if (!p.CheckCmd(Mshev.MC_GETATTR))
            {
                Raise(MshevEvent.Update.ACCESS, false, p);
                return;
            }
            Raise(MshevEvent.Update.ACCESS, true, p);
        }

        /// <summary>
        /// position goes out as the second payload byte and also as the packet's last constructor
        /// argument.
        /// </summary>
        public void ReloadAccess(byte position)
        {
            SendPacket(new MshevPacket(address, Mshev.MC_GETATTR, new byte[] { Mshev.MC_A_LASTACCESS, position}, DispatchAccess, position));
        }
        /// <summary>
        /// On failure no packet is passed, unlike DispatchAccess.
        /// </summary>
        private void DispatchEventsFlags(MshevPacket p)
        {
            if (!p.CheckCmd(Mshev.MC_GETATTR))
            {
                Raise(MshevEvent.Update.EVENTSFLAGS, false);
                return;
            }
            Raise(MshevEvent.Update.EVENTSFLAGS, true, p);
        }
        public void ReloadEventsFlags()
        {
            SendPacket(new MshevPacket(address, Mshev.MC_GETATTR, new byte[] { Mshev.MC_A_EVENTSFLAGS }, DispatchEventsFlags, null));
        }
        private void DispatchEventsEFlags(MshevPacket p)
        {
            if (!p.CheckCmd(Mshev.MC_GETATTR))
            {
                Raise(MshevEvent.Update.EVENTSEFLAGS, false);
                return;
            }
            Raise(MshevEvent.Update.EVENTSEFLAGS, true, p);
        }
        public void ReloadEventsEFlags()
        {
            SendPacket(new MshevPacket(address, Mshev.MC_GETATTR, new byte[] { Mshev.MC_A_EVENTSEFLAGS }, DispatchEventsEFlags, null));
        }

        private void DispatchUptime(MshevPacket p)
        {
            if (!p.CheckCmd(Mshev.MC_GETATTR))
            {
                // ignore this. while behind the topology, all packets are handled.
                return;
            }

            uptime = Misc.Ba2le32(p.CmdData, 0);

            // Current local seconds since 1970-01-01 minus uptime/16. Example: now 1,000,000 and
            // uptime 3200 give 1,000,000 − 200 = 999,800. RunningTime uses the same DateDiff base,
            // so the two values stay comparable.
            _start_time = DateAndTime.DateDiff("s", DateAndTime.DateSerial(1970, 1, 1), DateTime.Now, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1) - (long)(uptime / 16);
            if (EventLoaded != null) EventLoaded(this, new MshevEvent(MshevEvent.Update.UPTIME));
        }

        private void HandleAuthorize(MshevPacket p)
        {
            if(!p.CheckCmd(Mshev.MC_AUTHORIZE))
            {
                Logger.Msg("not authorized!", Logger.LogLevel.NOSAVE);
            }
        }

        /// <summary>
        /// Payload of 33 bytes: customer number at 0, UTC seconds at 4, serial bytes from Sn2ba
        /// from 8 on, and the rest zero. UpdateName and Si100.WriteConfig send this just before
        /// their write packet.
        /// </summary>
        public void Authorize()
        {
            byte[] d = new byte[33];
            // Uses UtcNow, unlike the local-time DateDiff used for uptime.
            uint epoch = (uint)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0)).TotalSeconds;
            Misc.Le32toba((uint)G.XLN.customerNr, d, 0);
            Misc.Le32toba(epoch, d, 4);
            Misc.Ba2ba(Misc.Sn2ba(G.XLN.sn), d, 8);
            SendPacket(new MshevPacket(address, Mshev.MC_AUTHORIZE, d, HandleAuthorize, null));
        }


        public void ReloadUptime()
        {
            SendPacket(new MshevPacket(address, Mshev.MC_GETATTR, new byte[] { Mshev.MC_A_UPTIME }, DispatchUptime, null));
        }

        public ModuleInfo info = new ModuleInfo();
        /// <summary>
        /// Example: 0x40 gives "SI100"; 0x33 matches no member and gives "33 (" plus the localized
        /// "unknown" plus ")".
        /// </summary>
        public static string Type2Name(byte t)
        {
            foreach (object op in Enum.GetValues(typeof(ModuleCode)))
            {
                if ((byte)op == t) return op.ToString();
            }
            return t.ToString("X2") + " (" + L10n.L("unknown") + ")";
        }

        public static string DecodeType(ModuleInfo i)
        {
            return Type2Name(i.type);
        }

        public static string DecodeVersion(ModuleInfo i)
        {
            return i.maj.ToString("d") + "." + i.min.ToString("d");
        }

        public string SoftwareVersion
        {
            get { return DecodeVersion(info); }
        }
        /// <summary>
        /// maj is the high byte; version 2.5 gives 0x0205 = 517.
        /// </summary>
        public ushort SWVersion 
        {
            get { return (ushort)((info.maj << 8) | info.min); }
        }

        public string Serial
        {
            get
            {
                return Misc.Serial2text(info.serial);
            }
        }
        /// <summary>
        /// Layout: bytes 0–3 serial, byte 4 type, byte 5 major, byte 6 minor. DispatchInfo checks
        /// the length against 7 before calling this.
        /// </summary>
        protected void ParseInfo(MshevPacket p, ModuleInfo mi)
        {
            mi.serial = Misc.Ba2le32(p.CmdData, 0);
            mi.type = p.CmdData[4];
            mi.maj = p.CmdData[5];
            mi.min = p.CmdData[6];
        }
        /// <summary>
        /// Either a GETATTR or an SREPLY reply is accepted; fl_info_loaded is set before parsing.
        /// </summary>
        protected void DispatchInfo(MshevPacket p)
        {
            if (!p.CheckCmd(new byte[] { Mshev.MC_GETATTR, Mshev.MC_SREPLY })) return;
            if (!p.CheckLength(7)) return;
            fl_info_loaded = true;
            ParseInfo(p, info);
            if (EventLoaded != null) EventLoaded(this, new MshevEvent(MshevEvent.Update.INFO));
        }
        public void ReloadInfo()
        {
            SendPacket(new MshevPacket(address, Mshev.MC_GETATTR, new byte[] { Mshev.MC_A_INFO }, DispatchInfo, null));
        }

        public bool fl_type_invalid;
        public bool fl_info_loaded;

        private void DispatchUpdateName(MshevPacket p)
        {
            RaiseSave(MshevEvent.Update.CONFIG, p.CheckCmd(Mshev.MC_SETATTR));
        }

        /// <summary>
        /// The leading space reserves byte 0, which is overwritten with the attribute code. Resize
        /// to 9 then truncates or zero-pads, leaving 8 bytes for the name. The local name changes
        /// before any reply confirms the write.
        /// </summary>
        public void UpdateName(string nname)
        {
            name = nname;
            byte[] d = Misc.Str2ba(" " + nname);
            d[0] = Mshev.MC_A_NAME;
            System.Array.Resize(ref d, 9);
            Authorize();
            SendPacket(new MshevPacket(address, Mshev.MC_SETATTR, d, DispatchUpdateName, null));
        }

        public virtual void UpdateConfig()
        {
        }

        /// <summary>
        /// Seven labels, so DispatchBusStats expects a 28-byte payload.
        /// </summary>
        public virtual string[] BusAttrs 
        {
            get { return new string[] { L10n.L("received packets"),
                                        L10n.L("received other packets"),
                                        L10n.L("sent packets"),
                                        L10n.L("broken packets"),
                                        L10n.L("receive timeouts"),
                                        L10n.L("retransmits"),
                                        L10n.L("other retransmits") }; }
        }
        public virtual string[] StatAttrs 
        {
            get { return new string[0]; }
        }

        public uint[] bus_stats = new uint[11];

        /// <summary>
        /// Each 4-byte group fills slot i/4; for example, 28 bytes fill slots 0 through 6.
        /// </summary>
        private void DispatchBusStats(MshevPacket p)
        {
            if (!p.CheckLength(BusAttrs.Length * 4)) return;

            for (int i = 0; i < p.CmdDataLength; i += 4)
            {
                bus_stats[i / 4] = Misc.Ba2le32(p.CmdData, i);
            }
            Raise(MshevEvent.Update.BUSSTATS);
        }
        /// <summary>
        /// Clears the local counters on any reply, without checking the reply command.
        /// </summary>
        private void DispatchResetBusStats(MshevPacket p)
        {
            for(int i =0; i<bus_stats.Length; i++)
            {
                bus_stats[i] = 0;
            }
            Raise(MshevEvent.Update.BUSSTATS);
        }

        public void ReloadBusStats()
        {
            SendPacket(new MshevPacket(address, Mshev.MC_GETATTR, new byte[] {Mshev.MC_A_BUSSTAT }, DispatchBusStats, null));
        }
        public void ResetBusStats()
        {
            SendPacket(new MshevPacket(address, Mshev.MC_SETATTR, new byte[] { Mshev.MC_A_BUSSTAT }, DispatchResetBusStats, null));
        }

        /// <summary>
        /// Eleven slots, as many as Si100 has stat labels.
        /// </summary>
        public uint[] stats = new uint[11];
        /// <summary>
        /// The expected length comes from StatAttrs, which is empty in the base class, so a base
        /// module expects 0 bytes.
        /// </summary>
        private void DispatchStats(MshevPacket p)
        {
            if (!p.CheckLength(StatAttrs.Length * 4)) return;

            for (int i = 0; i < p.CmdDataLength; i += 4)
            {
                stats[i / 4] = Misc.Ba2le32(p.CmdData, i);
            }
            Raise(MshevEvent.Update.STATS);
        }
        private void DispatchResetStats(MshevPacket p)
        {
            for (int i = 0; i < stats.Length; i++)
            {
                stats[i] = 0;
            }
            Raise(MshevEvent.Update.STATS);
        }

        public void ReloadStats()
        {
            SendPacket(new MshevPacket(address, Mshev.MC_GETATTR, new byte[] { Mshev.MC_A_STAT }, DispatchStats, null));
        }
        public void ResetStats()
        {
            SendPacket(new MshevPacket(address, Mshev.MC_SETATTR, new byte[] { Mshev.MC_A_STAT }, DispatchResetStats, null));
        }

        Bitmap b;
        Graphics gfx;
        int last_offset;

        private bool _timeout = true;

        /// <summary>
        /// No reply callback is given, so nothing reports the outcome.
        /// </summary>
        public void Restart()
        {
            SendPacket(new MshevPacket(address, Mshev.MC_RESTART, new byte[] { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06 }, null, null));
        }
        /// <summary>
        /// Sends 1 to switch identification on and 0 to switch it off; no reply is handled.
        /// </summary>
        public void Id(bool b)
        {
            SendPacket(new MshevPacket(address, Mshev.MC_ID, new byte[] { (byte)(b?1:0) }, null, null));
        }

        public string StartTime()
        {
            return Misc.Epoch2str((uint)_start_time);
        }

        /// <summary>
        /// Gated on fl_info_loaded, not on the uptime having been loaded. Example: d = 90061 gives
        /// 1 day, 1 hour, 1 minute, 1 second, shown as "1 day 1:01:01".
        /// </summary>
        public string RunningTime()
        {
            if (!fl_info_loaded) return "";
            long d = DateAndTime.DateDiff("s", DateAndTime.DateSerial(1970, 1, 1), DateTime.Now, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1) - _start_time;
            int s = (int)(d % 60);
            int m = (int)((d / 60) % 60);
            int h = (int)((d / (60 * 60)) % 24);
            int days = (int)Math.Truncate(d / 60.0 / 60.0 / 24.0);
            return days.ToString() + " " + (days == 1 ? L10n.L("day") : L10n.L("days")) + " " + h.ToString() + ":" + (m.ToString("D2") + ":" + s.ToString("D2"));
        }
        public void Release()
        {

        }

        /// <summary>
        /// The base returns an empty dump; Si100 extends it.
        /// </summary>
        public virtual ModuleConfigDump DumpConfig()
        {
            return new ModuleConfigDump();
        }
    }

    /// <summary>
    /// Keeps key/value lines in insertion order; AddNl adds an empty pair as a separator.
    /// </summary>
    public class ModuleConfigDump
    {
        public List<ModuleConfigVar> list = new List<ModuleConfigVar>();
        public void Add(string k, string v)
        {
            list.Add(new ModuleConfigVar(k, v));
        }
        public void AddNl()
        {
            list.Add(new ModuleConfigVar("", ""));
        }
    }

    public class ModuleConfigVar
    {
        public string key="";
        public string val="";
        public ModuleConfigVar(string k, string v)
        {
            key = k;
            val = v;
        }
    }
}
