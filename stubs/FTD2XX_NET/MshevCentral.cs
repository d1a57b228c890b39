// Stand-in for an MSHEV central ZI100 at the far end of the cable, together with the bus modules
// (SI100, MR120, MI100) it manages, registered ones at bus addresses and unregistered ones that
// only answer discovery. All state is plain memory loaded from a data file (format in
// data/mshev.txt) and kept per data file while the program runs, so it outlives a cable re-open
// like the real central's memory.
// Link: in text mode the central answers 'x' with 'm' and enters packet mode. A frame is
// [dst, src, cfg, cmd, crc, crc, data...]; cfg = data length, bit 7 = retransmit. The CRC is
// CRC-16/X-25 (reflected poly 0x8408, init 0xFFFF, xorout 0xFFFF) over the frame with bytes 4-5
// zeroed and cfg bit 7 cleared, sent high byte first (byte 4 = crc >> 8, byte 5 = crc & 0xFF).
// Without a valid frame for 5 s, after logout (0x82) or a central restart it drops back to text
// mode. Modules that do not exist do not answer; the central answers 0x91 when a search or a
// registration finds no module and 0x90 for requests it cannot serve.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace FTD2XX_NET
{
    public class MshevCentral : FarEnd
    {
        const byte Central = 0xFF, Broadcast = 0xF0, Fail = 0x90, NoReply = 0x91;
        const int IdleMs = 5000, GapMs = 100, RecordSize = 39, Slots = 10;
        static readonly byte[] Empty = new byte[0];

        class Module
        {
            public int Addr;                // 255 central, 0..127 registered, -1 unregistered
            public byte Type;               // 0x80 ZI100, 0x40 SI100, 0x20 MR120, 0x10 MI100
            public uint Serial;
            public byte Major, Minor;
            public byte[] Name = new byte[8];
            public ushort Flags, EFlags;
            public DateTime Start = DateTime.Now;
            public bool Identify;
            public uint[] Stats, BusStats;
            public readonly Dictionary<int, byte[]> Config = new Dictionary<int, byte[]>();
            public readonly uint[] HistCount = new uint[2];
            public readonly uint[,] HistTime = new uint[2, Slots];     // 1/16 s since start
            public readonly ushort[,] HistFlags = new ushort[2, Slots];
            public readonly byte[][] Access = new byte[8][];
        }

        class Bus
        {
            public readonly List<Module> Modules = new List<Module>();
            public readonly bool[] Nodes = new bool[128];
        }

        static readonly Dictionary<string, Bus> buses = new Dictionary<string, Bus>();

        readonly Bus bus;
        readonly List<byte> rx = new List<byte>();
        bool packetMode;
        DateTime lastByte, lastFrame;

        public MshevCentral(string dataFile)
        {
            string key = Path.GetFullPath(dataFile);
            lock (buses)
            {
                if (!buses.TryGetValue(key, out bus))
                    buses[key] = bus = Load(dataFile);
            }
        }

        public override void Receive(byte[] data)
        {
            lock (bus)
            {
                var now = DateTime.Now;
                if (packetMode && (now - lastFrame).TotalMilliseconds > IdleMs)
                    packetMode = false;
                if (rx.Count > 0 && (now - lastByte).TotalMilliseconds > GapMs)
                    rx.Clear();
                lastByte = now;
                foreach (byte b in data)
                {
                    if (!packetMode)
                    {
                        if (b == (byte)'x')
                        {
                            packetMode = true;
                            lastFrame = now;
                            rx.Clear();
                            Send(new[] { (byte)'m' });
                        }
                        continue;
                    }
                    rx.Add(b);
                    if (rx.Count >= 6 && rx.Count == 6 + (rx[2] & 0x7F))
                    {
                        var frame = rx.ToArray();
                        rx.Clear();
                        Frame(frame);
                    }
                }
            }
        }

        void Frame(byte[] f)
        {
            var zi = Find(Central);
            int got = (f[4] << 8) | f[5];
            bool retransmit = (f[2] & 0x80) != 0;
            f[2] &= 0x7F;
            f[4] = f[5] = 0;
            if (Crc(f) != got)
            {
                zi.BusStats[2]++;
                return;
            }
            lastFrame = DateTime.Now;
            zi.BusStats[0]++;
            if (retransmit) zi.BusStats[4]++;
            var d = new byte[f.Length - 6];
            Array.Copy(f, 6, d, 0, d.Length);
            if (f[0] == Broadcast)
            {
                BroadcastRequest(zi, f[1], f[3], d);
                return;
            }
            var m = Find(f[0]);
            if (m == null) return;
            if (m != zi) m.BusStats[0]++;
            Request(m, f[1], f[3], d);
        }

        void Request(Module m, byte src, byte cmd, byte[] d)
        {
            bool central = m.Addr == Central;
            switch (cmd)
            {
                case 0x01:
                    Sync(m, src);
                    break;
                case 0x20:
                    Reply(m, src, 0x20, Le16(m.EFlags));
                    break;
                case 0x60:
                    Reply(m, src, 0x60, GetConfig(m, d.Length > 0 ? d[0] : 0));
                    break;
                case 0x61:
                    Reply(m, src, 0x61, SetConfig(m, d) ? Empty : null);
                    break;
                case 0x65:
                    m.Identify = d.Length > 0 && d[0] != 0;
                    Reply(m, src, 0x65, Empty);
                    break;
                case 0x66:
                    // A restarting module does not answer; a restarting central leaves packet mode.
                    if (d.Length != 6 || d[0] != 1 || d[5] != 6)
                    {
                        Reply(m, src, Fail, Empty);
                        break;
                    }
                    m.Start = DateTime.Now;
                    m.Identify = false;
                    if (central) packetMode = false;
                    break;
                case 0x70:
                    Reply(m, src, 0x70, Authorize(m, d) ? Empty : null);
                    break;
                case 0xE0:
                    Reply(m, src, 0xE0, GetAttr(m, d));
                    break;
                case 0xE1:
                    Reply(m, src, 0xE1, SetAttr(m, d) ? Empty : null);
                    break;
                case 0x42 when central:
                    Register(m, src, d);
                    break;
                case 0x43 when central:
                    Unregister(m, src, d);
                    break;
                case 0x81 when central:
                    // Monitor all sets ZIE_MONITOR (bit 1), diff also ZIE_MONITOR_DIFF (bit 2), none clears.
                    m.EFlags &= unchecked((ushort)~6);
                    if (d.Length > 0) m.EFlags |= (ushort)(d[0] == 0x64 ? 6 : 2);
                    Reply(m, src, 0x81, Empty);
                    break;
                case 0x82 when central:
                    m.EFlags &= unchecked((ushort)~6);
                    Reply(m, src, 0x82, Empty);
                    packetMode = false;
                    break;
                default:
                    Reply(m, src, 0, null);
                    break;
            }
        }

        void Sync(Module m, byte src)
        {
            var cfg = Cfg(m, 0);
            switch (m.Type)
            {
                case 0x80: Reply(m, src, 0x02, new byte[] { 0, (byte)m.Flags, (byte)(m.Flags >> 8) }); break;
                case 0x40: Reply(m, src, 0x03, new byte[] { cfg[0], (byte)m.Flags, (byte)(m.Flags >> 8) }); break;
                case 0x20: Reply(m, src, 0x04, new byte[] { (byte)m.Flags, (byte)(m.Flags >> 8), cfg[10] }); break;
                default: Reply(m, src, 0x05, new byte[] { (byte)m.Flags }); break;
            }
        }

        static int CfgLength(byte type) => type == 0x80 ? 11 : type == 0x40 ? 2 : type == 0x20 ? 13 : 45;

        // Config block sel of a module (MI100: relay 0-3, others: 0), or null if it has none.
        static byte[] Cfg(Module m, int sel)
        {
            if (sel < 0 || sel > (m.Type == 0x10 ? 3 : 0)) return null;
            if (!m.Config.TryGetValue(sel, out var cfg))
                m.Config[sel] = cfg = new byte[CfgLength(m.Type)];
            return cfg;
        }

        byte[] GetConfig(Module m, int sel)
        {
            if (m.Type == 0x80 && sel == 1)
            {
                var map = new byte[16];
                for (int i = 0; i < 128; i++)
                    if (bus.Nodes[i]) map[i >> 3] |= (byte)(1 << (i & 7));
                return map;
            }
            var cfg = Cfg(m, 0);
            if (m.Type == 0x20 && sel == 0x0A) return new[] { cfg[6], cfg[7], cfg[8], cfg[9] };
            if (m.Type == 0x20 && sel == 0x0B) return new[] { cfg[10] };
            cfg = Cfg(m, sel);
            return cfg == null ? null : (byte[])cfg.Clone();
        }

        bool SetConfig(Module m, byte[] d)
        {
            if (d.Length < 1) return false;
            if (m.Type == 0x80 && d[0] == 1 && d.Length == 17)
            {
                for (int i = 0; i < 128; i++)
                    bus.Nodes[i] = (d[1 + (i >> 3)] & (1 << (i & 7))) != 0;
                return true;
            }
            var cfg = Cfg(m, d[0]);
            if (cfg == null || d.Length != 1 + cfg.Length) return false;
            Array.Copy(d, 1, cfg, 0, cfg.Length);
            return true;
        }

        byte[] GetAttr(Module m, byte[] d)
        {
            if (d.Length == 0) return null;
            switch (d[0])
            {
                case 0x00: return Info(m);
                case 0x01: return (byte[])m.Name.Clone();
                case 0x02: return Le32((uint)((DateTime.Now - m.Start).TotalSeconds * 16));
                case 0xA0: return Counters(m.Stats);
                case 0xB0: return Counters(m.BusStats);
                case 0xC0:
                case 0xC1:
                    int h = d[0] - 0xC0, w = m.Type == 0x10 ? 1 : 2;
                    var r = new byte[4 + Slots * (4 + w)];
                    Array.Copy(Le32(m.HistCount[h]), r, 4);
                    for (int i = 0; i < Slots; i++)
                    {
                        Array.Copy(Le32(m.HistTime[h, i]), 0, r, 4 + i * (4 + w), 4);
                        Array.Copy(Le16(m.HistFlags[h, i]), 0, r, 8 + i * (4 + w), w);
                    }
                    return r;
            }
            int n = d[0] == 0xD0 && d.Length > 1 ? d[1] : d[0] - 0xD0;
            if (d[0] < 0xD0 || d[0] > 0xD7 || n > 7) return null;
            return m.Access[n] == null ? new byte[RecordSize] : (byte[])m.Access[n].Clone();
        }

        static bool SetAttr(Module m, byte[] d)
        {
            if (d.Length == 0) return false;
            switch (d[0])
            {
                case 0x01:
                    if (d.Length < 2) return false;
                    m.Name = new byte[8];
                    Array.Copy(d, 1, m.Name, 0, Math.Min(8, d.Length - 1));
                    return true;
                case 0xA0:
                    Array.Clear(m.Stats, 0, m.Stats.Length);
                    return true;
                case 0xB0:
                    Array.Clear(m.BusStats, 0, m.BusStats.Length);
                    return true;
            }
            return false;
        }

        // [customer LE32, epoch LE32, licence key 25 bytes] becomes an access record
        // [first LE32, last LE32, user LE32, count LE16, key 25 bytes]: same user and key update
        // their record, otherwise an empty or the least recently used slot is taken.
        static bool Authorize(Module m, byte[] d)
        {
            if (d.Length != 33) return false;
            int slot = -1;
            for (int i = 0; i < 8 && slot < 0; i++)
            {
                var a = m.Access[i];
                if (a != null && Same(a, 8, d, 0, 4) && Same(a, 14, d, 8, 25)) slot = i;
            }
            if (slot < 0)
            {
                slot = 0;
                for (int i = 0; i < 8; i++)
                {
                    if (m.Access[i] == null) { slot = i; break; }
                    if (Le32At(m.Access[i], 4) < Le32At(m.Access[slot], 4)) slot = i;
                }
                var rec = new byte[RecordSize];
                Array.Copy(d, 4, rec, 0, 4);
                Array.Copy(d, 0, rec, 8, 4);
                Array.Copy(d, 8, rec, 14, 25);
                m.Access[slot] = rec;
            }
            var r = m.Access[slot];
            Array.Copy(d, 4, r, 4, 4);
            int count = r[12] | (r[13] << 8);
            if (count < 0xFFFF) count++;
            r[12] = (byte)count;
            r[13] = (byte)(count >> 8);
            return true;
        }

        void Register(Module zi, byte src, byte[] d)
        {
            if (d.Length != 5)
            {
                Reply(zi, src, Fail, Empty);
                return;
            }
            var m = BySerial(Le32At(d, 0));
            int addr = d[4];
            if (addr == 0xFF)
                for (addr = 0; addr < 128 && (bus.Nodes[addr] || Find(addr) != null); addr++) { }
            if (m == null)
                Reply(zi, src, NoReply, Empty);
            else if (addr > 127 || (Find(addr) != null && Find(addr) != m))
                Reply(zi, src, Fail, Empty);
            else
            {
                if (m.Addr >= 0) bus.Nodes[m.Addr] = false;
                m.Addr = addr;
                bus.Nodes[addr] = true;
                Reply(zi, src, 0x42, new[] { (byte)addr });
            }
        }

        void Unregister(Module zi, byte src, byte[] d)
        {
            var m = d.Length == 1 && d[0] < 128 ? Find(d[0]) : null;
            if (m == null && (d.Length != 1 || d[0] > 127 || !bus.Nodes[d[0]]))
            {
                Reply(zi, src, Fail, Empty);
                return;
            }
            if (m != null) m.Addr = -1;
            bus.Nodes[d[0]] = false;
            Reply(zi, src, 0x43, new[] { d[0] });
        }

        // Searches on the bus, answered by the central: discover (any, by type or by serial),
        // serial range scan, identify by serial.
        void BroadcastRequest(Module zi, byte src, byte cmd, byte[] d)
        {
            Module found = null;
            if (cmd == 0x40)
            {
                if (d.Length == 4)
                    found = BySerial(Le32At(d, 0));
                else
                    foreach (var m in bus.Modules)
                        if (found == null && m.Addr < 0 && (d.Length == 0 || m.Type == d[0])) found = m;
                Reply(zi, src, found == null ? NoReply : (byte)0x41, found == null ? Empty : Info(found));
            }
            else if (cmd == 0x44 && d.Length == 8)
            {
                uint lo = Le32At(d, 0), hi = Le32At(d, 4);
                foreach (var m in bus.Modules)
                    if (m.Addr < 0 && m.Serial >= lo && m.Serial <= hi) found = m;
                Reply(zi, src, found == null ? NoReply : (byte)0x44, Empty);
            }
            else if (cmd == 0x65 && d.Length == 5 && (found = BySerial(Le32At(d, 0))) != null)
            {
                found.Identify = d[4] != 0;
                Reply(zi, src, 0x65, Empty);
            }
        }

        Module Find(int addr)
        {
            foreach (var m in bus.Modules)
                if (m.Addr == addr) return m;
            return null;
        }

        Module BySerial(uint serial)
        {
            foreach (var m in bus.Modules)
                if (m.Serial == serial && m.Addr != Central) return m;
            return null;
        }

        static byte[] Info(Module m) =>
            new[] { (byte)m.Serial, (byte)(m.Serial >> 8), (byte)(m.Serial >> 16), (byte)(m.Serial >> 24), m.Type, m.Major, m.Minor };

        // A null data block means the request cannot be served: answered with 0x90.
        void Reply(Module m, byte to, byte cmd, byte[] data)
        {
            if (data == null)
            {
                cmd = Fail;
                data = Empty;
            }
            var f = new byte[6 + data.Length];
            f[0] = to;
            f[1] = (byte)m.Addr;
            f[2] = (byte)data.Length;
            f[3] = cmd;
            Array.Copy(data, 0, f, 6, data.Length);
            int crc = Crc(f);
            f[4] = (byte)(crc >> 8);
            f[5] = (byte)crc;
            m.BusStats[m.Addr == Central ? 1 : 2]++;
            Send(f);
        }

        // CRC-16/X-25: reflected poly 0x8408, init 0xFFFF, final inversion.
        static int Crc(byte[] f)
        {
            int crc = 0xFFFF;
            foreach (byte b in f)
            {
                crc ^= b;
                for (int i = 0; i < 8; i++)
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0x8408 : crc >> 1;
            }
            return ~crc & 0xFFFF;
        }

        static byte[] Le16(ushort v) => new[] { (byte)v, (byte)(v >> 8) };

        static byte[] Le32(uint v) => new[] { (byte)v, (byte)(v >> 8), (byte)(v >> 16), (byte)(v >> 24) };

        static uint Le32At(byte[] b, int i) => (uint)(b[i] | (b[i + 1] << 8) | (b[i + 2] << 16) | (b[i + 3] << 24));

        static bool Same(byte[] a, int ai, byte[] b, int bi, int n)
        {
            for (int i = 0; i < n; i++)
                if (a[ai + i] != b[bi + i]) return false;
            return true;
        }

        static byte[] Counters(uint[] c)
        {
            var r = new byte[c.Length * 4];
            for (int i = 0; i < c.Length; i++)
                Array.Copy(Le32(c[i]), 0, r, i * 4, 4);
            return r;
        }

        static Bus Load(string file)
        {
            var bus = new Bus();
            Module m = null;
            bool nodes = false;
            foreach (var raw in File.ReadAllLines(file))
            {
                string line = raw.Split('#')[0].Trim();
                if (line.Length == 0) continue;
                var t = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                switch (t[0])
                {
                    case "module":
                        var v = t[4].Split('.');
                        m = new Module
                        {
                            Addr = t[1] == "-" ? -1 : int.Parse(t[1]),
                            Type = t[2] == "ZI100" ? (byte)0x80 : t[2] == "SI100" ? (byte)0x40 : t[2] == "MR120" ? (byte)0x20 : (byte)0x10,
                            Serial = uint.Parse(t[3], NumberStyles.HexNumber),
                            Major = byte.Parse(v[0]),
                            Minor = byte.Parse(v[1])
                        };
                        m.Stats = new uint[m.Type == 0x10 ? 4 : 11];
                        m.BusStats = new uint[m.Type == 0x80 ? 5 : 7];
                        bus.Modules.Add(m);
                        break;
                    case "nodes":
                        nodes = true;
                        for (int i = 1; i < t.Length; i++)
                            bus.Nodes[int.Parse(t[i])] = true;
                        break;
                    case "name":
                        var name = Encoding.Default.GetBytes(line.Substring(4).Trim());
                        m.Name = new byte[8];
                        Array.Copy(name, m.Name, Math.Min(8, name.Length));
                        break;
                    case "flags":
                    case "eflags":
                        var fl = ushort.Parse(t[1], NumberStyles.HexNumber);
                        if (t[0] == "flags") m.Flags = fl; else m.EFlags = fl;
                        break;
                    case "uptime":
                        m.Start = DateTime.Now.AddSeconds(-double.Parse(t[1], CultureInfo.InvariantCulture));
                        break;
                    case "config":
                        var cfg = Cfg(m, int.Parse(t[1], NumberStyles.HexNumber));
                        for (int i = 2; i < t.Length && i - 2 < cfg.Length; i++)
                            cfg[i - 2] = byte.Parse(t[i], NumberStyles.HexNumber);
                        break;
                    case "stats":
                    case "busstats":
                        var c = t[0] == "stats" ? m.Stats : m.BusStats;
                        for (int i = 1; i < t.Length && i - 1 < c.Length; i++)
                            c[i - 1] = uint.Parse(t[i]);
                        break;
                    case "history":
                        int h = t[1] == "eflags" ? 1 : 0;
                        m.HistCount[h] = uint.Parse(t[2]);
                        for (int i = 3; i < t.Length && i - 3 < Slots; i++)
                        {
                            var p = t[i].Split(':');
                            m.HistTime[h, i - 3] = uint.Parse(p[0]) * 16;
                            m.HistFlags[h, i - 3] = ushort.Parse(p[1], NumberStyles.HexNumber);
                        }
                        break;
                    case "access":
                        var rec = new byte[RecordSize];
                        Array.Copy(Le32(uint.Parse(t[1])), 0, rec, 0, 4);
                        Array.Copy(Le32(uint.Parse(t[2])), 0, rec, 4, 4);
                        Array.Copy(Le32(uint.Parse(t[3])), 0, rec, 8, 4);
                        Array.Copy(Le16(ushort.Parse(t[4])), 0, rec, 12, 2);
                        var key = Encoding.ASCII.GetBytes(t[5].Replace("-", ""));
                        Array.Copy(key, 0, rec, 14, Math.Min(25, key.Length));
                        m.Access[Array.IndexOf(m.Access, null)] = rec;
                        break;
                }
            }
            if (!bus.Modules.Exists(x => x.Addr == Central))
                throw new InvalidDataException(file + ": no module 255 (the central)");
            if (!nodes)
                foreach (var x in bus.Modules)
                    if (x.Addr >= 0 && x.Addr < 128) bus.Nodes[x.Addr] = true;
            return bus;
        }
    }
}
