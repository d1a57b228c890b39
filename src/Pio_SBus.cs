/*
 * Downloads machine tables from a product over the SBus link, stores the replies in configuration
 * variables, and writes changed variables back. Requests wait in a FIFO queue, and dm_continue is
 * the only place that takes one off. dm_continue sends exactly one packet per step, and each reply
 * callback calls it again, so only one request is in flight at a time. A table is first resolved
 * through GETDATADESC into a list of nkeys, with per-position occurrence counts and variable
 * slots. After that it is fetched either as a whole block of scalars or entry by entry as byte
 * arrays or strings. Saving prompts for token costs, requests authorization that is reused for 55
 * seconds, and sends each variable's update packet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SlCmd = Sl.SLCMD;
using SlData = Sl.SLDATA;
using SlPtr = Sl.SLPTR;

namespace DranoZa
{
    /// <summary>
    /// The queue and the per-table dictionaries live for the life of this instance and are only
    /// reset by OnClose, which clears the queue alone. Descriptors learned once are reused by every
    /// later download.
    /// </summary>
    public class Pio_SBus : ProductIO
    {
        public bool dm_verbose;

        // List of download queue items
        private readonly List<DlRQ> download_queue = new List<DlRQ>();

        /// <summary>
        /// Master list of Machine Table Descriptors (MTD)
        /// includes status flags in MSB
        /// </summary>

        protected internal List<ushort> master_descriptors = new List<ushort>();

        /// <summary>
        /// Machine table storage
        /// </summary>

        private readonly Dictionary<ushort, ushort[]> machine_tables = new Dictionary<ushort, ushort[]>();

        /// <summary>
        /// Keyed like machine_tables, with one entry per position. Each entry counts how many
        /// earlier positions in the same table hold the same nkey: 0 for the first, 1 for the
        /// second, and so on.
        /// </summary>
        private readonly Dictionary<ushort, ushort[]> occurence_tables = new Dictionary<ushort, ushort[]>();


        /// <summary>
        /// Dictionary Stores table Loaded
        /// Dictonary value is an array
        /// own by key's tableId
        /// </summary>

        private readonly Dictionary<ushort, Dt[]> machine_table_vars = new Dictionary<ushort, Dt[]>();

        /// <summary>
        /// Stores bits per number in machine tables
        /// </summary>

        private readonly Dictionary<ushort, byte> bit_sizes = new Dictionary<ushort, byte>();

        /// <summary>
        /// Area are to store bare/broadcasted flags_status
        /// </summary>

        private byte[] flags_bare = new byte[1];

        // Class for Storage of the downloads
        protected class DlRQ
        {
            /// <summary>
            /// Table id as sent to the machine. It may carry flag bits such as the default or range
            /// flag; the code masks them off to find the base table.
            /// </summary>
            internal SlData table;
            /// <summary>
            /// Either the nkey of a single entry or SlPtr.ALL for a whole table.
            /// </summary>
            internal SlPtr nkey;
            /// <summary>
            /// Position of the nkey inside the table's descriptor list. A value of -1 means it is
            /// not yet resolved, and download_data searches for it.
            /// </summary>
            internal int table_index;
            /// <summary>
            /// When true, entries already loaded or already holding a default are downloaded again
            /// instead of skipped.
            /// </summary>
            internal bool flReload;

            // optional: stores data
            internal byte[] data;

            /// <summary>
            /// Prepared Download Queue Entry
            /// </summary>
            /// <param name="t">Machine Table SlData</param>
            /// <param name="n">nkey / Kableconfig ID</param>
            /// <param name="i">key_index</param>
            /// <param name="r">reload</param>
            public DlRQ(SlData t, SlPtr n, int i, bool r)
            {
                // The data field is left null here and set to an empty array by download_data
                // before any byte-array query is sent.
                table = t;
                nkey = n;
                table_index = i;
                flReload = r;
            }

            /// <summary>
            /// Formats the table id and nkey as hexadecimal, at least four digits each, separated
            /// by a colon. It is used only in log messages.
            /// </summary>
            public string dumpName()
            {
                // Dump Slink Download RQ
                return Convert.ToUInt32(table).ToString("X4") + ":" + Convert.ToUInt32(nkey).ToString("X4");
            }
        }

        /// <summary>
        /// Set by requestAll and cleared by DownloadCustom. It decides whether dm_continue reports
        /// progress and hides the progress display when the queue runs empty.
        /// </summary>
        private bool flShowProgress;
        /// <summary>
        /// Becomes true once the master descriptor list has been received. After that DownloadAll
        /// skips the GETDATADESC request.
        /// </summary>
        private bool flMDLoaded;
        /// <summary>
        /// The last table that requestAll enqueued. When dm_continue dequeues a request for this
        /// table, it unlocks the UI and raises the all-loaded event.
        /// </summary>
        private ushort uiUnlockTable;
        /// <summary>
        /// Set permanently once the machine rejects AUTHORIZE; after that no further authorization
        /// is attempted.
        /// </summary>
        private bool flIgnoreAuthorization;
        private bool flAuthorized;

        /// <summary>
        /// Local time of the last successful authorization. It is compared with AUTHORIZATION_S, in
        /// seconds, to decide whether to authorize again.
        /// </summary>
        private DateTime timeAuthorized;
        private const uint AUTHORIZATION_S = 55;
        /// <summary>
        /// The last variable passed to Save. Its write reply unlocks the UI.
        /// </summary>
        private Dt uiUnlockVar;

        /// <summary>
        /// got_scalars callback, handling kable version scalars
        /// </summary>
        /// <param name="rpkt">Reply packet</param>
        private void cb_got_scalars(SlinkPacket rpkt)
        {
            ((ProductSbus)product).Timeout = (rpkt.Cmd == (int)SlCmd.IOERROR);
            // Records whether the link timed out, then accepts only a GETDATA reply. On any other
            // reply the result is dropped and the queue moves on.
            if (!rpkt.CheckCmd(SlCmd.GETDATA, fl_error_ack: true))
            {
                // go for next
                dm_continue();
                return;
            }

            // Assoc carries the DlRQ that was attached when the GETDATA request was sent in
            // download_data.
            DlRQ rq = (DlRQ)rpkt.Assoc;
            // Masking with 0x3FFF clears the two top bits, so the default and range variants both
            // map onto the base table's descriptors.
            ushort raw_table = (ushort)((ushort)rq.table & 0x3FFF);
            if (!machine_tables.ContainsKey(raw_table))
            {
                Logger.Msg("panic, unknown table " + raw_table, Logger.LogLevel.NOSAVE);
                dm_continue();
                return;
            }
            // These four lookups rely on cb_got_descriptors having filled all the per-table
            // dictionaries for raw_table together.
            ushort[] nkey_list = machine_tables[raw_table];
            ushort[] occurence_list = occurence_tables[raw_table];
            List<DtCat> change_queue = new List<DtCat>();
            Dt[] var_list = machine_table_vars[raw_table];

            DtCat tabcat = product.Config.LookupMachineTable((SlData)raw_table);

            bool flBoolean = false;
            byte bytes_per_number = 0;
            byte bits_per_number = 0;
            // Bit 0x4000 marks a min/max reply. Each entry then holds two numbers of the width
            // recorded earlier in bit_sizes.
            bool fl_range = ((ushort)rq.table & 0x4000) != 0;

            if (fl_range)
            {
                // A range reply can only be decoded after a plain value reply has stored the
                // table's bit width.
                if (!bit_sizes.ContainsKey(raw_table))
                {
                    Logger.Msg("dropping minmax values. table " + raw_table + " not known", Logger.LogLevel.NOSAVE);
                    dm_continue();
                    return;
                }
                // Two numbers per entry. For example, a recorded width of 16 bits gives 2*16/8 = 4
                // bytes: a 16-bit minimum followed by a 16-bit maximum.
                bytes_per_number = (byte)(2 * bit_sizes[raw_table] / 8);
            }
            else
            {
                // detect boolean
                if (rpkt.Length < nkey_list.Length)
                {
                    // A reply shorter than one byte per key is read as a bitmap of one bit per
                    // key, which needs (n+7)>>3 bytes. For example, 20 keys need 27>>3 = 3 bytes,
                    // so a 2-byte reply is rejected.
                    if (((nkey_list.Length + 7) >> 3) > rpkt.Length)
                    {
                        Logger.Msg("Invalid bool data size " + nkey_list.Length + ", got " + rpkt.Length, Logger.LogLevel.NOSAVE);
                        dm_continue();
                        return;
                    }
                    // is boolean?
                    flBoolean = true;
                    // Boolean entries are copied as a single byte holding 0 or 1.
                    bytes_per_number = 1;
                    bits_per_number = 1;
                }
                if (!flBoolean)
                {
                    // A non-boolean reply must hold exactly 1, 2 or 4 bytes per key. For example,
                    // 10 keys with 20 bytes gives 2 bytes per number, which is 16 bits.
                    if (rpkt.Length != nkey_list.Length && rpkt.Length != (nkey_list.Length * 2) && rpkt.Length != (nkey_list.Length * 4))
                    {
                        Logger.Msg("Invalid integer data size " + rpkt.Length + " data map length " + nkey_list.Length + " table " + raw_table, Logger.LogLevel.NOSAVE);
                        dm_continue();
                        return;
                    }
                    bytes_per_number = (byte)(rpkt.Length / nkey_list.Length);
                    bits_per_number = (byte)(8 * bytes_per_number);
                }
                // A table's width, once recorded, must match every later reply. A different width
                // aborts this table, and the log message reports a possible disconnected cable.
                if (bit_sizes.ContainsKey(raw_table))
                {

                    if (bit_sizes[raw_table] != bits_per_number)
                    {
                        Logger.Msg("bits_per_number mismatch in table " + raw_table + " cable disconnected?", Logger.LogLevel.NOSAVE);
                        dm_continue();
                        return;
                    }
                }
                else
                {
                    // When the reply is exactly 4 bytes long, no width is recorded for the table.
                    if (rpkt.Length != 4)
                    {
                        bit_sizes.Add(raw_table, bits_per_number);
                    }
                }
            }

            // Holds the raw bytes of one entry. The same buffer is refilled for every key in the
            // loop below.
            byte[] bss = new byte[bytes_per_number];

            // i : index of current value returned from machine
            // num : uint16 corresponding to its nkey in the config
            for (int i = 0; i < nkey_list.Length; i++)
            {
                ushort num = nkey_list[i];
                // A zero nkey marks a position with no variable, so its slot is skipped.
                if (num == 0)
                {
                    continue; // no further processing for 0 value
                }

                /// COPY VALUE
                /// 1. flBoolean = if bool, just one bit either 0 or 1
                /// 2. otherwise copy bytes_per_number bytes (min and max part for fl_range)

                if (flBoolean)
                {
                    // Bits are taken LSB first within each byte. For example, key index 10 reads
                    // byte 10>>3 = 1, bit 10&7 = 2.
                    if ((i >> 3) >= rpkt.Length)
                    {
                        Logger.Msg("panic! bool data too short (" + rpkt.Length + ")", Logger.LogLevel.NOSAVE);
                        break;
                    }
                    bss[0] = (byte)(((rpkt.Data[i >> 3] & (1 << (i & 0x7))) != 0 ? 1 : 0));
                }
                else
                {
                    // Entry i occupies bytes i*bytes_per_number up to, but not including,
                    // (i+1)*bytes_per_number. A short reply stops the loop, and the entries
                    // already decoded are kept.
                    if (((i + 1) * bytes_per_number) > rpkt.Length)
                    {
                        Logger.Msg("panic! int data too short (" + rpkt.Length + ")", Logger.LogLevel.NOSAVE);
                        break;
                    }
                    Misc.Ba2ba(rpkt.Data, i * bytes_per_number, bss, 0, bytes_per_number);
                }

                Dt var = null;
                // A default-flagged table only fills MachineDefaultValue on variables already
                // cached from the value table's download. It never looks up or creates variables.
                if ((rq.table & SlData.DEFAULT_MASK) != 0)
                {
                    var = var_list[i];
                    if (var == null)
                    {
                        Logger.Msg("default value for unknown key " + nkey_list[i].ToString("X") + " occ " + occurence_list[i] + " table " + raw_table + " (" + ((SlPtr)nkey_list[i]).ToString() + ")", Logger.LogLevel.NOSAVE);
                    }
                    else
                    {
                        var.MachineDefaultValue = bss;
                        var.RaiseLoaded();
                    }
                }
                else
                if (fl_range)
                {
                    var = var_list[i];
                    if (var == null)
                    {
                        Logger.Msg("minmax values for unknown key " + nkey_list[i].ToString("X") + " occ " + occurence_list[i] + " table " + raw_table + " (" + ((SlPtr)nkey_list[i]).ToString() + ")", Logger.LogLevel.NOSAVE);
                    }
                    else
                    {
                        uint ll; uint ul;
                        // Halving gives the width of one number. For example, 4 bytes become case
                        // 2, so two little-endian 16-bit values are read: the minimum at offset 0
                        // and the maximum at offset 2.
                        switch (bytes_per_number >> 1)
                        {
                            case 1:
                                ll = bss[0];
                                ul = bss[1];
                                break;
                            case 2:
                                ll = Misc.Ba2le16(bss, 0);
                                ul = Misc.Ba2le16(bss, 2);
                                break;
                            case 4:
                                ll = Misc.Ba2le32(bss, 0);
                                ul = Misc.Ba2le32(bss, 4);
                                break;
                            default:
                                Logger.Msg("invalid minmax bytes_per_number", Logger.LogLevel.NOSAVE);
                                dm_continue();
                                return;
                        }
                        // Range data is only accepted for DtNumber variables. The raw machine
                        // numbers are passed through m2h before becoming the limits.
                        DtNumber dn = (DtNumber)var;
                        dn.SetMinMax(dn.m2h(ll), dn.m2h(ul));
                        var.RaiseLoaded();
                    }
                }
                else
                {
                    // A variable cached from an earlier download of this table is reused without a
                    // new configuration lookup.
                    if (var_list[i] != null)
                    {
                        var = var_list[i];
                    }
                    else
                    {
                        // Looks up the configuration variable by nkey and table using the
                        // FIRST_NOT_LOADED search mode.
                        var = product.Config.GetVar((SlPtr)nkey_list[i], (SlData)raw_table, DtCat.SEARCHMODE.FIRST_NOT_LOADED);

                        // For a dynamic category, an unknown key creates a new DtBool or DtInt,
                        // depending on whether the reply was a bitmap. The new variable is marked
                        // as added dynamically and put into the product's flat list once.
                        if (var == null && tabcat != null && tabcat.dynamic)
                        {
                            if (flBoolean)
                            {
                                var = tabcat.Add(new DtBool((SlPtr)nkey_list[i]));
                            }
                            else
                            {
                                var = tabcat.Add(new DtInt((SlPtr)nkey_list[i]));
                            }
                            if (var != null)
                            {
                                var.addedDynamically = true;
                                if (!product.flat_list.Contains(var))
                                {
                                    product.flat_list.Add(var);
                                }
                            }
                        }
                        // Keys still without a variable are logged with their occurrence count and
                        // skipped. Their slot stays null, so the lookup is repeated on the next
                        // download.
                        if (var == null)
                        {
                            Logger.Msg("unknown key " + nkey_list[i].ToString("X") + " occ " + occurence_list[i] + " table " + raw_table + " (" + ((SlPtr)nkey_list[i]).ToString() + ")", Logger.LogLevel.NOSAVE);
                            continue;
                        }
                        // Caches the variable in its slot so later default, range and reload
                        // requests for this position find it.
                        var_list[i] = var;
                    }

                    product.io.RaiseAddVar(var);

                    // Collects each affected category once, so its grid row is refreshed a single
                    // time after the loop.
                    if (!change_queue.Contains(var.cat))
                    {
                        change_queue.Add(var.cat);
                    }

                    // Stores the table position so ReloadVar can later build a request without
                    // searching again.
                    var.tpos = i;

                    // An exception while assigning or announcing one value is swallowed, so the
                    // remaining keys still load.
                    try
                    {
                        var.machineTable = raw_table;
                        var.MachineValue = bss;
                        var.RaiseLoaded();
                    }
                    catch (Exception) { }
                }
            }

            // Only categories that have a row are refreshed; the row is treated as a
            // MultiGrid.Group.
            foreach (DtCat cat in change_queue)
            {
                if (cat.row != null)
                {
                    ((MultiGrid.Group)cat.row).ChildUpdated();
                }
            }

            // For the flags table, the whole raw reply is also kept in flags_bare. A cloned copy
            // replaces it when Misc.BaCmp reports true against the stored bytes.
            if (raw_table == (ushort)SlData.RTFLAGS)
            {
                if (Misc.BaCmp(flags_bare, rpkt.Data))
                {
                    Logger.Msg("updating flags " + product.ShortName + "/" + product.address, Logger.LogLevel.NOSAVE);
                    flags_bare = (byte[])rpkt.Data.Clone();
                }
            }
            // Announces the finished table, then hands control back to the queue for the next
            // request.
            product.RaiseTableDownload((SlData)raw_table);
            dm_continue();
        }

        /// <summary>
        /// Get Variable Instance targeted by a download queue entry
        /// </summary>
        /// <param name="rq">DownloadRQ</param>
        /// <returns>Dt</returns>
        private Dt get_target_ba(DlRQ rq)
        {
            // Masks with 0x7FFF, clearing only the top bit, so table ids carrying 0x4000 keep
            // their own dictionary entries here.
            ushort raw_table = (ushort)((ushort)rq.table & 0x7FFF);
            ushort[] nkey_list = machine_tables[raw_table];
            // A default value can only go to a variable already cached at this position. Only the
            // value path looks one up and caches it.
            if ((rq.table & SlData.DEFAULT_MASK) == SlData.DEFAULT_MASK)
            {
                if (machine_table_vars[raw_table][rq.table_index] == null)
                {
                    Logger.Msg("no target for default value " + raw_table.ToString("X") + "/" + rq.nkey.ToString("X"), Logger.LogLevel.NOSAVE);
                    return null;
                }
                return machine_table_vars[raw_table][rq.table_index];
            }
            if (machine_table_vars[raw_table][rq.table_index] == null)
            {
                // The lookup result is cached even when it is null, so the slot is searched again
                // on a later call.
                Dt var = product.Config.GetVar((SlPtr)nkey_list[rq.table_index], (SlData)raw_table, DtCat.SEARCHMODE.FIRST_NOT_LOADED);
                machine_table_vars[raw_table][rq.table_index] = var;
                if (var == null)
                {
                    Logger.Msg("ignoring unknown ba/string " + nkey_list[rq.table_index].ToString("X"), Logger.LogLevel.NOSAVE);
                    return null;
                }
                // The variable records the table id exactly as sent, including any flag bits,
                // together with its position.
                var.machineTable = (ushort)rq.table;
                var.tpos = rq.table_index;
                return var;
            }
            return machine_table_vars[raw_table][rq.table_index];
        }

        /// <summary>
        /// Prepare download of byte arrays/Strings for downloadlist in rq
        /// </summary>
        /// <param name="rq"></param>

        private void prepare_ba_downloads(DlRQ rq)
        {
            // Turns one SlPtr.ALL request into one queued request per non-zero nkey, each with its
            // position already resolved and reload off.
            ushort raw_table = (ushort)((ushort)rq.table & 0x7FFF);
            ushort[] nkey_list = machine_tables[raw_table];

            for (int i = 0; i <= nkey_list.Length - 1; i++)
            {
                if (nkey_list[i] != 0)
                {
                    if ((rq.table & SlData.DEFAULT_MASK) != SlData.DEFAULT_MASK)
                    {
                        // Unless reloading, value entries whose variable is already loaded are
                        // skipped, and so are default entries whose variable already holds a
                        // default. Entries with an empty slot are always queued.
                        if (!rq.flReload && machine_table_vars[raw_table][i] != null && machine_table_vars[raw_table][i].loaded)
                        {
                            continue;
                        }
                    }
                    else
                    {
                        if (machine_table_vars[raw_table][i] != null && !rq.flReload && machine_table_vars[raw_table][i].HasDefault)
                        {
                            continue;
                        }
                    }
                    // Requests are queued without continuing. The single dm_continue after the
                    // loop then starts the first of them.
                    dm_enqueue(new DlRQ(rq.table, (SlPtr)nkey_list[i], i, false), false);
                }
            }
            dm_continue();
        }

        /// <summary>
        /// Download of variables in the machine adreesse when local mode is activated
        /// </summary>
        /// <param name="rq">DownloadRQ</param>
        private void download_data(DlRQ rq)
        {
            RaiseInfo(L10n.Lu("downloading data"));
            // Without the single-values flag, the whole table is fetched as scalars in one GETDATA
            // request. The request carries the table id and 0xffff, and the reply is handled by
            // cb_got_scalars.
            if ((rq.table & SlData.SINGLEVALUES_MASK) != SlData.SINGLEVALUES_MASK)
            {
                G.SBusIO.Send(new SlinkPacket(product.address, (int)SlCmd.GETDATA, Misc.BaConcat(Misc.Le16mkba((ushort)rq.table), Misc.Le16mkba(0xffff)), cb_got_scalars, rq));
                return;
            }
            // SlPtr.ALL on a single-values table is expanded into per-entry requests instead of
            // being fetched directly.
            if (rq.nkey == SlPtr.ALL)
            {
                // if SlPtr.ALL always loop to get new data from Kable config with their values
                // for scalars
                prepare_ba_downloads(rq);
                return;
            }
            // find table index
            if (rq.table_index < 0)
            {
                ushort raw_table = (ushort)((ushort)rq.table & 0x7FFF);
                // The search does not stop at the first hit, so a nkey that appears more than once
                // resolves to its last position.
                for (int i = 0; i < machine_tables[raw_table].Length; i++)
                {
                    if (machine_tables[raw_table][i] == (ushort)rq.nkey)
                    {
                        rq.table_index = i;
                    }
                }
            }
            // A nkey that is not in the descriptor list is dropped, and the queue moves on.
            if (rq.table_index < 0)
            {
                Logger.Msg("unresolved table position for " + rq.table.ToString("X") + ":" + rq.nkey.ToString("X"), Logger.LogLevel.NOSAVE);
                dm_continue();
                return;
            }
            Logger.Msg("table position is " + rq.table_index + " for " + rq.dumpName(), Logger.LogLevel.NOSAVE);
            // Starts an empty buffer so do_ba_query sends its first query without an offset, and
            // the replies can be appended to it.
            rq.data = new byte[0];
            /// ba/string downlaods
            do_ba_query(rq);
        }

        /// <summary>
        /// Get Machine Table descriptors, callback and store value in specified table
        /// </summary>
        /// <param name="pkt">Reply packet</param>
        private void cb_got_descriptors(SlinkPacket pkt)
        {
            // send single value requests "how many nums [-list]"
            ((ProductSbus)product).Timeout = (pkt.Cmd == (int)SlCmd.IOERROR);
            DlRQ rq = (DlRQ)pkt.Assoc;

            // something is wrong -> abort
            if (!pkt.CheckCmd(SlCmd.GETDATADESC, fl_error_ack: true) || (pkt.Length % 2) != 0)
            {
                dm_continue();
                return;
            }
            if (pkt.Length == 0)
            {
                Logger.Msg("empty data table! " + Convert.ToUInt32(rq.table).ToString("X4"), Logger.LogLevel.NOSAVE);
                dm_continue();
                return;
            }
            // All three per-table entries are replaced together with arrays of the same length,
            // one slot per descriptor. Any cached variables for this table are lost.
            machine_tables[(ushort)rq.table] = new ushort[pkt.Length / 2];
            occurence_tables[(ushort)rq.table] = new ushort[pkt.Length / 2];
            machine_table_vars[(ushort)rq.table] = new Dt[pkt.Length / 2];
            Dictionary<SlPtr, uint> tcnt = new Dictionary<SlPtr, uint>();
            // Counts repeats as it scans. For example, descriptors [5,7,5] give occurrences
            // [0,0,1].
            for (int i = 0; i <= pkt.Length / 2 - 1; i++)
            {
                ushort val = Misc.Ba2le16(pkt.Data, (i * 2));
                machine_tables[(ushort)rq.table][i] = val;
                if (!tcnt.ContainsKey((SlPtr)val))
                {
                    tcnt[(SlPtr)val] = 0;
                }
                else
                {
                    tcnt[(SlPtr)val] += 1;
                }
                occurence_tables[(ushort)rq.table][i] = (ushort)tcnt[(SlPtr)val];
            }
            // The descriptors of the flags table are also handed to the product.
            if (rq.table == SlData.RTFLAGS)
            {
                /// scan Machine Flags Descriptor
                product.FlagsDescriptors = machine_tables[(ushort)rq.table];
            }
            // Continues the same request right away now that its table is known, without going
            // back through the queue.
            download_data(rq);
        }

        /// <summary>
        /// got_ba_data callback, handling values[list]
        /// </summary>
        /// <param name="rpkt">Reply packet</param>
        public void got_ba_data(SlinkPacket rpkt)
        {
            ((ProductSbus)product).Timeout = (rpkt.Cmd == (int)SlCmd.IOERROR);
            DlRQ rq = (DlRQ)rpkt.Assoc;
            // 34 ansqer & 33 store data in ram before send it

            if (rpkt.Cmd == (int)SlCmd.GETDATA) /// 33
            {
                // A GETDATA reply carries the last chunk. It is appended to the chunks collected
                // so far, and the whole buffer becomes the value or default.
                rq.data = Misc.BaConcat(rq.data, rpkt.Data);
                Dt var = get_target_ba(rq);
                if (var == null)
                {
                    Logger.Msg("panic! no variable found for " + rq.dumpName() + " dropping data", Logger.LogLevel.NOSAVE);
                    dm_continue();
                    return;
                }

                // The default flag in the table id decides whether the bytes fill
                // MachineDefaultValue or MachineValue.
                if ((rq.table & SlData.DEFAULT_MASK) != 0 /* default */)
                {
                    Logger.Msg(var.FullName + " default stored with " + rq.data.Length, Logger.LogLevel.NOSAVE);
                    var.MachineDefaultValue = rq.data;
                }
                else
                {
                    Logger.Msg(var.FullName + " value stored with " + rq.data.Length, Logger.LogLevel.NOSAVE);
                    var.MachineValue = rq.data;
                }
                product.io.RaiseAddVar(var);
                var.RaiseLoaded();
            }
            else if (rpkt.Cmd == (int)SlCmd.GETDATACNT) /// 34
            {
                ///  already store the value/defaultvalue in rq.data byte array
                rq.data = Misc.BaConcat(rq.data, rpkt.Data);
                do_ba_query(rq);
                return;
            }
            else
            {
                // Any other reply is logged as a hex dump, with the raw request if one is
                // attached. The entry is then abandoned and the queue moves on.
                Logger.Msg("communication problem on " + rq.dumpName() + " " + Misc.Hexdump(rpkt.Raw) + "\r\nin response to " + (rpkt.rqPacket?.ToString() != null ? Misc.Hexdump(rpkt.rqPacket.Raw) : "no query"), Logger.LogLevel.NOSAVE);
                RaiseInfo(L10n.L("connection problem"));
            }
            dm_continue();
        }

        /// <summary>
        /// Send packet to download a ba-andor-string value
        /// </summary>
        /// <param name="rq">DownloadRQ</param>
        private void do_ba_query(DlRQ rq)
        {
            // Without a resolved position nothing is sent and dm_continue is not called, so the
            // queue stops here until something else calls dm_continue.
            if (rq.table_index < 0)
            {
                Logger.Msg("panic! unresolved table_index of " + rq.dumpName(), Logger.LogLevel.NOSAVE);
                return;
            }
            // The header holds the table id and then either the table position or the nkey, chosen
            // by product.fl_index_value. Both are written as little-endian 16-bit values.
            byte[] header = Misc.BaConcat(Misc.Le16mkba((ushort)rq.table), Misc.Le16mkba(product.fl_index_value ? (ushort)rq.table_index : (ushort)rq.nkey));

            byte[] cmd_body = null;

            // if no values added get value from machine via GETDATA
            if (rq.data.Length != 0)
            {
                cmd_body = Misc.BaConcat(header, Misc.Le16mkba((ushort)rq.data.Length));
            }
            else
            {
                // GETDATA create cmd_body 
                cmd_body = header;
            }
            SlinkPacket pkt = new SlinkPacket(product.address, (int)SlCmd.GETDATA, cmd_body, got_ba_data, rq);

            G.SBusIO.Send(pkt);
        }

        /// <summary>
        /// Add download request and continue download machine
        /// </summary>
        /// <param name="rq">DownloadRQ</param>
        /// <param name="fl_emit_continue">emit continue</param>
        private void dm_enqueue(DlRQ rq, bool fl_emit_continue)
        {
            // Requests are appended at the end, and dm_continue always takes from the front, so
            // downloads run in the order they were queued.
            download_queue.Add(rq);
            if (fl_emit_continue)
            {
                dm_continue();
            }
        }

        /// <summary>
        /// Download Machine main
        /// </summary>
        private void dm_continue()
        {
            DlRQ rq = null;
            // An empty queue ends the run: the progress display is hidden if it was shown, and
            // completion is reported.
            if (download_queue.Count == 0)
            {
                // queue is empty, hide progress
                if (flShowProgress)
                {
                    RaiseProgress(-1);
                }

                RaiseInfo(L10n.Lu("download complete"));
                return;
            }
            do
            {
                try
                {
                    rq = download_queue[0];
                    download_queue.RemoveAt(0);
                }
                catch (Exception)
                {
                    return;
                }
                // The UI is unlocked when the last table queued by requestAll is dequeued. This
                // happens before that table's own reply has arrived.
                if (rq.table == (SlData)uiUnlockTable)
                {
                    RaiseUILock(false);
                    RaiseAllLoaded();
                }
                if (flShowProgress)
                {
                    // using master_descriptors as a base
                    RaiseProgress(100 * (master_descriptors.Count - download_queue.Count) / (master_descriptors.Count + 1));
                }

                // A table without either top-bit flag whose descriptors are unknown first needs
                // GETDATADESC. The same request travels with the packet and is resumed in
                // cb_got_descriptors.
                if ((rq.table & (SlData)0xC000) == 0 && !machine_tables.ContainsKey((ushort)rq.table))
                {
                    // we need a machine_table -> request all descriptors
                    G.SBusIO.Send(new SlinkPacket(product.address, (int)SlCmd.GETDATADESC, Misc.Le16mkba((ushort)rq.table), cb_got_descriptors, rq));
                    return;
                }
                // A default-flagged request whose base table, the id without its top bit, has no
                // descriptors is skipped. This is the only case in which the loop moves on to the
                // next request.
                if ((rq.table & SlData.DEFAULT_MASK) == SlData.DEFAULT_MASK && !machine_tables.ContainsKey((ushort)((ushort)rq.table & 0x7FFF)))
                {
                    Logger.Msg("defaults for table " + rq.table.ToString("X") + " present but no target table", Logger.LogLevel.NOSAVE);
                    continue;
                }

                // Every other case sends exactly one request and returns. The reply callback calls
                // dm_continue again.
                download_data(rq);
                return;
            }
            while (download_queue.Count > 0);

        }


        /// <summary>
        /// Request all machine tables
        /// </summary>
        private void requestAll()
        {
            // Without master descriptors there is nothing to queue, and dm_continue is not called.
            if (master_descriptors.Count <= 0)
            {
                return;
            }
            flShowProgress = true;
            foreach (ushort table in master_descriptors)
            {
                SlData key = (SlData)table;
                // Only tables without descriptors are queued as whole-table requests. If all are
                // known, nothing is queued and uiUnlockTable keeps its earlier value.
                if (!machine_tables.ContainsKey((ushort)key))
                {
                    dm_enqueue(new DlRQ(key, SlPtr.ALL, -1, false), false);
                    uiUnlockTable = (ushort)key;
                }
            }
            dm_continue();

        }


        /// <summary>
        /// Download All => Local mode download machine
        /// </summary>
        internal override void DownloadAll()
        {
            // Once the master list is known, the GETDATADESC request with an empty body is skipped
            // and the table downloads start directly.
            if (flMDLoaded)
            {
                Logger.Msg(product.ShortName + "/" + product.address + " descriptors already known", Logger.LogLevel.NOSAVE);
                requestAll();
                return;
            }
            // The UI stays locked until dm_continue reaches the last queued table, or until the
            // master-list request fails.
            RaiseUILock(true);

            G.SBusIO.Send(new SlinkPacket(product.address, (int)SlCmd.GETDATADESC, (byte[])null, (SlinkPacket rpkt) =>
            {

                if (!rpkt.CheckCmd(SlCmd.GETDATADESC, fl_error_ack: true) || (rpkt.Length % 2) != 0)
                {
                    RaiseUILock(false);
                    RaiseInfo(L10n.L("connection problem"));
                    return;
                }
                // Each pair of bytes in the reply is one little-endian table id. Any id carrying
                // the default flag tells the product that default values exist.
                flMDLoaded = true;
                // 2 Byte resembling names of our Descriptors;

                for (int i = 0; i <= rpkt.Length / 2 - 1; i++)
                {
                    ushort table = Misc.Ba2le16(rpkt.Data, (i * 2));
                    master_descriptors.Add(table);
                    if ((table & (ushort)SlData.DEFAULT_MASK) == (ushort)SlData.DEFAULT_MASK)
                    {
                        product.fl_default_values = true;
                    }
                }
                requestAll();
            }, null));
        }

        /// <summary>
        /// Queue download of the given variables
        /// </summary>
        /// <param name="customVars"></param>
        /// <param name="flReload"></param>
        internal override void DownloadCustom(List<VarDesc> customVars, bool flReload = false)
        {
            foreach (VarDesc desc in customVars)
            {
                // A variable is queued when reload is requested or when its table has no
                // descriptors yet. Known tables are otherwise left alone, and progress is not
                // shown for this path.
                if (flReload || !machine_tables.ContainsKey((ushort)desc.table))
                {
                    dm_enqueue(new DlRQ(desc.table, desc.nkey, -1, flReload), false);
                }
            }
            flShowProgress = false;
            dm_continue();
        }

        /// <summary>
        /// Reload a single variable from the machine
        /// </summary>
        /// <param name="var"></param>
        internal override void ReloadVar(Dt var)
        {
            // Reuses the table id and position stored on the variable during its last download,
            // with reload set.
            DlRQ rq = new DlRQ((SlData)var.machineTable, var.nkey, var.tpos, true);
            dm_enqueue(rq, false);
            dm_continue();
        }

        /// <summary>
        /// Try to authorize write access
        /// </summary>
        private void try_authorize()
        {
            // authorization not supported
            if (flIgnoreAuthorization)
            {
                return;
            }
            // A successful authorization is reused for AUTHORIZATION_S seconds, measured against
            // local time.
            if (flAuthorized && (DateTime.Now - timeAuthorized).TotalSeconds < AUTHORIZATION_S)
            {
                return;
            }
            // customer nr,  unix timestamp, sn/psn;
            byte[] payload = new byte[33];

            // Seconds since 1970-01-01 UTC, truncated to 32 bits.
            uint unixTimestamp = (uint)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;

            // Payload layout: customer number at bytes 0–3, timestamp at 4–7, and the serial
            // converted by Misc.Sn2ba from byte 8 on. All are little-endian.
            Misc.Le32toba((uint)G.XLN.customerNr, payload, 0);
            Misc.Le32toba(unixTimestamp, payload, 4);
            Misc.Ba2ba(Misc.Sn2ba(G.XLN.sn), payload, 8);
            G.SBusIO.Send(new SlinkPacket(product.address, (int)SlCmd.AUTHORIZE, payload, (SlinkPacket rpkt) =>
            {
                // A rejected AUTHORIZE reply disables authorization for the life of this instance.
                // It does not fail the save.
                if (!rpkt.CheckCmd(SlCmd.AUTHORIZE, fl_error_ack: true))
                {
                    flIgnoreAuthorization = true;
                    Logger.Msg(product.address + "/authorization unsupported", Logger.LogLevel.NOSAVE);
                    return;
                }
                flAuthorized = true;
                timeAuthorized = DateTime.Now;
                Logger.Msg(product.address + "/authorized", Logger.LogLevel.NOSAVE);
            }, null));
        }

        /// <summary>
        /// Save a Single variable to machine
        /// </summary>
        /// <param name="var"></param>
        private void save_variable(Dt var)
        {
            Logger.Msg(product.address + "/updating " + var.FullName, Logger.LogLevel.NOSAVE);
            // A variable with a cost first asks the user to confirm spending tokens. Declining
            // marks it FAILED and nothing is sent.
            if (var.cost > 0)
            {
                string msgbody = L10n.L("You have to pay") + " " + var.cost + " Token";
                string msgtitle = L10n.L("Enable extra function");
                MessageBoxButtons button = MessageBoxButtons.YesNo;
                DialogResult result = MessageBox.Show(msgbody, msgtitle, button);
                if (result != System.Windows.Forms.DialogResult.Yes)
                {
                    var.prgstate = PRGSTATE.FAILED;
                    product.io.SetVarPrgState(var, var.prgstate);
                    return;
                }
            }
            // The token balance is checked for every save, including free variables, where the
            // cost is 0.
            if (G.XLN.getTokensInt() < var.cost)
            {
                string msgbody = L10n.L("Insufficient Token amount");
                string msgtitle = L10n.L("Small Token Amount");
                MessageBoxButtons button = MessageBoxButtons.OK;
                MessageBox.Show(msgbody, msgtitle, button);
                var.prgstate = PRGSTATE.FAILED;
                product.io.SetVarPrgState(var, var.prgstate);
                return;
            }

            // The authorization request and the update packet are both sent here without waiting
            // between them.
            try_authorize();

            // send kable config data to machine
            G.SBusIO.Send(var.UpdatePacket(product, (SlinkPacket rpkt) =>
            {
                // Tokens are only deducted after the machine acknowledges SETDATA. A failed write
                // keeps the variable dirty.
                if (rpkt.CheckCmd(SlCmd.SETDATA, fl_error_ack: true))
                {
                    var.prgstate = ProductIO.PRGSTATE.SUCCESS;
                    var.IsDirty = false;
                    PortController.Default.Port.SubtractKableTokens(var.cost);
                }
                else
                {
                    var.prgstate = ProductIO.PRGSTATE.FAILED;
                }
                product.io.SetVarPrgState(var, var.prgstate);

                // The UI unlocks on the reply for the last variable of the Save call, whether it
                // succeeded or failed.
                if (var == uiUnlockVar)
                {
                    Logger.Msg("unlocking ui", Logger.LogLevel.NOSAVE);
                    RaiseUILock(false);
                }
            }));

        }

        /// <summary>
        /// Save variables to the machine
        /// </summary>
        /// <param name="vars">Dt</param> 
        internal override void Save(params Dt[] vars)
        {
            if (vars.Length == 0)
            {
                return;
            }
            List<Dt> lvar = new List<Dt>();
            lvar.AddRange(vars);

            // The last variable is recorded before the loop, so its write reply unlocks the UI.
            uiUnlockVar = lvar.Last();
            // Each save_variable call sends its packet right away. The variables are written in
            // the order given, without waiting for the replies.
            while (lvar.Count > 0)
            {
                save_variable(lvar[0]);
                lvar.RemoveAt(0);
            }
        }

        /// <summary>
        /// Sets isDefault = false when a Value is set after it was default before
        /// </summary>
        internal override void DefaultsStored()
        {
            foreach (Dt var in product.flat_list)
            {
                // Only displayed, loaded, programmable variables that have a default and whose
                // text differs from that default take their current machine value as their new
                // machine default.
                if (var.Displayed && var.loaded && var.IsProgrammable && var.HasDefault && !var.TextValue.Equals(var.DefaultValue))
                {
                    var.MachineDefaultValue = var.MachineValue;
                    var.RaiseLoaded();
                }
            }
        }
        /// <summary>
        /// Remove known value from Variable
        /// </summary>
        /// <param name="var"></param>
        internal override void InvalidateVar(Dt var)
        {
            if (var == null || !var.loaded)
            {
                return;
            }
            // Once loaded is false, a later SlPtr.ALL download of the variable's table queues the
            // entry again even without reload.
            var.loaded = false;
        }

        internal override void OnClose()
        {
            // Only pending requests are dropped. Tables, descriptors and cached variables stay,
            // and a reply already in flight can still call dm_continue.
            download_queue.Clear();
        }
    }
}
