/*
 * Decodes a block of flag change records read from the device into a list ordered newest first and
 * shows it as text lines. Setting MachineValue stores the bytes and parses 8-byte records into
 * hist_pair entries. Each entry is timed from the bus product's estimated start uptime. TextValue
 * prints each entry as a timestamp with milliseconds followed by a signed flag name.
 */
using System;
using System.Collections.Generic;

namespace DranoZa
{
    public class dtFevents : DtBA
    {
        protected internal string hp_time2str(hist_pair hp)
        {
            return Misc.Epoch2str(hp.time) + "." + hp.ms.ToString("D3");
        }

        private string flag2str(ushort fnr)
        {
            try
            {
                string key = G.iSBusApp.current_product.BitNumberToFlag(fnr);
                if (key != null)
                    return key;
            }
            catch (Exception)
            {
            }

            return null;
        }

        /// <summary>
        /// The low seven bits select the flag and the top bit the sign, so 0x85 gives "+" plus flag
        /// 5 and 0x05 gives "-" plus flag 5. A flag without a name returns null.
        /// </summary>
        protected internal string hp_flags2str(hist_pair hp)
        {
            string f = this.flag2str((ushort)(hp.flags & 0x7f));
            if (f == null)
            {
                return null;
            }

            return (((hp.flags & 0x80) == 0x80)
                ? "+"
                : "-") + f;
        }

        protected internal class hist_pair
        {
            public uint time;
            public ushort ms;
            public uint flags;

            public hist_pair(uint _time, ushort _ms, byte f)
            {
                this.time = _time;
                this.ms = _ms;
                // Values above 1000 are logged and folded back, so 1234 becomes 234.
                if (this.ms > 1000)
                {
                    Logger.Msg("invalid clean millis! " + this.ms.ToString());
                    this.ms %= 1000;
                }
                this.flags = f;
            }
        }

        protected internal List<hist_pair> listing = new List<hist_pair>();

        public dtFevents(Sl.SLPTR _nkey) : base(_nkey)
        {
        }


        private void parse_machine_data(byte[] data)
        {
            // The start time comes from the product on screen; without a bus product there is none.
            if (!(G.iSBusApp.current_product is ProductSbus)) return;
            List<hist_pair> mixing = new List<hist_pair>();
            int offset = 0;
            int pos_first = 0;
            // Each record holds a 32-bit little-endian uptime offset, a 16-bit millisecond count
            // and two flag bytes; a trailing part shorter than 8 bytes is ignored.
            while ((offset + 8) <= data.Length)
            {
                uint utd = Misc.Ba2le32(data, offset);
                uint ed = ((ProductSbus)G.iSBusApp.current_product).estimated_start_uptime;
                uint ts = 0;
                try
                {
                    ts = ed + utd;
                }
                catch (Exception)
                {
                }

                ushort cleanms = Misc.Ba2le16(data, offset + 4);

                // A zero flag byte means no event; other bytes are stored minus one, so 0x86
                // becomes 0x85.
                byte f0 = data[offset + 6];
                if (f0 != 0x00)
                {
                    f0--;
                    mixing.Add(new hist_pair(ts, cleanms, f0));
                }

                byte f1 = data[offset + 7];
                if (f1 != 0x00)
                {
                    f1--;
                    mixing.Add(new hist_pair(ts, cleanms, f1));
                }

                offset += 8;

                // pos_first moves to the last added entry whenever a record's time is not below
                // the entry it points to. For example, entries timed 5, 6, 2, 3 leave it at index
                // 1, and the listing below becomes indices 1, 0, 3, 2, that is times 6, 5, 3, 2.
                if ((mixing.Count > 0) && ((ts >= mixing[pos_first].time)))
                {
                    pos_first = mixing.Count - 1;
                }
            }

            // The listing is rebuilt on every parse; the early return above for other products
            // leaves the old listing in place.
            this.listing.Clear();
            if (mixing.Count > 0)
            {
                // add backwards till physical start of memory
                for (int i = pos_first; i >= 0; i--)
                {
                    this.listing.Add(mixing[i]);
                }
                // add backwards till physical end of memory
                for (int i = (mixing.Count - 1); (i >= (pos_first + 1)); i--)
                {
                    this.listing.Add(mixing[i]);
                }
            }
        }

        public override byte[] MachineValue
        {
            get => base.MachineValue;
            set
            {
                base.MachineValue = value;
                this.parse_machine_data(value);
            }
        }

        public override string TextValue
        {
            get
            {
                List<string> strs = new List<string>();
                // Lines are joined with CRLF, and entries whose flag has no name are left out.
                foreach (hist_pair hp in this.listing)
                {
                    string line = this.hp_flags2str(hp);
                    if (line == null) continue;
                    strs.Add(this.hp_time2str(hp) + " " + line);
                }
                return string.Join("\r\n", strs.ToArray());
            }
        }

        public override MultiGrid.Grid GetGridControl()
        {
            return new MultiGrid.GridDiag(this);
        }
    }
}
