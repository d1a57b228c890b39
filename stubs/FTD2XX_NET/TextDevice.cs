// Stand-in for a text-protocol device at the cable's far end: a window actuator or a SHEV control
// panel that talks in German text lines. Its memory is the readout file named by
// DRANOZA_TEXT_DEVICE, held in memory while the cable is open:
//   - the readout lines, as the device prints them between "111" and "Ende" ("Label: value" lines
//     and plain heading or message lines);
//   - optionally a line "Ende" and after it the panel's live-monitor lines, which are sent once
//     after every readout, one line every 300 ms (an empty line ends one monitor message).
// Dialogue (the program ends its lines with CR; a lone 'x' at the start of a line needs none):
//   x     -> "Verbindung hergestellt!"
//   111   -> "Speicher auslesen aktiv!", the readout, "Ende", later the monitor lines
//   222   -> "Programmierung aktiv!"; then each line "<label padded to 7><value padded to 5>" whose
//            label is in the readout -> "empfangene daten:", and "6" stores the value in that readout
//            line -> "gespeichert:"; any other line (also an empty one) -> "nicht gespeichert";
//            "27" -> "ende"
//   0xFC  -> bootloader, "ok"; each Intel HEX record -> "ok", a bad one -> "#"; the end record
//            leaves the bootloader
// Replies end in CR LF and leave a few milliseconds after the line that caused them, as on a real
// line (the program purges the cable's receive buffer right after it writes a line). Bytes map one
// to one onto characters (Latin-1) both ways.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;

namespace FTD2XX_NET
{
    public class TextDevice : FarEnd
    {
        enum Mode
        {
            Normal,
            Programming,
            Boot
        }

        const int MonitorIntervalMs = 300;
        const int ReplyDelayMs = 5;

        /// <summary>A partial line older than this is dropped, like the binary probe sent before 'x'.</summary>
        const int LineTimeoutMs = 200;

        readonly object sync = new object();
        readonly List<string> readout = new List<string>();
        readonly List<string> monitor = new List<string>();
        readonly StringBuilder line = new StringBuilder();
        readonly Timer monitorTimer;
        readonly Timer replyTimer;
        readonly List<byte> outbox = new List<byte>();
        Mode mode = Mode.Normal;
        string pendingLabel, pendingValue;
        int monitorNext;
        bool lastWasCr, disposed;
        DateTime lastByte = DateTime.MinValue;

        public TextDevice(string readoutFile)
        {
            string[] lines = Latin1(File.ReadAllBytes(readoutFile)).Replace("\r\n", "\n").Split('\n');
            int count = lines.Length;
            if (count > 0 && lines[count - 1] == "")
                count--;
            List<string> target = readout;
            for (int i = 0; i < count; i++)
            {
                if (target == readout && lines[i].Trim() == "Ende")
                    target = monitor;
                else
                    target.Add(lines[i]);
            }
            monitorNext = monitor.Count;
            monitorTimer = new Timer(MonitorTick);
            replyTimer = new Timer(FlushReplies);
        }

        public override void Receive(byte[] data)
        {
            lock (sync)
            {
                DateTime now = DateTime.UtcNow;
                if (line.Length > 0 && (now - lastByte).TotalMilliseconds > LineTimeoutMs)
                    line.Clear();
                lastByte = now;

                foreach (byte b in data)
                {
                    if (b == '\r' || b == '\n')
                    {
                        // CR, LF and CR LF each end one line.
                        bool secondHalf = b == '\n' && lastWasCr;
                        lastWasCr = b == '\r';
                        if (!secondHalf)
                        {
                            string l = line.ToString();
                            line.Clear();
                            OnLine(l);
                        }
                        continue;
                    }
                    lastWasCr = false;
                    if (b == 'x' && line.Length == 0)
                    {
                        // The connect key works on its own in every mode and starts a fresh session.
                        StopMonitor();
                        mode = Mode.Normal;
                        pendingLabel = null;
                        Say("Verbindung hergestellt!");
                        continue;
                    }
                    line.Append((char)b);
                }
            }
        }

        public override void Dispose()
        {
            lock (sync)
            {
                StopMonitor();
                disposed = true;
                monitorTimer.Dispose();
                replyTimer.Dispose();
            }
        }

        void OnLine(string l)
        {
            // The program writes 0xFC through its default encoding: one byte on Windows, the UTF-8
            // pair C3 BC under Mono.
            bool flashRequest = l == "\u00FC" || l == "\u00C3\u00BC";

            if (mode == Mode.Boot)
            {
                // Requests repeated before the program saw the first "ok" get no second ack.
                if (flashRequest)
                    return;
                int type = HexRecordType(l);
                Say(type < 0 ? "#" : "ok");
                if (type == 1)
                    mode = Mode.Normal;
                return;
            }

            if (flashRequest)
            {
                StopMonitor();
                mode = Mode.Boot;
                Say("ok");
                return;
            }

            switch (l)
            {
                case "111":
                    mode = Mode.Normal;
                    Say("Speicher auslesen aktiv!");
                    foreach (string r in readout)
                        Say(r);
                    Say("Ende");
                    monitorNext = 0;
                    if (monitor.Count > 0)
                        monitorTimer.Change(MonitorIntervalMs, MonitorIntervalMs);
                    return;

                case "222":
                    StopMonitor();
                    mode = Mode.Programming;
                    pendingLabel = null;
                    Say("Programmierung aktiv!");
                    return;
            }

            // Outside programming mode other lines get no reply.
            if (mode != Mode.Programming)
                return;

            if (l == "27")
            {
                mode = Mode.Normal;
                pendingLabel = null;
                Say("ende");
                return;
            }

            if (l == "6")
            {
                if (pendingLabel != null)
                {
                    Store(pendingLabel, pendingValue);
                    Say("gespeichert:");
                }
                else
                {
                    Say("nicht gespeichert");
                }
                pendingLabel = null;
                return;
            }

            // Fixed layout: the value fills the last five characters, the label is what comes before.
            pendingLabel = null;
            ushort value;
            if (l.Length > 5
                && ushort.TryParse(l.Substring(l.Length - 5).Trim(), NumberStyles.None, CultureInfo.InvariantCulture, out value)
                && HasLabel(l.Substring(0, l.Length - 5).Trim()))
            {
                pendingLabel = l.Substring(0, l.Length - 5).Trim();
                pendingValue = value.ToString(CultureInfo.InvariantCulture);
                Say("empfangene daten:");
            }
            else
            {
                Say("nicht gespeichert");
            }
        }

        static string Label(string l)
        {
            int colon = l.IndexOf(':');
            return colon < 0 ? null : l.Substring(0, colon).Trim();
        }

        bool HasLabel(string label)
        {
            foreach (string r in readout)
                if (string.Equals(Label(r), label, StringComparison.OrdinalIgnoreCase))
                    return true;
            return false;
        }

        /// <summary>Replaces the value after the colon in every readout line with this label.</summary>
        void Store(string label, string value)
        {
            for (int i = 0; i < readout.Count; i++)
            {
                string r = readout[i];
                if (!string.Equals(Label(r), label, StringComparison.OrdinalIgnoreCase))
                    continue;
                int start = r.IndexOf(':') + 1;
                while (start < r.Length && r[start] == ' ')
                    start++;
                readout[i] = r.Substring(0, start) + value;
            }
        }

        /// <summary>Record type of a valid Intel HEX line, or -1 if the line is not one.</summary>
        static int HexRecordType(string l)
        {
            if (l.Length < 11 || l[0] != ':' || l.Length % 2 == 0)
                return -1;
            int sum = 0;
            int[] bytes = new int[(l.Length - 1) / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                if (!int.TryParse(l.Substring(1 + 2 * i, 2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out bytes[i]))
                    return -1;
                sum += bytes[i];
            }
            if (bytes[0] != bytes.Length - 5 || (sum & 0xFF) != 0)
                return -1;
            return bytes[3];
        }

        void MonitorTick(object state)
        {
            lock (sync)
            {
                if (monitorNext < monitor.Count)
                    Say(monitor[monitorNext++]);
                if (monitorNext >= monitor.Count)
                    StopMonitor();
            }
        }

        void StopMonitor()
        {
            monitorNext = monitor.Count;
            if (!disposed)
                monitorTimer.Change(Timeout.Infinite, Timeout.Infinite);
        }

        void Say(string s)
        {
            foreach (char c in s + "\r\n")
                outbox.Add((byte)c);
            if (!disposed)
                replyTimer.Change(ReplyDelayMs, Timeout.Infinite);
        }

        void FlushReplies(object state)
        {
            lock (sync)
            {
                if (outbox.Count == 0)
                    return;
                byte[] raw = outbox.ToArray();
                outbox.Clear();
                Send(raw);
            }
        }

        static string Latin1(byte[] raw)
        {
            var sb = new StringBuilder(raw.Length);
            foreach (byte b in raw)
                sb.Append((char)b);
            return sb.ToString();
        }
    }
}
