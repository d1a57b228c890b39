/*
 * Wraps device parameters whose value is a raw byte array and renders them as text for the grid
 * editors. DtBA keeps three arrays: the value read from the machine in cval, a pending edit in
 * new_cval and a default. It turns a pending edit into a SETDATA packet, and ApplyNewValue then
 * makes that edit current. Each subclass reads the same bytes its own way: alarm line masks with
 * node bitmaps, DIP switches, button triplets, access records, serial numbers and command bytes.
 * dtCondMSHEV also compiles a text condition with NOT, AND, OR and parentheses into postfix byte
 * code ending in 0xFF, and decodes that code back to text with a string stack.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DranoZa.MultiGrid;

namespace DranoZa
{
    /// <summary>
    /// Holds no value fields of its own and only supplies the ActuatorControl grid; loaded is set
    /// already in the constructor.
    /// </summary>
    public class DtActuatorControl : Dt
    {
        public DtActuatorControl() : base(Sl.SLPTR._NOTHING)
        {
            loaded = true;
        }

        public override Grid GetGridControl()
        {
            return new ActuatorControl(this);
        }
    }

    public class DtBA : Dt
    {
        /// <summary>
        /// Last value received through MachineValue; it is null until then, so getters that clone
        /// it throw before the first assignment.
        /// </summary>
        protected byte[] cval;
        /// <summary>
        /// Pending edit, set by NewMachineValue, SetNewValue or RestoreDefault and made current by
        /// ApplyNewValue.
        /// </summary>
        protected byte[] new_cval;
        /// <summary>
        /// Default bytes, set through MachineDefaultValue and compared with cval by DefaultDiffers.
        /// </summary>
        protected byte[] def;

        public DtBA(Sl.SLPTR _nkey)
            : base(_nkey)
        {
        }

        public override Grid GetGridControl()
        {
            return new PlainVarLong(this, G.iSBusApp.EScalar);
        }

        /// <summary>
        /// Both directions copy the array, so neither the caller nor this object can change the
        /// other's bytes afterwards; the setter also forwards the caller's array to Dt.
        /// </summary>
        public override byte[] MachineValue
        {
            get => (byte[])cval.Clone();
            set
            {
                cval = (byte[])value.Clone();
                base.MachineValue = value;
            }
        }

        public override byte[] MachineDefaultValue
        {
            set
            {
                def = (byte[])value.Clone();
                base.MachineDefaultValue = value;
            }
        }

        /// <summary>
        /// Setting marks the entry dirty unconditionally, even when the bytes match cval.
        /// </summary>
        public byte[] NewMachineValue
        {
            get => (byte[])new_cval.Clone();
            set
            {
                IsDirty = true;
                new_cval = (byte[])value.Clone();
            }
        }

        /// <summary>
        /// Assigns the array itself, not a copy, so cval and new_cval refer to the same array
        /// afterwards.
        /// </summary>
        protected override void ApplyNewValue()
        {
            cval = new_cval;
        }

        public override string TextValue => Misc.Hexdump(cval);

        public override string DefaultValue => Misc.Hexdump(def);

        /// <summary>
        /// new_cval then holds the def array itself; if def is still null, the later
        /// NewMachineValue read throws and UpdatePacket returns null.
        /// </summary>
        public override void RestoreDefault()
        {
            IsDirty = true;
            new_cval = def;
        }

        /// <summary>
        /// Parses space-separated hex pairs, and only tokens of exactly two characters count, so
        /// "0A FF 1 abc" yields {0x0A, 0xFF}. IsDirty is raised before parsing, so it stays set
        /// when a token like "ZZ" makes Convert.ToByte throw; the exception is swallowed and
        /// new_cval keeps its earlier content.
        /// </summary>
        private void SetNewValue(string value)
        {
            try
            {
                IsDirty = true;

                var tb = new List<byte>();
                foreach (var j in value.Split(' '))
                {
                    if (j.Length == 2)
                        tb.Add(Convert.ToByte(j, 16));
                }
                new_cval = tb.ToArray();
            }
            catch (Exception)
            {
            }
        }

        public override string NewTextValue
        {
            get => base.NewTextValue;
            set => SetNewValue(value);
        }

        /// <summary>
        /// Reading gives the current value, not the pending one; writing goes through the same
        /// hex-pair parser as NewTextValue.
        /// </summary>
        public override string SerializedValue
        {
            get => Misc.Hexdump(cval);
            set => SetNewValue(value);
        }

        /// <summary>
        /// The payload is Misc.Le16mkba of the table number, then of either tpos (when the
        /// product's fl_index_value is set) or the key cast to ushort, followed by a copy of the
        /// pending bytes.
        /// </summary>
        public override SlinkPacket UpdatePacket(TProduct product, SlinkPacket.sl2callback cb)
        {
            byte[] bdata;

            // encode requested NewMachineValue
            try
            {
                // NewMachineValue throws while no edit is stored, so a missing edit is skipped
                // here.
                bdata = NewMachineValue;
            }
            catch (Exception)
            {
                return null;
            }

            // create SlinkPacket
            return new SlinkPacket(product.address, (byte)Sl.SLCMD.SETDATA,
                Misc.BaConcat(Misc.Le16mkba(machineTable), product.fl_index_value ? Misc.Le16mkba((ushort)tpos) : Misc.Le16mkba((ushort)nkey), bdata),
                cb);
        }

        /// <summary>
        /// Reports a difference only when a default exists and both arrays are loaded. A length
        /// mismatch counts as different without comparing bytes, and equal lengths are left to
        /// Misc.BaCmp, the same call dtCondMSHEV.NewTextValue uses to set its dirty flag.
        /// </summary>
        public override bool DefaultDiffers()
        {
            if (!HasDefault) return false;
            if (cval == null || def == null) return false;
            if (cval.Length != def.Length) return true;
            return Misc.BaCmp(cval, def);
        }
    }

    public class DtAlarmSimple : DtBA
    {
        public DtAlarmSimple(Sl.SLPTR _nkey)
            : base(_nkey)
        {
        }

        public override Grid GetGridControl()
        {
            return new AlarmMatrix(this);
        }

        private string LinesToText(byte cfg)
        {
            var b = new List<string> { (cfg & 1) == 1 ? "1" : "-", (cfg & 2) == 2 ? "2" : "-", (cfg & 4) == 4 ? "3" : "-" };
            return "(" + string.Join("", b.ToArray()) + ") " + ((cfg & 128) == 128 ? L10n.L("_CLOSE_SHORT") : L10n.L("_OPEN_SHORT"));
        }

        /// <summary>
        /// Reads bytes 0 to 2, so a value shorter than three bytes throws IndexOutOfRangeException;
        /// each MachineValue access makes a fresh copy.
        /// </summary>
        public override string TextValue
        {
            get
            {
                var b = new List<string>();
                for (var i = 0; i <= 2; i++)
                    b.Add((i + 1) + ". " + LinesToText(MachineValue[i]));
                return string.Join("\n", b.ToArray());
            }
        }
    }
    /// <summary>
    /// The value is three 17-byte records, each a configuration byte followed by a 16-byte
    /// (128-bit) node bitmap.
    /// </summary>
    public class DtAlarmMSHEV : DtBA
    {
        public DtAlarmMSHEV(Sl.SLPTR _nkey)
            : base(_nkey)
        {
        }

        public override Grid GetGridControl()
        {
            return new AMExtM2(this);
        }

        /// <summary>
        /// Same line-mask rendering as DtAlarmSimple, plus an extra note only when cfg is exactly
        /// 0x41: bits 0 and 6 give "(1--) ", the open label, then ", RA+RZ" and the localized
        /// "closes".
        /// </summary>
        private string LinesToText(byte cfg)
        {
            var b = new List<string> { (cfg & 1) == 1 ? "1" : "-", (cfg & 2) == 2 ? "2" : "-", (cfg & 4) == 4 ? "3" : "-" };
            return "(" + string.Join("", b.ToArray()) + ") " + ((cfg & 128) == 128 ? L10n.L("_CLOSE_SHORT") : L10n.L("_OPEN_SHORT")) + (cfg == 0x41 ? ", RA+RZ " + L10n.L("closes") : "");
        }

        /// <summary>
        /// ofs is a byte offset and bit a+ofs*8 stands for node address a+1, so bit 0 of the bitmap
        /// is address 1 and bit 127 is address 128. The byte counter stops at 128 without wrapping,
        /// and a bitmap with no bit set gives "---".
        /// </summary>
        internal static string GroupToText(byte[] mv, int ofs)
        {
            var b = new List<string>();
            for (byte a = 0; a <= 127; a++)
            {
                if (Misc.IsNodemapSet(mv, a + ofs * 8))
                    b.Add(G.iSbusBasic.addr_to_name((byte)(a + 1)));
            }
            if (b.Count == 0)
                return "---";
            return string.Join(", ", b.ToArray());
        }

        /// <summary>
        /// Record i starts at byte i*17: its configuration byte is read there and its bitmap from
        /// i*17+1, so record 2 uses byte 17 and bitmap bytes from 18 onward.
        /// </summary>
        public override string TextValue
        {
            get
            {
                var b = new List<string>();
                for (var i = 0; i <= 2; i++)
                    b.Add((i + 1) + ". " + LinesToText(MachineValue[i * 17]) + ": " + GroupToText(MachineValue, i * 17 + 1));
                return string.Join("\n", b.ToArray());
            }
        }
    }
    /// <summary>
    /// Reuses the MSHEV text rendering and swaps only the grid.
    /// </summary>
    public class DtAlarmSimpleMSHEV : DtAlarmMSHEV
    {
        public DtAlarmSimpleMSHEV(Sl.SLPTR _nkey)
            : base(_nkey)
        {
        }

        public override Grid GetGridControl()
        {
            return new AMSimpleM2(this);
        }
    }

    /// <summary>
    /// size is the number of switches; bit i of the value is switch i+1.
    /// </summary>
    public class DtDIP : DtBA
    {
        private readonly int size;

        public DtDIP(Sl.SLPTR _nkey, int _size)
            : base(_nkey)
        {
            size = _size;
        }

        public override Grid GetGridControl()
        {
            return new DIP(this, size);
        }

        /// <summary>
        /// With size 3 and bits 0 and 2 set, the text is "1:on, 2:off, 3:on" with localized labels;
        /// a size of 0 gives an empty string.
        /// </summary>
        public override string TextValue
        {
            get
            {
                var b = new List<string>();
                for (var i = 0; i <= size - 1; i++)
                    b.Add((i + 1) + ":" + (Misc.IsNodemapSet(MachineValue, i) ? L10n.L("__on") : L10n.L("__off")));
                return string.Join(", ", b.ToArray());
            }
        }
    }

    /// <summary>
    /// The value is a list of 3-byte button descriptors.
    /// </summary>
    public class DtVentButtons : DtBA
    {
        private readonly bool _supports_wildcards;

        public DtVentButtons(Sl.SLPTR _nkey, bool sw = false)
            : base(_nkey)
        {
            _supports_wildcards = sw;
        }

        /// <summary>
        /// Read-only view of the flag given to the constructor.
        /// </summary>
        public bool CanWildcards => _supports_wildcards;

        public override Grid GetGridControl()
        {
            return new VentButtons(this);
        }

        /// <summary>
        /// Remainder bytes are ignored, so 10 bytes give 3 buttons.
        /// </summary>
        public int MaxButtons => cval.Length / 3; //integer div

        /// <summary>
        /// A descriptor whose first byte is 0 ends the list and hides any later entries; an empty
        /// result shows "---".
        /// </summary>
        public override string TextValue
        {
            get
            {
                var b = new List<string>();
                for (var i = 0; i < MaxButtons; i++)
                {
                    if (MachineValue[i * 3] == 0) break;
                    b.Add(G.iSbusBasic.decode_button_name(MachineValue[i * 3], MachineValue[i * 3 + 1], MachineValue[i * 3 + 2]));
                }
                if (b.Count <= 0)
                    return "---";
                return string.Join("\n", b.ToArray());
            }
        }
    }

    /// <summary>
    /// Keys pack a mode in the upper bits and a tip-stop bit in bit 0, and a clear bit 0 adds " +
    /// tip-stop" to the label. The keys come out as 0 to 4, and key 5, (2&lt;&lt;1)|1, has no
    /// entry.
    /// </summary>
    public class DtButtonMode : DtList
    {
        public DtButtonMode(Sl.SLPTR _nkey)
            : base(_nkey, new Dictionary<uint, string>{
                { (0<<1)|(0<<0), L10n.L("automatic safety") + " + tip-stop"},
                { (0<<1)|(1<<0), L10n.L("automatic safety") },
                { (1<<1)|(0<<0), L10n.L("no safety")+ " + tip-stop" },
                { (1<<1)|(1<<0), L10n.L("no safety") },
                { (2<<1)|(0<<0), L10n.L("only safety") },
            })
        {

        }
    }

    /// <summary>
    /// The whole value is one node bitmap starting at byte 0, rendered like an MSHEV alarm group.
    /// </summary>
    public class DtSIGroup : DtBA
    {
        public DtSIGroup(Sl.SLPTR _nkey)
            : base(_nkey)
        {
        }

        public override Grid GetGridControl()
        {
            return new GrouppedSI(this);
        }

        public override string TextValue => DtAlarmMSHEV.GroupToText(MachineValue, 0);
    }

    /// <summary>
    /// Hex bytes in reverse order joined by colons, so {0x01, 0xA2, 0x3C} gives "3C:A2:01"; a null
    /// value gives an empty string.
    /// </summary>
    public class DtSerial : DtBA
    {
        public DtSerial(Sl.SLPTR _nkey)
            : base(_nkey)
        {
        }

        public override string TextValue
        {
            get
            {
                if (cval == null) return "";
                var glist = new List<string>();
                foreach (byte i in cval)
                    glist.Add(i.ToString("X2"));
                glist.Reverse(); // last byte first, as in led on unit
                return string.Join(":", glist.ToArray());
            }
        }
    }

    /// <summary>
    /// The value is a sequence of fixed 39-byte records.
    /// </summary>
    public class DtAccess : DtBA
    {
        public DtAccess(Sl.SLPTR _nkey)
            : base(_nkey)
        {
        }

        public override Grid GetGridControl()
        {
            return new PlainMultiline(this) { drawName = false };
        }

        private const int RECLEN = 39;

        /// <summary>
        /// Only whole records are read, so 80 bytes give two records and the last two bytes are
        /// ignored; records whose first 32-bit field is 0 are skipped. Each line shows the fields
        /// at offsets 0 and 4 through Misc.Epoch2str, the 32-bit number at 8, the 16-bit number at
        /// 12 with an "x" suffix and the Misc.Ba2sn field from offset 14.
        /// </summary>
        public override string TextValue
        {
            get
            {
                var mv = MachineValue;
                var lines = new List<string>();
                for (var i = 0; i <= mv.Length / RECLEN - 1; i++)
                {
                    uint start = Misc.Ba2le32(mv, i * RECLEN);
                    if (start != 0)
                    {
                        lines.Add(Misc.Epoch2str(Misc.Ba2le32(mv, i * RECLEN)) + " - " + Misc.Epoch2str(Misc.Ba2le32(mv, i * RECLEN + 4)) + " " + Misc.Ba2le32(mv, i * RECLEN + 8).ToString() + " " + Misc.Ba2le16(mv, i * RECLEN + 12).ToString() + "x " + Misc.Ba2sn(mv, i * RECLEN + 14, true));
                    }
                }
                return string.Join("\n", lines.ToArray());
            }
        }
    }

    public class DtLastVentCommand : DtBA
    {
        public DtLastVentCommand(Sl.SLPTR _nkey)
            : base(_nkey)
        {
        }

        /// <summary>
        /// Needs at least four bytes or shows "?"; only the first three go to the decoder.
        /// </summary>
        public override string TextValue
        {
            get
            {
                if (cval == null || cval.Length < 4)
                    return "?";
                return G.iSbusBasic.decode_button_and_command(cval[0], cval[1], cval[2]); //cval[3] = tip
            }
        }
    }

    /// <summary>
    /// One command byte per button, with buttons numbered from 1 in the output.
    /// </summary>
    public class DtCurrentVentCommands : DtBA
    {
        public DtCurrentVentCommands(Sl.SLPTR _nkey)
            : base(_nkey)
        {
        }

        /// <summary>
        /// Mirrors the bits that TextValue tests with literal masks.
        /// </summary>
        public enum BCMD
        {
            _OPEN = 0x01,
            _CLOSE = 0x02,
            _TIMED = 0x04
        }

        /// <summary>
        /// Bits 0 and 1 together mean stop and are checked first; bit 0 alone is open, with bit 2
        /// adding the timed note, and bit 1 alone is close. Bytes with neither bit 0 nor bit 1
        /// produce no label but still advance the button number, so {0x00, 0x05} gives "VB2 open
        /// timed" in localized words. Non-breaking spaces keep each entry together, and no entries
        /// give the localized "_none".
        /// </summary>
        public override string TextValue
        {
            get
            {
                var b = new List<string>();
                var i = 0;
                foreach (byte cmd in cval)
                {
                    i++;
                    var lbl = "";
                    if ((cmd & 3) == 3)
                        lbl = L10n.L("stop");
                    else if ((cmd & 1) == 1)
                    {
                        if ((cmd & 4) == 4)
                            lbl = L10n.L("open") + "\u00A0" + L10n.L("timed");
                        else
                            lbl = L10n.L("open");
                    }
                    else if ((cmd & 2) == 2)
                        lbl = L10n.L("close");
                    if (!lbl.Equals(""))
                        b.Add(L10n.L("VB") + i + "\u00A0" + lbl);
                }
                if (b.Count == 0)
                    return L10n.L("_none");
                return string.Join(", ", b.ToArray());
            }
        }
    }

    /// <summary>
    /// Condition byte code: each operand is two bytes (flag number in bits 0 to 2 with 0x10 marking
    /// a module-type wildcard, then a node address or module type), operators follow their operands
    /// in postfix order, and 0xFF ends the code.
    /// </summary>
    public class dtCondMSHEV : DtBA
    {
        /// <summary>
        /// Working stack of tohuman, shared across calls and cleared at the start of each run.
        /// </summary>
        private readonly List<string> strs = new List<string>();
        /// <summary>
        /// Flag-number-to-name tables per module kind, used both to parse names and to print them;
        /// flags_all serves nodes whose kind is unknown.
        /// </summary>
        internal Dictionary<uint, string> flags_generic = new Dictionary<uint, string>();
        internal Dictionary<uint, string> flags_zi = new Dictionary<uint, string>();
        internal Dictionary<uint, string> flags_si = new Dictionary<uint, string>();
        internal Dictionary<uint, string> flags_mr = new Dictionary<uint, string>();
        internal Dictionary<uint, string> flags_all = new Dictionary<uint, string>();
        internal Dictionary<uint, string> flags_mi = new Dictionary<uint, string>();


        public dtCondMSHEV(Sl.SLPTR _nkey) : base(_nkey)
        {
            initDicts();
        }
        public enum BAT
        {
            TYPE = 0x10
        }
        public enum B_OP
        {
            BNEG = 0x80,
            BOR = 0x80 | 0x01,
            BAND = 0x80 | 0x02,
            EOF = 0xFF
        }
        /// <summary>
        /// When decoding, any byte with bit 7 set is treated as an operator.
        /// </summary>
        private const byte B_OP_MASK = 0x80;

        public override Grid GetGridControl()
        {
            return new PlainVarLong(this, G.iSBusApp.EConditionMSHEV);
        }

        /// <summary>
        /// False when the stored code begins with the end marker, which means an empty condition;
        /// cval must hold at least one byte.
        /// </summary>
        public override bool IsSet => !(cval[0] == (byte)B_OP.EOF);

        /// <summary>
        /// Linear search by name; the first matching key is returned through fnr, truncated to a
        /// byte.
        /// </summary>
        private bool flag_to_bitnumber(Dictionary<uint, string> translator, string flagname, ref byte fnr)
        {
            foreach (var kv in translator.Keys)
            {
                if (translator[kv].Equals(flagname))
                {
                    fnr = (byte)kv;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// human to machine language
        /// </summary>
        /// <param name="tokens">human token array</param>
        private byte[] tomachine(string[] tokens, int tbeg, int tend)
        {
            // Recursive descent over tokens[tbeg..tend]. The first item is an operand, a NOT group
            // or a parenthesized group, and anything after it must be AND or OR, with the rest
            // parsed as the right operand. There is no precedence and chains group to the right,
            // so "A AND B OR C" encodes as A, B, C, OR, AND. Any error returns null.
            var ret = new byte[0];
            if (tokens == null)
            {
                Logger.Msg("empty input", Logger.LogLevel.NOSAVE);
                return null;
            }
            if (tokens.Length == 0)
            {
                Logger.Msg("empty array", Logger.LogLevel.NOSAVE);
                return null;
            }
            Logger.Msg("parsing " + string.Join(",", tokens) + " " + tbeg + ";" + tend, Logger.LogLevel.NOSAVE);
            int c;
            switch (tokens[tbeg])
            {
                // An operand has the form node:flag; the node part picks the flag table and fills
                // the two record bytes.
                default:
                    {
                        c = tbeg;
                        var operands = tokens[tbeg].Split(':');
                        if (operands.Length != 2)
                        {
                            Logger.Msg("syntax error, operand lookup failed", Logger.LogLevel.NOSAVE);
                            return null;
                        }
                        ret = new byte[2];
                        Dictionary<uint, string> translator;
                        switch (operands[0])
                        {
                            // "*" is the generic operand: record 00 00 with the generic table.
                            case "*":
                                ret[0] = 0x00;
                                ret[1] = 0x00;
                                translator = flags_generic;
                                break;
                            // Type wildcards set 0x10 in the first byte and put the module type in
                            // the second, so "SI*:X" with X mapped to flag 3 yields {0x13,
                            // (byte)Sl.PM.SI}.
                            case "SI*":
                                ret[0] = (byte)BAT.TYPE;
                                ret[1] = (int)Sl.PM.SI;
                                translator = flags_si;
                                break;
                            case "MR*":
                                ret[0] = (byte)BAT.TYPE;
                                ret[1] = (int)Sl.PM.MR;
                                translator = flags_mr;
                                break;
                            case "MI*":
                                ret[0] = (byte)BAT.TYPE;
                                ret[1] = (int)Sl.PM.MI;
                                translator = flags_mi;
                                break;
                            default:
                                {
                                    // Otherwise the part is a node name: its address goes in the
                                    // second byte, its module kind chooses the table, and
                                    // unsupported kinds are rejected.
                                    var nd = G.iSbusBasic.lookup_node(operands[0]);
                                    if (nd == null)
                                    {
                                        Logger.Msg("syntax error, cannot lookup node " + operands[0], Logger.LogLevel.NOSAVE);
                                        return null;
                                    }
                                    ret[1] = nd.address;
                                    switch (nd.Minor)
                                    {
                                        case (int)Sl.PM.ZI:
                                            translator = flags_zi;
                                            break;
                                        case (int)Sl.PM.SI:
                                            translator = flags_si;
                                            break;
                                        case (int)Sl.PM.MR:
                                            translator = flags_mr;
                                            break;
                                        case (int)Sl.PM.MI:
                                            translator = flags_mi;
                                            break;
                                        default:
                                            Logger.Msg("unknown module minor", Logger.LogLevel.NOSAVE);
                                            return null;
                                    }
                                    break;
                                }
                        }
                        byte fnr = 0;
                        if (!flag_to_bitnumber(translator, operands[1], ref fnr))
                        {
                            Logger.Msg("syntax error, operand lookup failed", Logger.LogLevel.NOSAVE);
                            return null;
                        }
                        // The flag number is ORed in last, so it shares the first byte with the
                        // TYPE bit; tohuman reads it back from bits 0 to 2 only.
                        ret[0] = (byte)(ret[0] | fnr);
                        break;
                    }
                // NOT must be followed by a parenthesized group: the scan starts at that "(" and
                // stops at its matching ")", and the contents are encoded and followed by 0x80.
                case "NOT":
                    {
                        var depth = 0;
                        c = tbeg + 1;
                        while (c <= tend)
                        {
                            if (tokens[c] == "(")
                                depth += 1;
                            else if (tokens[c] == ")")
                            {
                                depth -= 1;
                                if (depth == 0)
                                    break;
                            }
                            c += 1;
                        }
                        // c ran past tend, so no closing parenthesis balanced the group.
                        if (c > tend)
                        {
                            Logger.Msg("syntax error, unmatched ')'", Logger.LogLevel.NOSAVE);
                            return null;
                        }
                        Logger.Msg("NEG brace match", Logger.LogLevel.NOSAVE);
                        var scnd = tomachine(tokens, tbeg + 2, c - 1);
                        if (scnd == null)
                        {
                            Logger.Msg("syntax error, argument expected after neg!", Logger.LogLevel.NOSAVE);
                            return null;
                        }
                        ret = Misc.BaConcat(scnd, new byte[] { (byte)B_OP.BNEG });
                        break;
                    }
                // A group is matched the same way and its contents are encoded without any extra
                // byte, leaving c on the closing parenthesis.
                case "(":
                    {
                        var depth = 0;
                        c = tbeg;
                        while (c <= tend)
                        {
                            if (tokens[c] == "(")
                                depth += 1;
                            else if (tokens[c] == ")")
                            {
                                depth -= 1;
                                if (depth == 0)
                                    break;
                            }
                            c += 1;
                        }
                        if (c > tend)
                        {
                            Logger.Msg("syntax error, unmatched ')'", Logger.LogLevel.NOSAVE);
                            return null;
                        }
                        Logger.Msg("brace match", Logger.LogLevel.NOSAVE);
                        ret = tomachine(tokens, tbeg + 1, c - 1);
                        if (ret == null)
                            return null;
                        break;
                    }
            }
            Logger.Msg("got to " + c + ";" + tend, Logger.LogLevel.NOSAVE);
            // c now marks the last token of the first operand. Nothing left means done, one
            // leftover token is an error, and two or more must start with AND or OR.
            switch (tend - c)
            {
                case 0:
                    return ret;
                case 1:
                    Logger.Msg("syntax error, got only two tokens", Logger.LogLevel.NOSAVE);
                    return null;
                default:
                    byte logop;
                    switch (tokens[c + 1])
                    {
                        case "AND":
                            logop = (byte)B_OP.BAND;
                            break;
                        case "OR":
                            logop = (byte)B_OP.BOR;
                            break;
                        default:
                            Logger.Msg("syntax error, invalid operation", Logger.LogLevel.NOSAVE);
                            return null;
                    }
                    Logger.Msg("binary match", Logger.LogLevel.NOSAVE);
                    // Postfix order is left code, right code, then the operator byte: 0x82 for
                    // AND, 0x81 for OR.
                    var scnd = tomachine(tokens, c + 2, tend);
                    if (scnd != null)
                        return Misc.BaConcat(ret, scnd, new byte[] { logop });
                    break;
            }
            // Reached only when the right operand failed to parse.
            return null;
        }

        /// <summary>
        /// Pads each keyword with spaces so the later split yields "(a" as two tokens.
        /// </summary>
        private void replaceMultiple(ref string s, string[] ac)
        {
            foreach (string c in ac)
                s = s.Replace(c, " " + c + " ");
        }

        /// <summary>
        /// Replaces every occurrence of each given string with an underscore.
        /// </summary>
        private void wipeMultiple(ref string s, string[] ac)
        {
            foreach (string c in ac)
                s = s.Replace(c, "_");
        }

        /// <summary>
        /// The output is the postfix code plus 0xFF; unparsable text gives {0xFF} alone, which
        /// IsSet reports as unset.
        /// </summary>
        private byte[] condition4machine(string txt)
        {
            replaceMultiple(ref txt, new string[] { "(", ")", "NOT", "AND", "OR" });
            var tokens = txt.Split(new[] { " ", "\t" }, System.StringSplitOptions.RemoveEmptyEntries);
            var ret = tomachine(tokens, 0, tokens.Length - 1);
            if (ret == null)
                return new byte[] { (byte)B_OP.EOF };
            return Misc.BaConcat(ret, new byte[] { (byte)B_OP.EOF });
        }

        /// <summary>
        /// Rebuilds infix text on the strs stack. A unary operator rewrites the top entry: an
        /// already bracketed entry gets "NOT " in front, and any other becomes "NOT( x) ". A binary
        /// operator replaces the top two with "( a AND b )". Too few entries throws, and tohuman
        /// turns that into a syntax-error string.
        /// </summary>
        private void op_reduce(string op, int cnt)
        {
            if (strs.Count < cnt)
                throw new Exception("unsufficient number of operands");
            switch (cnt)
            {
                case 1:
                    var ss = strs[strs.Count - 1];
                    if (ss.Length > 2 && ss.Substring(0, 1).Equals("(") && ss.Substring(ss.Length - 1).Equals(")"))
                        strs[strs.Count - 1] = op + " " + ss;
                    else
                        strs[strs.Count - 1] = op + "( " + ss + ") ";
                    break;
                case 2:
                    strs[strs.Count - 2] = "( " + strs[strs.Count - 2] + " " + op + " " + strs[strs.Count - 1] + " )";
                    strs.RemoveAt(strs.Count - 1);
                    break;
            }
        }

        /// <summary>
        /// transform slptr name to human string
        /// </summary>
        private string tr(Sl.SLPTR nk, int idx = -1) //transate
        {
            // Spaces and parentheses in the name become underscores so the name stays one token
            // when condition text is split; idx appends "_1", "_2" and so on.
            var s = Misc.SlptrToString(nk);
            wipeMultiple(ref s, new string[] { " ", "(", ")" });
            if (idx == -1)
                return s;
            return s + "_" + idx;
        }

        /// <summary>
        /// Keys are flag numbers within each module kind and values are the names used in condition
        /// text. Dictionary.Add throws on a repeated key, so the enum values added to one table
        /// must all differ.
        /// </summary>
        private void initDicts()
        {
            flags_generic.Add(0, tr(Sl.SLPTR.FAULT));
            flags_zi.Add((int)Sl.ZI0r300ExtFlags.ZI_FAULT, tr(Sl.SLPTR.FAULT));
            flags_zi.Add((int)Sl.ZI0r300ExtFlags.MAIN_FAILURE, tr(Sl.SLPTR.FAULT_MAINS_FAILURE));
            flags_zi.Add((int)Sl.ZI0r300ExtFlags.AUX_FAILURE, tr(Sl.SLPTR.SIG_WTS));
            flags_zi.Add((int)Sl.ZI0r300ExtFlags.EXT0, tr(Sl.SLPTR.SIG_EXTERN, 1));
            flags_zi.Add((int)Sl.ZI0r300ExtFlags.EXT1, tr(Sl.SLPTR.SIG_EXTERN, 2));
            flags_zi.Add((int)Sl.ZI0r300ExtFlags.EXT2, tr(Sl.SLPTR.SIG_EXTERN, 3));
            flags_zi.Add((int)Sl.ZI0r300ExtFlags.EXT3, tr(Sl.SLPTR.SIG_EXTERN, 4));
            flags_zi.Add((int)Sl.ZI0r300ExtFlags.EXT4, tr(Sl.SLPTR.SIG_EXTERN, 5));
            flags_si.Add((int)Sl.SIst2ExtFlags.SI_FAULT, tr(Sl.SLPTR.FAULT));
            flags_si.Add((int)Sl.SIst2ExtFlags.DCAL_FAULT, tr(Sl.SLPTR.SIG_ALARM_DEVICE));
            flags_si.Add((int)Sl.SIst2ExtFlags.LINE0, tr(Sl.SLPTR.SIG_ALARM_LINE, 1));
            flags_si.Add((int)Sl.SIst2ExtFlags.LINE1, tr(Sl.SLPTR.SIG_ALARM_LINE, 2));
            flags_si.Add((int)Sl.SIst2ExtFlags.LINE2, tr(Sl.SLPTR.SIG_ALARM_LINE, 3));
            flags_si.Add((int)Sl.SIst2ExtFlags.LINE3, tr(Sl.SLPTR.SIG_RESET));
            flags_mr.Add((int)Sl.SIst2ExtFlags.SI_FAULT, tr(Sl.SLPTR.FAULT));
            flags_mr.Add((int)Sl.SIst2ExtFlags.DCAL_FAULT, tr(Sl.SLPTR.SIG_ALARM_DEVICE));
            flags_mr.Add((int)Sl.M200ExtFlags.OPEN, tr(Sl.SLPTR.STAT_OPEN));
            flags_mr.Add((int)Sl.M200ExtFlags.CLOSE, tr(Sl.SLPTR.STAT_CLOSE));
            // flags_all merges the SI and MR flags for nodes whose kind cannot be determined.
            flags_all.Add((int)Sl.SIst2ExtFlags.SI_FAULT, tr(Sl.SLPTR.FAULT));
            flags_all.Add((int)Sl.SIst2ExtFlags.DCAL_FAULT, tr(Sl.SLPTR.SIG_ALARM_DEVICE));
            flags_all.Add((int)Sl.SIst2ExtFlags.LINE0, tr(Sl.SLPTR.SIG_ALARM_LINE, 1));
            flags_all.Add((int)Sl.SIst2ExtFlags.LINE1, tr(Sl.SLPTR.SIG_ALARM_LINE, 2));
            flags_all.Add((int)Sl.SIst2ExtFlags.LINE2, tr(Sl.SLPTR.SIG_ALARM_LINE, 3));
            flags_all.Add((int)Sl.M200ExtFlags.OPEN, tr(Sl.SLPTR.STAT_OPEN));
            flags_all.Add((int)Sl.M200ExtFlags.CLOSE, tr(Sl.SLPTR.STAT_CLOSE));
            flags_mi.Add((int)Sl.MIx00ExtFlags.FAULT, tr(Sl.SLPTR.FAULT));
            flags_mi.Add((int)Sl.MIx00ExtFlags.RELAIS0, tr(Sl.SLPTR.SIG_RELAY_ACTIVE, 1));
            flags_mi.Add((int)Sl.MIx00ExtFlags.RELAIS1, tr(Sl.SLPTR.SIG_RELAY_ACTIVE, 2));
            flags_mi.Add((int)Sl.MIx00ExtFlags.RELAIS2, tr(Sl.SLPTR.SIG_RELAY_ACTIVE, 3));
            flags_mi.Add((int)Sl.MIx00ExtFlags.RELAIS3, tr(Sl.SLPTR.SIG_RELAY_ACTIVE, 4));
        }

        /// <summary>
        /// Evaluates the postfix code with strs as a stack: operand records push "node:flag"
        /// strings and operator bytes reduce them through op_reduce. The 0xFF marker returns the
        /// single remaining entry plus a trailing space, an empty string when the stack is empty,
        /// or "invalid expression" when several entries remain. Running out of bytes without the
        /// marker gives "syntax error".
        /// </summary>
        private string tohuman(byte[] ba)
        {
            strs.Clear();
            Logger.Msg("parsing " + Misc.Hexdump(ba), Logger.LogLevel.NOSAVE);
            try
            {
                var cnt = 0;
                while (cnt < ba.Length)
                {
                    var sx = ba[cnt];
                    cnt += 1;
                    if ((sx & B_OP_MASK) == B_OP_MASK)
                    {
                        // Bytes with bit 7 set other than 0x80, 0x81, 0x82 and 0xFF match no case
                        // and are skipped.
                        switch (sx)
                        {
                            case (byte)B_OP.BAND:
                                op_reduce("AND", 2);
                                break;
                            case (byte)B_OP.BOR:
                                op_reduce("OR", 2);
                                break;
                            case (byte)B_OP.BNEG:
                                op_reduce("NOT", 1);
                                break;
                            case (byte)B_OP.EOF:
                                if (strs.Count == 0)
                                    return "";
                                if (strs.Count > 1)
                                    return "invalid expression";
                                return strs[0] + (strs[0].Length > 0 ? " " : "");
                        }
                    }
                    else
                    {
                        // An operand needs its second byte and at least one more byte after it, so
                        // {0x13, 0x05} alone is rejected while {0x13, 0x05, 0xFF} is accepted.
                        if (cnt + 1 >= ba.Length)
                        {
                            Logger.Msg("invalid record", Logger.LogLevel.NOSAVE);
                            return "invalid expression";
                        }

                        var nr = ba[cnt];
                        cnt += 1;
                        var nrs = "";
                        Dictionary<uint, string> d = null;
                        // With the TYPE bit set, the second byte is a module type shown as a
                        // wildcard such as "SI*"; unknown types end decoding with "syntax error".
                        if ((sx & (byte)BAT.TYPE) == (byte)BAT.TYPE)
                        {
                            switch (nr)
                            {
                                case (int)Sl.PM.ZI:
                                    nrs = "ZI*";
                                    d = flags_zi;
                                    break;
                                case (int)Sl.PM.SI:
                                    nrs = "SI*";
                                    d = flags_si;
                                    break;
                                case (int)Sl.PM.MR:
                                    nrs = "MR*";
                                    d = flags_mr;
                                    break;
                                case (int)Sl.PM.MI:
                                    nrs = "MI*";
                                    d = flags_mi;
                                    break;
                                case (int)Sl.PM.BINARY:
                                    nrs = "BI*";
                                    d = flags_generic;
                                    break;
                                default:
                                    return "syntax error";
                            }
                        }
                        else if (nr == 0)
                        {
                            // Address 0 without the TYPE bit is the generic "*" operand.
                            nrs = "*";
                            d = flags_generic;
                        }
                        else
                        {
                            // Other addresses are looked up as nodes; an unknown one shows as "m_"
                            // plus the decimal address, with all flag names allowed.
                            var g = G.iSbusBasic.get_node(nr);
                            if (g == null)
                            {
                                nrs = "m_" + nr;
                                d = flags_all;
                            }
                            else
                            {
                                nrs = g.ModuleName();
                                switch ((Sl.PM)g.Minor)
                                {
                                    case Sl.PM.ZI:
                                        d = flags_zi;
                                        break;
                                    case Sl.PM.SI:
                                        d = flags_si;
                                        break;
                                    case Sl.PM.MR:
                                        d = flags_mr;
                                        break;
                                    case Sl.PM.MI:
                                        d = flags_mi;
                                        break;
                                    case Sl.PM.BINARY:
                                        d = flags_generic;
                                        break;
                                    default:
                                        nrs = "";
                                        d = flags_all;
                                        break;
                                }
                            }
                        }

                        string t = null;
                        // Only bits 0 to 2 carry the flag number; a number missing from the table
                        // shows the whole first byte in decimal.
                        var flag_nr = (byte)(sx & 0x07);
                        if (d == null)
                        {
                            Logger.Msg("translator not set for flag_nr " + flag_nr, Logger.LogLevel.NOSAVE);
                            t = flag_nr.ToString();
                        }
                        else if (d.ContainsKey(flag_nr))
                            t = d[flag_nr];
                        else
                        {
                            Logger.Msg("unknown flag " + sx, Logger.LogLevel.NOSAVE);
                            t = sx.ToString();
                        }
                        if (t == null)
                            return "syntax error: unknown bitnumber " + sx;
                        strs.Add(nrs + ":" + t);
                    }
                }
            }
            catch (Exception e)
            {
                return "syntax error: " + e.Message;
            }
            return "syntax error";
        }

        /// <summary>
        /// Passes straight through to DtBA, so cval still receives a copy and reads still return
        /// copies.
        /// </summary>
        public override byte[] MachineValue
        {
            get => base.MachineValue;
            set => base.MachineValue = value;
        }

        /// <summary>
        /// Compiles the text, then fits the code to the length of cval. A 7-byte code for a 32-byte
        /// entry gets 25 zero bytes after the 0xFF marker, which tohuman never reaches, while a
        /// code longer than cval is cut to fit. The pending code is decoded again so the stored
        /// text is the normalized form, and the dirty flag comes from Misc.BaCmp against cval.
        /// </summary>
        public override string NewTextValue
        {
            get => _newTextValue;
            set
            {
                new_cval = condition4machine(value);
                System.Array.Resize(ref new_cval, cval.GetUpperBound(0) + 1);
                _newTextValue = tohuman(new_cval);
                _dirty = Misc.BaCmp(cval, new_cval);
                Logger.Msg("translated condition = " + Misc.Hexdump(cval), Logger.LogLevel.NOSAVE);
                Sig_onUIUpdate();
            }
        }

        /// <summary>
        /// Drops the outermost parentheses of a bracketed result, so "( A AND B ) " becomes " A AND
        /// B "; NOT forms and single operands stay unchanged.
        /// </summary>
        protected string stripped_tohuman(byte[] v)
        {
            var s = tohuman(v);
            if (s.Length >= 3 && s.Substring(0, 1).Equals("(") && s.Substring(s.Length - 2, 2).Equals(") "))
                return s.Substring(1, s.Length - 3);
            return s;
        }

        /// <summary>
        /// Decodes a fresh copy of the current value.
        /// </summary>
        public override string TextValue => stripped_tohuman(MachineValue);

        /// <summary>
        /// The default bytes are decoded the same way as the current value.
        /// </summary>
        public override string DefaultValue => stripped_tohuman(def);
    }
}
