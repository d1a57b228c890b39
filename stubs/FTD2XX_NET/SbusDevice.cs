// Stand-in for an SBus device at the far end of the USB cable: one device, or a bus master with
// nodes behind it. Its tables, node map and bus addresses are loaded from a small text data file
// (format below) and kept in memory for as long as the program runs, so a write is seen by the
// next read, also after the cable is closed and opened again.
//
// Data file ('#' starts a comment; numbers are decimal or 0x hex, or a name given by 'name'):
//   crc16                                   optional: speaks CRC16 only and answers the 'x' probe
//                                           with "B"; otherwise LRC8 until a HELLO tag 0xC002
//   name <NAME> <number>                    names usable for table ids and keys further down
//   node <where> major <n> minor <n> serial <n> [protocol <n>] [version <n>] [timestamp <n>]
//        [hello <word> ...]                 where: local (the device at the cable, address 0xFF),
//                                           a bus address 1..128, or free (no address yet);
//                                           hello words follow the timestamp in HELLO replies
//                                           (0x1001 index values, 0x10E0 network master,
//                                           0x10C0 <value>, 0xC002 switch to CRC16)
//   table <id> <kind>                       kind: bool (8 per byte), 8, 16, 32 (bits per value)
//                                           or bytes (single values, read in parts)
//   <key> <value> [<default>] [<min>..<max>]        a row of a bool/8/16/32 table
//   <key> <size> <value> [<default>]                a row of a bytes table; value is "text",
//                                                   0x<hex bytes> or 0, padded to size bytes
// A table with a default on any row also answers as <id>|0x8000, one with a range as <id>|0x4000.
// 'hello' ends its node line; exactly one node is local. Each node's table 0x0009 (RT32, made if
// the file has none) ends with a row SERIAL (0x0091) holding the serial of its node line.
//
// On the wire: address 0xFF (also the handshake's broadcast) is the local device, 1..128 the node
// with that bus address; requests to address 0 pick a module by serial number (DISCOVER, SCAN,
// SETADDR, 29). An address without a node does not answer. Entries are addressed by key, or by
// slot index when the node's HELLO has 0x1001.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace FTD2XX_NET
{
    public class SbusDevice : FarEnd
    {
        // Command numbers, the same as Sl.SLCMD and Sl.CMD in the program.
        const byte PING = 0, HELLO = 8, IDENTIFY = 29, GETDATADESC = 32, GETDATA = 33, GETDATACNT = 34,
            STOREDEFAULTS = 45, SETDATA = 47, AUTHORIZE = 48, DISCOVER = 64, SCAN = 65, SETADDR = 66,
            MLINK_HANDSHAKE = 0x60;
        // HELLO sub-commands (first data byte).
        const byte NODEMAP = 0x12, REGISTER = 0x13, UNREGISTER = 0x14;
        const ushort DEFAULTS = 0x8000, RANGES = 0x4000, ALL = 0xFFFF;
        const ushort TAG_INDEX = 0x1001, TAG_MASTER = 0x10E0, TAG_WITH_VALUE = 0x10C0, TAG_CRC16 = 0xC002;
        const ushort RT32 = 0x0009, SERIAL = 0x0091;    // the table and key of a node's serial number
        const byte LOCAL = 0xFF, FREE = 0xFF;
        const int PART = 32;        // bytes per GETDATA reply of a single value
        const int GAP_MS = 60;      // a pause this long drops a partial frame

        class Row
        {
            public ushort Key;
            public uint Value, Default, Min, Max;
            public byte[] Bytes, DefaultBytes;
        }

        class Table
        {
            public ushort Id;
            public int Width;       // bytes per value; 0 = bool, -1 = single values (bytes)
            public bool HasDefaults, HasRanges;
            public readonly List<Row> Rows = new List<Row>();
        }

        class Node
        {
            public bool Local;
            public byte Addr = FREE;
            public ushort Major, Minor, Protocol = 1, Version;
            public uint Serial, Timestamp;
            public readonly List<ushort> Hello = new List<ushort>();
            public readonly List<Table> Tables = new List<Table>();

            public bool HasTag(ushort tag)
            {
                for (int i = 0; i < Hello.Count; i++)
                {
                    if (Hello[i] == tag) return true;
                    if (Hello[i] == TAG_WITH_VALUE) i++;
                }
                return false;
            }
        }

        class Bus
        {
            public bool Crc16Only;
            public readonly List<Node> Nodes = new List<Node>();
            public readonly bool[] Map = new bool[128];     // registered addresses 1..128
        }

        static readonly Dictionary<string, Bus> memory = new Dictionary<string, Bus>();

        readonly Bus bus;
        readonly List<byte> rx = new List<byte>();
        DateTime lastRx = DateTime.MinValue;
        bool crc16;

        public SbusDevice(string dataFile)
        {
            string path = Path.GetFullPath(dataFile);
            lock (memory)
            {
                if (!memory.TryGetValue(path, out bus))
                    memory[path] = bus = Load(path);
            }
            crc16 = bus.Crc16Only;
        }

        public override void Receive(byte[] data)
        {
            lock (bus)
            {
                DateTime now = DateTime.Now;
                if ((now - lastRx).TotalMilliseconds > GAP_MS)
                    rx.Clear();
                lastRx = now;
                // The text probes of the detector: 'x', and empty lines after it.
                if (rx.Count == 0 && data.All(b => b == 'x' || b == '\r' || b == '\n'))
                {
                    if (data.Length == 1 && data[0] == 'x' && bus.Crc16Only)
                        Send(Encoding.ASCII.GetBytes("B"));
                    return;
                }
                rx.AddRange(data);
                while (rx.Count > 0)
                {
                    // A frame in the other checksum switches over (a new handshake after CRC16).
                    bool ok = IsFrame(crc16, out int size);
                    if (!ok && !bus.Crc16Only && IsFrame(!crc16, out size))
                    {
                        crc16 = !crc16;
                        ok = true;
                    }
                    if (ok)
                    {
                        byte[] frame = rx.GetRange(0, size).ToArray();
                        rx.RemoveRange(0, size);
                        Request(frame[1], frame[2], frame.Skip(3).Take(frame[0] - 2).ToArray());
                    }
                    else
                    {
                        // Neither checksum fits although both frame lengths have arrived.
                        if (rx.Count >= rx[0] + 3)
                            rx.Clear();
                        return;
                    }
                }
            }
        }

        public override void Dispose()
        {
            lock (bus) rx.Clear();
        }

        bool IsFrame(bool c16, out int size)
        {
            size = rx[0] + (c16 ? 3 : 2);
            if (rx[0] < 2 || rx.Count < size)
                return false;
            byte[] f = rx.GetRange(0, size).ToArray();
            if (c16)
                return Crc16(f, size - 2) == (f[size - 2] << 8 | f[size - 1]);
            return Lrc(f, size) == 0;
        }

        static byte Lrc(byte[] a, int len)
        {
            int sum = 0;
            for (int i = 0; i < len; i++) sum += a[i];
            return (byte)-sum;
        }

        static int Crc16(byte[] a, int len)
        {
            int crc = 0xFFFF;
            for (int i = 0; i < len; i++)
            {
                crc ^= a[i];
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 1) != 0 ? crc >> 1 ^ 0x8408 : crc >> 1;
            }
            return crc ^ 0xFFFF;
        }

        /// <summary>Frames a reply [len][addr][cmd][data][checksum]; CRC16 goes high byte first.</summary>
        void Reply(byte addr, byte cmd, byte[] data)
        {
            byte[] f = new byte[3 + data.Length + (crc16 ? 2 : 1)];
            f[0] = (byte)(2 + data.Length);
            f[1] = addr;
            f[2] = cmd;
            data.CopyTo(f, 3);
            if (crc16)
            {
                int crc = Crc16(f, f.Length - 2);
                f[f.Length - 2] = (byte)(crc >> 8);
                f[f.Length - 1] = (byte)crc;
            }
            else
                f[f.Length - 1] = Lrc(f, f.Length - 1);
            Send(f);
        }

        void Request(byte addr, byte cmd, byte[] d)
        {
            if (cmd == MLINK_HANDSHAKE)
            {
                SayHello(bus.Nodes[0], addr, cmd);
                return;
            }
            if (addr == 0)
            {
                BusRequest(cmd, d);
                return;
            }
            Node n = bus.Nodes.FirstOrDefault(x => addr == LOCAL ? x.Local : x.Addr == addr);
            if (n == null)
                return;     // nobody at this address, the program times out
            switch (cmd)
            {
            case PING:
            case AUTHORIZE:
                Reply(addr, cmd, cmd == PING ? d : new byte[0]);
                break;
            case HELLO:
                if (d.Length == 0)
                    SayHello(n, addr, cmd);
                else
                    HelloCommand(n, addr, d);
                break;
            case DISCOVER:
                Reply(addr, cmd, Discovered(n));
                break;
            case GETDATADESC:
                Reply(addr, cmd, Descriptors(n, d));
                break;
            case GETDATA:
                GetData(n, addr, d);
                break;
            case SETDATA:
                if (d.Length >= 4 && SetData(n, d))
                    Reply(addr, cmd, d.Take(4).ToArray());
                break;
            case STOREDEFAULTS:
                foreach (Table t in n.Tables.Where(t => t.HasDefaults))
                    foreach (Row r in t.Rows)
                    {
                        r.Default = r.Value;
                        r.DefaultBytes = r.Bytes?.ToArray();
                    }
                Reply(addr, cmd, new byte[0]);
                break;
            }
        }

        /// <summary>Requests to address 0: modules are picked by serial number.</summary>
        void BusRequest(byte cmd, byte[] d)
        {
            Node n = d.Length >= 4 ? bus.Nodes.FirstOrDefault(x => x.Serial == BitConverter.ToUInt32(d, 0)) : null;
            switch (cmd)
            {
            case DISCOVER:
                // Without a serial the one module that has no address yet answers.
                if (d.Length < 4)
                    n = bus.Nodes.FirstOrDefault(x => x.Addr == FREE && !x.HasTag(TAG_MASTER));
                if (n != null)
                    Reply(0, cmd, Discovered(n));
                break;
            case SCAN:
                if (d.Length < 9)
                    return;
                uint lo = BitConverter.ToUInt32(d, 0), hi = BitConverter.ToUInt32(d, 4);
                bool found = bus.Nodes.Any(x => !x.HasTag(TAG_MASTER) && x.Serial >= lo && x.Serial <= hi
                    && (d[8] == 'u' ? x.Addr == FREE : d[8] == 'r' ? x.Addr != FREE : true));
                Reply(0, cmd, new byte[] { (byte)(found ? 1 : 0) });
                break;
            case SETADDR:
                if (n == null || d.Length < 5)
                    return;
                n.Addr = d[4] >= 1 && d[4] <= 128 ? d[4] : FREE;
                Reply(0, cmd, d);
                break;
            case IDENTIFY:
                if (n != null)
                    Reply(0, cmd, new byte[0]);
                break;
            }
        }

        void SayHello(Node n, byte addr, byte cmd)
        {
            var o = new List<byte>();
            o.AddRange(BitConverter.GetBytes(n.Major));
            o.AddRange(BitConverter.GetBytes(n.Minor));
            o.AddRange(BitConverter.GetBytes(n.Protocol));
            o.AddRange(BitConverter.GetBytes(n.Version));
            o.AddRange(BitConverter.GetBytes(n.Timestamp));
            foreach (ushort w in n.Hello)
                o.AddRange(BitConverter.GetBytes(w));
            Reply(addr, cmd, o.ToArray());
            // The program switches to CRC16 once it has read this tag.
            if (n.HasTag(TAG_CRC16))
                crc16 = true;
        }

        /// <summary>Node map (0x12), register (0x13), unregister (0x14), restart (0x66).</summary>
        void HelloCommand(Node n, byte addr, byte[] d)
        {
            if (d[0] == NODEMAP)
            {
                for (int i = 0; i < 128 && d.Length > 1; i++)
                    bus.Map[i] = 1 + (i >> 3) < d.Length && (d[1 + (i >> 3)] & 1 << (i & 7)) != 0;
                var map = new byte[17];
                map[0] = NODEMAP;
                for (int i = 0; i < 128; i++)
                    if (bus.Map[i]) map[1 + (i >> 3)] |= (byte)(1 << (i & 7));
                Reply(addr, HELLO, map);
                return;
            }
            if ((d[0] == REGISTER || d[0] == UNREGISTER) && d.Length >= 2 && d[1] >= 1 && d[1] <= 128)
                bus.Map[d[1] - 1] = d[0] == REGISTER;
            Reply(addr, HELLO, d);
        }

        static byte[] Discovered(Node n)
        {
            return BitConverter.GetBytes(n.Serial).Concat(BitConverter.GetBytes(n.Major))
                .Concat(BitConverter.GetBytes(n.Minor)).Concat(new[] { n.Addr }).ToArray();
        }

        /// <summary>Without data: all table ids, then the default and min/max variants; with a table
        /// id: the key of every slot.</summary>
        static byte[] Descriptors(Node n, byte[] d)
        {
            var ids = new List<ushort>();
            if (d.Length < 2)
            {
                ids.AddRange(n.Tables.Select(t => t.Id));
                ids.AddRange(n.Tables.Where(t => t.HasDefaults).Select(t => (ushort)(t.Id | DEFAULTS)));
                ids.AddRange(n.Tables.Where(t => t.HasRanges).Select(t => (ushort)(t.Id | RANGES)));
            }
            else
            {
                Table t = n.Tables.FirstOrDefault(x => x.Id == BitConverter.ToUInt16(d, 0));
                if (t != null)
                    ids.AddRange(t.Rows.Select(r => r.Key));
            }
            return ids.SelectMany(BitConverter.GetBytes).ToArray();
        }

        static Row FindRow(Node n, Table t, ushort k)
        {
            if (n.HasTag(TAG_INDEX))
                return k < t.Rows.Count ? t.Rows[k] : null;
            return t.Rows.FirstOrDefault(r => r.Key == k);
        }

        void GetData(Node n, byte addr, byte[] d)
        {
            if (d.Length < 4)
                return;
            ushort id = BitConverter.ToUInt16(d, 0), k = BitConverter.ToUInt16(d, 2);
            bool def = (id & DEFAULTS) != 0, range = (id & RANGES) != 0;
            Table t = n.Tables.FirstOrDefault(x => x.Id == (id & 0x3FFF));
            var o = new List<byte>();
            if (t != null && t.Width < 0)
            {
                // One byte array or string, in parts; GETDATACNT tells that more follows.
                Row r = FindRow(n, t, k);
                if (r == null)
                    return;
                byte[] v = def ? r.DefaultBytes ?? r.Bytes : r.Bytes;
                int at = d.Length >= 6 ? Math.Min(BitConverter.ToUInt16(d, 4), v.Length) : 0;
                int len = Math.Min(PART, v.Length - at);
                Reply(addr, at + len < v.Length ? GETDATACNT : GETDATA, v.Skip(at).Take(len).ToArray());
                return;
            }
            if (t != null && t.Width == 0 && k == ALL)
            {
                // Booleans, eight per byte, lowest bit first.
                o.AddRange(new byte[(t.Rows.Count + 7) / 8]);
                for (int i = 0; i < t.Rows.Count; i++)
                    if ((def ? t.Rows[i].Default : t.Rows[i].Value) != 0)
                        o[i >> 3] |= (byte)(1 << (i & 7));
            }
            else if (t != null)
            {
                // Every value (or one) in the table's width, little-endian; ranges as min, max.
                foreach (Row r in k == ALL ? t.Rows : t.Rows.Where(r => r == FindRow(n, t, k)))
                    foreach (uint v in range ? new[] { r.Min, r.Max } : new[] { def ? r.Default : r.Value })
                        for (int i = 0; i < Math.Max(t.Width, 1); i++)
                            o.Add((byte)(v >> 8 * i));
            }
            Reply(addr, GETDATA, o.ToArray());
        }

        static bool SetData(Node n, byte[] d)
        {
            ushort id = BitConverter.ToUInt16(d, 0);
            Table t = n.Tables.FirstOrDefault(x => x.Id == (id & 0x3FFF));
            Row r = t == null ? null : FindRow(n, t, BitConverter.ToUInt16(d, 2));
            if (r == null)
                return false;
            byte[] v = d.Skip(4).ToArray();
            bool def = (id & DEFAULTS) != 0;
            if (t.Width < 0)
            {
                if (def) r.DefaultBytes = v;
                else r.Bytes = v;
                return true;
            }
            uint x = 0;
            for (int i = 0; i < v.Length && i < 4; i++)
                x |= (uint)v[i] << 8 * i;
            if (t.Width == 0)
                x = x != 0 ? 1u : 0u;
            else if (t.Width < 4)
                x &= (1u << 8 * t.Width) - 1;
            if (def) r.Default = x;
            else r.Value = x;
            return true;
        }

        // ---- data file ----

        static Bus Load(string path)
        {
            var b = new Bus();
            var names = new Dictionary<string, uint>();
            Node node = null;
            Table table = null;
            int nr = 0;
            foreach (string line in File.ReadAllLines(path))
            {
                nr++;
                List<string> w = Words(line);
                if (w.Count == 0)
                    continue;
                try
                {
                    Func<string, uint> num = s => Number(s, names);
                    switch (w[0])
                    {
                    case "crc16":
                        b.Crc16Only = true;
                        break;
                    case "name":
                        names[w[1]] = Number(w[2], names);
                        break;
                    case "node":
                        node = new Node { Local = w[1] == "local" };
                        if (w[1] != "local" && w[1] != "free")
                        {
                            uint a = num(w[1]);
                            if (a < 1 || a > 128)
                                throw new FormatException("bus address " + a + " not in 1..128");
                            node.Addr = (byte)a;
                            b.Map[a - 1] = true;
                        }
                        for (int i = 2; i < w.Count; i += 2)
                        {
                            switch (w[i])
                            {
                            case "major": node.Major = (ushort)num(w[i + 1]); break;
                            case "minor": node.Minor = (ushort)num(w[i + 1]); break;
                            case "serial": node.Serial = num(w[i + 1]); break;
                            case "protocol": node.Protocol = (ushort)num(w[i + 1]); break;
                            case "version": node.Version = (ushort)num(w[i + 1]); break;
                            case "timestamp": node.Timestamp = num(w[i + 1]); break;
                            case "hello":
                                node.Hello.AddRange(w.Skip(i + 1).Select(s => (ushort)num(s)));
                                i = w.Count;
                                break;
                            default: throw new FormatException("unknown word " + w[i]);
                            }
                        }
                        // The local device comes first: it answers the handshake.
                        if (node.Local) b.Nodes.Insert(0, node);
                        else b.Nodes.Add(node);
                        table = null;
                        break;
                    case "table":
                        table = new Table { Id = (ushort)num(w[1]) };
                        table.Width = w[2] == "bool" ? 0 : w[2] == "bytes" ? -1 : int.Parse(w[2]) / 8;
                        node.Tables.Add(table);
                        break;
                    default:
                        var r = new Row { Key = (ushort)num(w[0]) };
                        if (table.Width < 0)
                        {
                            int size = (int)num(w[1]);
                            r.Bytes = Bytes(w[2], size);
                            if (w.Count > 3)
                                r.DefaultBytes = Bytes(w[3], size);
                        }
                        else
                        {
                            r.Value = r.Default = num(w[1]);
                            r.Max = table.Width == 0 ? 1 : table.Width == 4 ? uint.MaxValue : (1u << 8 * table.Width) - 1;
                            foreach (string s in w.Skip(2))
                            {
                                int dots = s.IndexOf("..", StringComparison.Ordinal);
                                if (dots < 0)
                                {
                                    r.Default = num(s);
                                    table.HasDefaults = true;
                                    continue;
                                }
                                r.Min = num(s.Substring(0, dots));
                                r.Max = num(s.Substring(dots + 2));
                                table.HasRanges |= table.Width > 0;
                            }
                        }
                        table.HasDefaults |= r.DefaultBytes != null;
                        table.Rows.Add(r);
                        break;
                    }
                }
                catch (Exception e)
                {
                    throw new FormatException(path + ":" + nr + ": " + e.Message, e);
                }
            }
            if (b.Nodes.Count == 0 || !b.Nodes[0].Local)
                throw new FormatException(path + ": no 'node local'");
            // Each node reports the serial of its node line as a device does: key SERIAL, the last
            // row of its 32-bit table RT32.
            foreach (Node n in b.Nodes)
            {
                Table t = n.Tables.FirstOrDefault(x => x.Id == RT32);
                if (t == null)
                    n.Tables.Add(t = new Table { Id = RT32, Width = 4 });
                t.Rows.Add(new Row { Key = SERIAL, Value = n.Serial, Default = n.Serial });
            }
            return b;
        }

        /// <summary>Splits a line into words; "quoted text" stays one word, '#' starts a comment.</summary>
        static List<string> Words(string line)
        {
            var w = new List<string>();
            int i = 0;
            while (i < line.Length)
            {
                if (char.IsWhiteSpace(line[i])) { i++; continue; }
                if (line[i] == '#') break;
                int end = line[i] == '"' ? line.IndexOf('"', i + 1) + 1 : i;
                if (end <= i)
                    while (end < line.Length && !char.IsWhiteSpace(line[end])) end++;
                w.Add(line.Substring(i, end - i));
                i = end;
            }
            return w;
        }

        static uint Number(string s, Dictionary<string, uint> names)
        {
            if (names.TryGetValue(s, out uint v))
                return v;
            if (s.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                return uint.Parse(s.Substring(2), NumberStyles.HexNumber);
            return uint.Parse(s);
        }

        static byte[] Bytes(string s, int size)
        {
            byte[] b;
            if (s.StartsWith("\""))
                b = Encoding.ASCII.GetBytes(s.Trim('"'));
            else if (s.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                b = Enumerable.Range(0, (s.Length - 2) / 2).Select(i => Convert.ToByte(s.Substring(2 + 2 * i, 2), 16)).ToArray();
            else
                b = new byte[0];
            Array.Resize(ref b, size);
            return b;
        }
    }
}
