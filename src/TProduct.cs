/*
 * Base model of a device. The constructor creates the IO object and a root category holding
 * product identity variables. InitProduct copies hello results from a detected product, builds the
 * remaining categories through the overridable Pre, main and Post configuration hooks, then
 * flattens the tree into flat_cats and flat_list for lookups. Find instantiates a type named
 * DranoZa.P_major_minor by reflection, and Major, Minor and Match read those numbers back from the
 * runtime type name. ParseHello fills the protocol, version and feature flags, and
 * FlagsDescriptors maps flag bit numbers to names and back.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows.Forms;
using static DranoZa.G;

namespace DranoZa
{
    public class TProduct
    {
        public ProductIO io;

        private ushort[] _flags_descriptors;
        public ushort protocol = 0, swver = 0;
        public uint swtimestamp = 0;
        public bool fl_index_value = false;
        public bool fl_network_master = false;
        public bool fl_default_values = false;
        public byte address = 0xFF;
        protected DtCat cat_root = null;
        public DtCat cat_product = null;
        public DtString var_product_name = null;
        public DtString var_sw_version = null;
        public DtString var_sw_timestamp = null;


        protected internal MultiGrid.Grid list_grid = null;

        string[] indexToFlag;
        private readonly Dictionary<string, byte> flagToIndex = new Dictionary<string, byte>();

        protected internal DtCat cat_param = null;
        protected DtCat cat_counters = null, cat_status = null, cat_doc = null;
        public System.Collections.Generic.List<Dt> flat_list = new System.Collections.Generic.List<Dt>();
        public System.Collections.Generic.List<Dt> flat_cats = new System.Collections.Generic.List<Dt>();

        internal DtSerial var_serial = null;
        internal DtString var_llogin = null;
        /// <summary>
        /// Accepts only the UNIVERSAL adapter unless a subclass overrides this.
        /// </summary>
        protected internal virtual bool IsCompatibleAdapter(PortController.ADAPTER_TYPE a)
        {
            return a == PortController.ADAPTER_TYPE.UNIVERSAL;
        }

        /// <summary>
        /// Called from the constructor before io.product is set, so an override runs before the
        /// subclass's own constructor body and can't rely on its field initialisation there.
        /// </summary>
        protected virtual void SetupPIO()
        {
            this.io = new PIo_Os();
        }

        public virtual MultiGrid.Grid CreateListGrid()
        {
            return new MultiGrid.PlainText(LongName);
        }

        /// <summary>
        /// Creates the grid on first use and returns the same instance afterwards.
        /// </summary>
        public MultiGrid.Grid CachedListGrid()
        {
            if (this.list_grid != null)
            {
                return this.list_grid;
            }
            this.list_grid = this.CreateListGrid();
            return this.list_grid;
        }

        /// <summary>
        /// Repaints the grid, if one exists, whichever table was downloaded.
        /// </summary>
        public void RaiseTableDownload(Sl.SLDATA dtable)
        {
            if ((this.list_grid != null))
            {
                this.list_grid.Invalidate();
            }
        }


        public TProduct()
        {
            // io must exist before its back reference to this product is set.
            SetupPIO();

            io.product = this;

            flat_cats.Clear();
            flat_list.Clear();
            cat_root = new DtCat(CATID.ROOT);
            cat_product = new DtCat(CATID.PRODUCT);
            cat_root.AddPrio(cat_product, -1);
            var_product_name = (DtString)cat_product.AddPrio(new DtString(Sl.SLPTR.HELLO_PRODUCTNAME, LongName), -1);
            var_sw_version = (DtString)cat_product.AddPrio(new DtString(Sl.SLPTR.HELLO_VERSION), -1);
            var_sw_timestamp = (DtString)cat_product.AddPrio(new DtString(Sl.SLPTR.HELLO_TIMESTAMP), -1);
            var_serial = (DtSerial)cat_product.AddPrio(new DtSerial(Sl.SLPTR.SERIAL), -1);
            var_serial.IsProgrammable = false;
            var_llogin = (DtString)cat_product.AddPrio(new DtString(Sl.SLPTR.LAST_LOGIN), -1);
        }

        /// <summary>
        /// Linear search on key and occurrence; it finds nothing until InitProduct has filled
        /// flat_list.
        /// </summary>
        public Dt FindVarPlain(Sl.SLPTR nkey, int occ = 0)
        {
            foreach (Dt d in flat_list)
            {
                if (d.nkey == nkey && d.occ == occ)
                    return d;
            }
            return null;
        }

        /// <summary>
        /// Reads protocol, software version and timestamp little-endian from offsets 4, 6 and 8,
        /// each only if the packet is long enough, then walks 16-bit codes from offset 12.
        /// </summary>
        public void ParseHello(SlinkPacket pkt)
        {
            if (pkt.Data.Length >= 6)
                protocol = Misc.Ba2le16(pkt.Data, 4);
            if (pkt.Data.Length >= 8)
                swver = Misc.Ba2le16(pkt.Data, 6);
            if (pkt.Data.Length >= 12)
                swtimestamp = Misc.Ba2le32(pkt.Data, 8);
            var i = 12;
            while (i < pkt.Data.Length)
            {
                ushort res = Misc.Ba2le16(pkt.Data, i);
                i += 2;

                switch (res)
                {
                    case 0x1001:
                        fl_index_value = true;
                        break;
                    case 0x10E0:
                        fl_network_master = true;
                        break;
                    case 0x10C0:
                        // This code is followed by a two-byte value, which is skipped.
                        i += 2;
                        break;
                    case 0xC002:
                        // Restarts the shared SBus IO with the _16_CCIT CRC setting.
                        G.SBusIO.Restart(Sl2.CRC._16_CCIT);
                        break;
                }
            }
        }

        /// <summary>
        /// Copies hello results from a detected product, if one is given, then builds the
        /// configuration. flat_list and flat_cats are appended to here, not cleared, so a second
        /// call adds the categories and entries again.
        /// </summary>
        public void InitProduct(TProduct prod = null)
        {
            if (prod != null)
            {
                this.swver = prod.swver;
                this.protocol = prod.protocol;
                this.swtimestamp = prod.swtimestamp;
                // Version and timestamp are stored as decimal text.
                this.var_sw_version.MachineValue = Misc.Str2ba(prod.swver.ToString());
                this.var_sw_timestamp.MachineValue = Misc.Str2ba(prod.swtimestamp.ToString());
                this.fl_index_value = prod.fl_index_value;
                this.fl_network_master = prod.fl_network_master;
            }
            InitConfigurables();
        }

        public bool FlagToBitNumber(string word, ref byte ret)
        {
            if (flagToIndex.ContainsKey(word))
            {
                ret = flagToIndex[word];
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns null before descriptors are assigned, for indexes past the end, and for zero
        /// descriptors, which get no name.
        /// </summary>
        public string BitNumberToFlag(ushort bn)
        {
            if (indexToFlag == null || bn >= indexToFlag.Length || indexToFlag[bn] == null)
            {
                return null;
            }
            else
            {
                return indexToFlag[bn];
            }
        }

        public ushort[] FlagsDescriptors
        {
            get
            {
                return _flags_descriptors;
            }
            set
            {
                // Rebuilds both lookup directions from the new descriptor list. Names come from
                // SlptrToString with spaces turned into underscores. Descriptors that occur more
                // than once get a running number, so [5,7,5,5] yields N_1, M, N_2, N_3, where N
                // and M are the texts for 5 and 7.
                _flags_descriptors = value;
                indexToFlag = new string[_flags_descriptors.Length];

                flagToIndex.Clear();

                StringDictionary tk2counter = new StringDictionary();
                StringDictionary tk2index = new StringDictionary();
                ushort[] ctrs = new ushort[value.Length];

                // Enumerate identical TKeys and replace with name1,name2 etc
                int i = 0;
                foreach (ushort nr in _flags_descriptors)
                {
                    if (tk2counter.ContainsKey(nr.ToString()))
                    {
                        // On the first repeat, the earlier entry, still at counter 0, is numbered
                        // 1 after the fact, so the repeat becomes 2.
                        if (tk2counter[nr.ToString()] == "0")
                        {
                            ctrs[Convert.ToInt32(tk2index[nr.ToString()])] = 1;
                            tk2counter[nr.ToString()] = "1";
                        }
                        tk2counter[nr.ToString()] = Convert.ToString(Convert.ToInt32(tk2counter[nr.ToString()]) + 1);
                        ctrs[i] = Convert.ToUInt16(tk2counter[nr.ToString()]);
                    }
                    else
                    {
                        tk2counter[nr.ToString()] = "0";
                        tk2index[nr.ToString()] = Convert.ToString(i);
                    }
                    i++;
                }

                // Second run to collect index,
                i = 0;
                foreach (ushort nr in _flags_descriptors)
                {
                    if (nr == 0)
                    {
                        i++;
                        continue;
                    }
                    string w_value = Misc.SlptrToString((Sl.SLPTR)nr);
                    if (ctrs[i] > 0)
                    {
                        w_value = w_value + " " + ctrs[i];
                    }
                    w_value = w_value.Replace(" ", "_");
                    indexToFlag[i] = w_value;
                    // A name that is already taken is logged and keeps its first index.
                    if (flagToIndex.ContainsKey(w_value))
                    {
                        Logger.Msg("panic, key " + w_value + " already contained", Logger.LogLevel.NOSAVE);
                    }
                    else
                    {
                        flagToIndex.Add(w_value, (byte)i);
                    }
                    i++;
                }
            }
        }

        public bool Match(ushort maj, ushort min)
        {
            // Compares against the runtime type name with the minor in decimal, so hex-named or
            // lowercase p_ types never match.
            return "DranoZa.P_" + maj.ToString() + "_" + min.ToString() == ToString();
        }

        /// <summary>
        /// Strips the namespace prefix and splits the type name on underscores. A minor part of
        /// exactly four characters is read as hex, so P_1_00A1 gives 161 and a four-digit decimal
        /// such as 1234 is also read as hex. Other parts parse as decimal, giving 0 on failure.
        /// </summary>
        private ushort GetMajMin(byte idx)
        {
            string[] words2;
            words2 = ToString().Replace("DranoZa.P_", "").Replace("DranoZa.p_", "").Split('_');

            ushort ret = 0;
            if (idx == 1 && words2[1].Length == 4)
            {
                try
                {
                    ret = Convert.ToUInt16(words2[1], 16);
                }
                catch (Exception)
                {
                    Logger.Msg("Cannot parse product " + ShortName + " idx " + idx.ToString(), Logger.LogLevel.SAVE);
                }
            }
            else
                ushort.TryParse(words2[idx], out ret);
            return ret;
        }
        public ushort Major
        {
            get { return GetMajMin(0); }
        }
        public ushort Minor
        {
            get { return GetMajMin(1); }
        }
        private void InitConfigurables()
        {
            // Order matters: Configurables creates the standard categories that later steps can
            // build on, and flattening comes last so it sees every added variable.
            PreConfigurables();
            Configurables();
            PostConfigurables();
            CompleteFlatList(cat_root);
        }
        /// <summary>
        /// Depth-first: categories go to flat_cats and are descended into, other entries go to
        /// flat_list. Outside Bearbeitungsmodus every visited entry, category or not, is made
        /// non-programmable.
        /// </summary>
        private void CompleteFlatList(DtCat cat)
        {
            // Construct a flat list on the fly, frm the structured list
            // this flatlist will remain valid as long as no further variables will be added
            foreach (Dt d in cat.list)
            {
                if (d is DtCat)
                {
                    flat_cats.Add(d);
                    CompleteFlatList((DtCat)d);
                }
                else
                {
                    flat_list.Add(d);
                }

                if (!textio.Bearbeitungsmodus)
                {
                    d.IsProgrammable = false;
                }
            }
        }

        protected virtual void PreConfigurables()
        {

        }

        protected virtual void Configurables()
        {
            // Parameters are programmable only in Bearbeitungsmodus. The documentation category is
            // added with priority 99, the others with -1, and it is excluded from printing.
            cat_param = (DtCatDefaults)cat_root.AddPrio(new DtCatDefaults(CATID.PARAMS), -1);
            if (!textio.Bearbeitungsmodus)
            {
                cat_param.IsProgrammable = false;
            }
            else
            {
                cat_param.IsProgrammable = true;
            }
            cat_status = (DtCatHF)cat_root.AddPrio(new DtCatHF(CATID.STATUS), -1);
            cat_counters = (DtCat)cat_root.AddPrio(new DtCat(CATID.COUNTERS), -1);
            cat_doc = (DtCat)cat_root.AddPrio(new DtCat(CATID.DOC), 99);
            cat_doc.printable = false;
        }

        protected virtual void PostConfigurables()
        {
        }

        public DtCat Config
        {
            get
            {
                return this.cat_root;
            }
        }

        // This is a virtual property, will be defined in every P_1_23
        public virtual string ShortName { get { return ""; } }

        // This is a virtual property, will be defined in every P_1_23
        public virtual string LongName { get { return ""; } }

        /// <summary>
        /// Tries type names in order: P_major_minor with a decimal minor, then with a four-digit
        /// hex minor, and with an admin cable the same two forms with lowercase p_. For 1 and 161
        /// that is P_1_161, then P_1_00A1. Returns null when no type is found or construction
        /// fails, showing an alert only if flShowAlert is set.
        /// </summary>
        public static TProduct Find(ushort maj, ushort min, bool flShowAlert = false)
        {
            Type type;
            type = Type.GetType("DranoZa.P_" + maj + "_" + min, false);
            if (type == null)
            {
                type = Type.GetType("DranoZa.P_" + maj + "_" + min.ToString("X4"), false);
            }
            if ((textio.IsAdminCable) && (type == null))
            {
                type = Type.GetType("DranoZa.p_" + maj + "_" + min, false);
                if (type == null)
                {
                    type = Type.GetType("DranoZa.p_" + maj + "_" + min.ToString("X4"), false);
                }
            }
            if (type == null)
            {
                if (flShowAlert)
                    AlertBox.WriteModal(L10n.L("This device is not supported") + "\r\n" + maj + ":" + min);
                return null;
            }
            try
            {
                // Runs the product constructor, which builds its IO object and base categories.
                return (TProduct)Activator.CreateInstance(type);
            }
            catch (Exception ex)
            {
                Logger.Msg("product instantiation exception: " + ex.Message, Logger.LogLevel.NOSAVE);
                if (flShowAlert)
                    AlertBox.WriteModal(L10n.L("Device driver problem detected") + "\r\n" + maj + ":" + min + "\r\n\r\n" + ex.Message);
            }
            return null;
        }

        public virtual string Warning
        {
            get { return null; }
        }

        public virtual string ModuleName()
        {
            return this.ShortName;
        }
    }
}
