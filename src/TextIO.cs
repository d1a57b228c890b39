/*
 * Drives a line-based text protocol over the serial port to read a device's parameters, write
 * changed parameters back and handshake for flashing. Connect or TxFlash start a retry timer that
 * repeats a mode-specific greeting until TextRx sees the device's confirmation; TextRx splits
 * incoming bytes into lines and dispatches them by port mode and TargetMode. A read collects "key:
 * value" lines until "Ende", and ParseData maps them onto the product's variables, remembering
 * each key's spelling in nativeKeys. A write, started by UpdateVariables, first syncs with empty
 * lines, then SendNextVar sends one variable per reply using the spellings from the preceding
 * read.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Timers;

namespace DranoZa
{
    public sealed class TextIO : IDevice
    {
        /// <summary>
        /// Target state of the exchange; TextRx interprets incoming lines differently for each.
        /// </summary>
        public enum DEVMODE
        {
            READ,
            WRITE,
            IDLE,
            FLASH
        }

        /// <summary>
        /// Binds a received text key to a native key and an occurrence index; curVal holds the last
        /// value parsed for it.
        /// </summary>
        private class VarDesc
        {
            public Sl.SLPTR nkey;

            /// <summary>
            /// Occurrence index passed to FindVarPlain to pick among several variables with the
            /// same native key, such as the three STAT_OVERLOAD_LINE counters.
            /// </summary>
            public int occ;

            public ushort curVal;

            public VarDesc(Sl.SLPTR _nkey, int _occ = 0)
            {
                nkey = _nkey;
                occ = _occ;
            }
        }

        /// <summary>
        /// Flash handshake state: line_sent is cleared on each line acknowledgement, and
        /// flash_fehler records an error reply until the next acknowledgement.
        /// </summary>
        public bool line_sent, ready_to_flash, flash_fehler;
        /// <summary>
        /// percentage and the progress event are derived from gesendete_linien out of
        /// gesamte_linien.
        /// </summary>
        public int gesamte_linien, gesendete_linien;
        public bool flash_started = false;
        public float percentage;
        public static byte[] tosend;

        /// <summary>
        /// Product found by the last read; the write, monitor and watchdog paths all use it.
        /// </summary>
        private TProduct my_product = null;

        /// <summary>
        /// Number of greetings sent before giving up; TxFlash raises it to 40.
        /// </summary>
        private uint MAX_TRIES = 5;
        private const uint TRY_DELAY_MS = 150;

        /// <summary>
        /// Maps lower-case text keys to native keys; several aliases share a native key, but each
        /// entry is its own VarDesc, so AddStack on one alias leaves the others untouched.
        /// </summary>
        private readonly Dictionary<string, VarDesc> dict = new Dictionary<string, VarDesc>() {
            { "hubist", new VarDesc(Sl.SLPTR.STROKECURRENT) },
            { "ist hubposition antrieb", new VarDesc(Sl.SLPTR.STROKECURRENT) },
            { "abschaltungen fahrtrichtung auf", new VarDesc(Sl.SLPTR.STAT_OPEN_STOP) },
            { "abschaltungen fahrtrichtung zu", new VarDesc(Sl.SLPTR.STAT_CLOSE_STOP) },
            { "ansteuerungen auf", new VarDesc(Sl.SLPTR.STAT_OPEN) },
            { "ansteuerungen zu", new VarDesc(Sl.SLPTR.STAT_CLOSE) },
            { "unterspannungsabschaltungen", new VarDesc(Sl.SLPTR.STAT_STOP_UNDERVOLTAGE) },
            { "abschaltung auf ueber endschalter", new VarDesc(Sl.SLPTR.STAT_OPEN_END_SWITCH) },
            { "abschaltung zu ueber endschalter", new VarDesc(Sl.SLPTR.STAT_CLOSE_END_SWITCH) },
            { "interruptabschaltungen", new VarDesc(Sl.SLPTR.STAT_STOP_INTERRUPT) },
            { "drehzahlsensorausfaelle", new VarDesc(Sl.SLPTR.STAT_HALL_FAIL) },
            { "drehzahlabweichungen", new VarDesc(Sl.SLPTR.STAT_RPM_DEVIATION) },
            { "ueberlastabschaltungen", new VarDesc(Sl.SLPTR.STAT_STOP_OVERLOAD) },
            { "tandemabschaltungen", new VarDesc(Sl.SLPTR.STAT_STOP_TANDEM) },
            { "ueberlastabschaltungen auf", new VarDesc(Sl.SLPTR.STAT_OPEN_OVERLOAD) },
            { "ueberlastabschaltungen zu", new VarDesc(Sl.SLPTR.STAT_CLOSE_OVERLOAD) },
            { "abschaltungen endlage auf", new VarDesc(Sl.SLPTR.STAT_OPEN_STROKELIMIT) },
            { "abschaltungen endlage zu", new VarDesc(Sl.SLPTR.STAT_CLOSE_STROKELIMIT) },
            { "produkt", new VarDesc(Sl.SLPTR.MAJOR) },
            { "vari", new VarDesc(Sl.SLPTR.MINOR) },
            { "softwarevariante", new VarDesc(Sl.SLPTR.MINOR) },
            { "softwareversion", new VarDesc(Sl.SLPTR.HELLO_VERSION) },
            { "iauf", new VarDesc(Sl.SLPTR.IOPEN) },
            { "izu", new VarDesc(Sl.SLPTR.ICLOSE) },
            { "iclose", new VarDesc(Sl.SLPTR.ISOFTCLOSE) },
            { "hubmax", new VarDesc(Sl.SLPTR.STROKEMAX) },
            { "vauf", new VarDesc(Sl.SLPTR.RPMOPEN) },
            { "vzu", new VarDesc(Sl.SLPTR.RPMCLOSE) },
            { "vclose", new VarDesc(Sl.SLPTR.RPMSOFTCLOSE) },
            { "sc", new VarDesc(Sl.SLPTR.STROKESOFTCLOSE) },
            { "scakt", new VarDesc(Sl.SLPTR.BOOL_SOFTCLOSE) },
            { "va_akt", new VarDesc(Sl.SLPTR.BOOL_DELAYOPEN) },
            { "vz_akt", new VarDesc(Sl.SLPTR.BOOL_DELAYCLOSE) },
            { "startv", new VarDesc(Sl.SLPTR.DELAYOPEN_S) },
            { "vzatime", new VarDesc(Sl.SLPTR.DELAYOPEN_S) },
            { "vzztime", new VarDesc(Sl.SLPTR.DELAYCLOSE_S) },
            { "vatime", new VarDesc(Sl.SLPTR.DELAYOPEN_S) },
            { "vztime", new VarDesc(Sl.SLPTR.DELAYCLOSE_S) },
            { "vrzauf", new VarDesc(Sl.SLPTR.DELAYOPEN_S) },
            { "vrzzu", new VarDesc(Sl.SLPTR.DELAYCLOSE_S) },
            { "vzzuak", new VarDesc(Sl.SLPTR.BOOL_DELAYCLOSE) },
            { "vzauak", new VarDesc(Sl.SLPTR.BOOL_DELAYOPEN) },
            { "warton", new VarDesc(Sl.SLPTR.INSPECTION) },
            { "change", new VarDesc(Sl.SLPTR.PARAMS_CHANGED) },
            { "twart", new VarDesc(Sl.SLPTR.INSPECTION_DAYS) },
            { "tluft", new VarDesc(Sl.SLPTR.AUTOCLOSE_S) },
            { "tnot", new VarDesc(Sl.SLPTR.MAINS_FAILURE_VENT_S) },
            { "lop", new VarDesc(Sl.SLPTR.LASTOP) },
            { "f_kont", new VarDesc(Sl.SLPTR.FCONTACT) },
            { "v_akt", new VarDesc(Sl.SLPTR.LOCKINGPORT) },
            { "i_vkon", new VarDesc(Sl.SLPTR.ILOCKINGPORT) },
            { "richt", new VarDesc(Sl.SLPTR.DIRECTION) },
            { "seriennummer", new VarDesc(Sl.SLPTR.SERIAL) },
            { "svuebe", new VarDesc(Sl.SLPTR.BOOL_SVUEBE) },
            { "svtime", new VarDesc(Sl.SLPTR.SVTIME_S) },
            { "zaehler_notstrombetrieb", new VarDesc(Sl.SLPTR.STAT_MAINS_FAILURE) },
            { "zaehler_antriebe_stopp", new VarDesc(Sl.SLPTR.STAT_STOP) },
            { "zaehler_entladeschlusspannung", new VarDesc(Sl.SLPTR.STAT_ACCU_DISCHARGE) },
            { "zaehler_ladeschaltung_ausfall", new VarDesc(Sl.SLPTR.STAT_FAIL_CHARGING) },
            { "zaehler_tiefentladespannung", new VarDesc(Sl.SLPTR.FAULT_DEEP_DISCHARGE) },
            { "zaehler_unterspannung", new VarDesc(Sl.SLPTR.FAULT_UNDERVOLTAGE) },
            { "zaehler_stoerung", new VarDesc(Sl.SLPTR.FAULT) },
            { "zaehler_alarm", new VarDesc(Sl.SLPTR.SIG_ALARM_LINE) },
            { "zaehler_ueberlast_24v", new VarDesc(Sl.SLPTR.STAT_OVERLOAD_24V) },
            { "zaehler_ueberlast_m1", new VarDesc(Sl.SLPTR.STAT_OVERLOAD_LINE) },
            { "zaehler_ueberlast_m2", new VarDesc(Sl.SLPTR.STAT_OVERLOAD_LINE, 1) },
            { "zaehler_ueberlast_m3", new VarDesc(Sl.SLPTR.STAT_OVERLOAD_LINE, 2) },
            { "zaehler_schleife_m1", new VarDesc(Sl.SLPTR.STAT_LINE, 0) },
            { "zaehler_schleife_m2", new VarDesc(Sl.SLPTR.STAT_LINE, 1) },
            { "zaehler_schleife_m3", new VarDesc(Sl.SLPTR.STAT_LINE, 2) },
            { "zaehler_lastsicherung", new VarDesc(Sl.SLPTR.STAT_FAIL_FUSE) },
            { "zaehler_rwa_taster", new VarDesc(Sl.SLPTR.SIG_RA, 0) },
            { "zaehler_rwa_rauchmelder", new VarDesc(Sl.SLPTR.SIG_RA, 1) },
            { "zaehler_rwa_bmz", new VarDesc(Sl.SLPTR.SIG_RA, 2) },
            { "zaehler_rwa_mot1", new VarDesc(Sl.SLPTR.STAT_FAIL_MOT, 0) },
            { "zaehler_rwa_mot2", new VarDesc(Sl.SLPTR.STAT_FAIL_MOT, 1) },
            { "zaehler_taster_stopp", new VarDesc(Sl.SLPTR.STAT_BSTOP) },
            { "zaehler_taster_reset", new VarDesc(Sl.SLPTR.STAT_BRESET) },
            { "zaehler_wts", new VarDesc(Sl.SLPTR.SIG_WTS) },
            { "zaehler_snt_ausgefallen", new VarDesc(Sl.SLPTR.STAT_FAIL_POWERSUPPLY) },
            { "sec_zeit_spaltlueft", new VarDesc(Sl.SLPTR.GAPVENTTIME_S) },
            { "tspalt", new VarDesc(Sl.SLPTR.GAPVENTTIME_S) },
            { "vds", new VarDesc(Sl.SLPTR.SIG_RETRIGGER) },
            { "mtot", new VarDesc(Sl.SLPTR.DELAYOPEN_S) },
            { "logind", new VarDesc(Sl.SLPTR.LOGIND) },
            { "loginz", new VarDesc(Sl.SLPTR.LOGINZ) },
            { "tief", new VarDesc(Sl.SLPTR.FAULT_DEEP_DISCHARGE) },
            { "zaehler_antriebe_auf", new VarDesc(Sl.SLPTR.STAT_OPEN) },
            { "zaehler_antriebe_zu", new VarDesc(Sl.SLPTR.STAT_CLOSE) },
            { "zaehler_taster_zu", new VarDesc(Sl.SLPTR.STAT_BCLOSE) },
            { "zaehler_taster_auf", new VarDesc(Sl.SLPTR.STAT_BOPEN) },
            { "zaehler_resettaster_zu", new VarDesc(Sl.SLPTR.STAT_BRESET_CLOSE) },
            { "scauf", new VarDesc(Sl.SLPTR.SCOPEN_MS) },
            { "sczu", new VarDesc(Sl.SLPTR.SCCLOSE_MS) },
            { "fbrems", new VarDesc(Sl.SLPTR.BRAKE_PWM) },
            { "e_open", new VarDesc(Sl.SLPTR.EOPEN) }
        };

        /// <summary>
        /// Entries parsed in the current read, in arrival order; a key received twice adds the same
        /// VarDesc twice, which then holds only the latest value.
        /// </summary>
        private readonly List<VarDesc> read_keys = new List<VarDesc>();

        /// <summary>
        /// Bit positions of the change mask: bit n of var_change refers to entry n, so bit 0 is
        /// INSPECTION and bit 6 is DELAYOPEN_S.
        /// </summary>
        private readonly List<Sl.SLPTR> lastConfigMap = new List<Sl.SLPTR>() {
            Sl.SLPTR.INSPECTION,
            Sl.SLPTR.INSPECTION_DAYS,
            Sl.SLPTR.MAINS_FAILURE_VENT_S,
            Sl.SLPTR.GAPVENTTIME_S,
            Sl.SLPTR.AUTOCLOSE_S,
            Sl.SLPTR.SIG_RETRIGGER,
            Sl.SLPTR.DELAYOPEN_S };

        /// <summary>
        /// Native key mapped to the key spelling last received from the device; SendNextVar looks
        /// names up here, so a variable can only be written if its key appeared in the preceding
        /// read.
        /// </summary>
        private readonly Dictionary<Sl.SLPTR, string> nativeKeys = new Dictionary<Sl.SLPTR, string>();

        /// <summary>
        /// Records one parsed value; keys match dict case-insensitively, and unknown keys are only
        /// logged.
        /// </summary>
        private void AddStack(string orig, ushort val)
        {
            string key = orig.ToLower();
            if (!dict.ContainsKey(key))
            {
                Logger.Msg("unknown key '" + key + "'", Logger.LogLevel.NOSAVE);
                return;
            }

            VarDesc v = dict[key];
            v.curVal = val;
            read_keys.Add(v);
            // Keeps the original case, since this spelling is what SendNextVar sends back when
            // writing.
            nativeKeys[v.nkey] = orig;
        }

        /// <summary>
        /// Returns the first matching entry from the current read, or 0 after logging when none was
        /// received.
        /// </summary>
        public ushort FindVal(Sl.SLPTR nkey)
        {
            foreach (VarDesc k in read_keys)
            {
                if (k.nkey != nkey)
                    continue;

                return k.curVal;
            }

            Logger.Msg("panic, key " + nkey.ToString() + " not found", Logger.LogLevel.NOSAVE);
            return 0;
        }

        /// <summary>
        /// Consumes the lines collected between the read greeting and "Ende": it stores every value
        /// line, identifies the product from MAJOR and MINOR, writes each value into the matching
        /// product variable, derives the last-login text and change flags for P_3_base units, and
        /// finally hands the product to G.iSBusApp.Go.
        /// </summary>
        public void ParseData(List<string> record)
        {
            foreach (string w in record)
            {
                string[] kv = w.Split(':');

                string key = kv[0].Trim();
                // These two message lines carry no numeric value and are turned into a LASTOP
                // entry instead.
                switch (key.ToLower())
                {
                    case "antrieb in fahrtrichtung auf abgeschaltet!":
                        AddStack("lop", Convert.ToUInt16(Sl.SLCONF_LOP.OPEN));
                        break;

                    case "antrieb in fahrtrichtung zu abgeschaltet!":
                        AddStack("lop", Convert.ToUInt16(Sl.SLCONF_LOP.CLOSE));
                        break;
                }

                ushort value;
                // Only lines with exactly one colon and a whole number from 0 to 65535 become
                // values; "hubmax: 120" qualifies, while "hubmax: 12.5" or "a:b:c" do not.
                if ((kv.Length == 2) && ushort.TryParse(kv[1].Trim(), out value))
                {
                    AddStack(key, value);
                }
            }

            ushort product, vari;
            product = FindVal(Sl.SLPTR.MAJOR);
            vari = FindVal(Sl.SLPTR.MINOR);

            my_product = TProduct.Find(product, vari);
            // Without a matching product the port is marked disconnected and the read ends here,
            // before any variable is filled.
            if (my_product == null)
            {
                PortController.Default.ChangeDeviceMode(PortController.DeviceMode.DISCONNECTED);
                Misc.InvokeAction0(() => {
                    AlertBox.WriteModal(L10n.L("This device is not supported"));
                    G.UC_Intro.BringToTop();
                });
                return;
            }

            my_product.InitProduct();

            // Entries are applied in arrival order, so when two aliases target the same variable
            // the later line's value remains; amp values are scaled by 100 into 16 bits (12
            // becomes 1200, so anything above 655 does not fit), and booleans become one byte, 1
            // for any nonzero value.
            foreach (VarDesc k in read_keys)
            {
                Sl.SLPTR nkey = k.nkey;

                Dt var;
                var = my_product.FindVarPlain(nkey, k.occ);
                // Variables the product lacks are only logged and skipped.
                if (var == null)
                {
                    Logger.Msg("cannot find '" + nkey.ToString() + "'", Logger.LogLevel.NOSAVE);
                }
                else if (var is DtAmp)
                {
                    (var as DtAmp).MachineValue = Misc.Le16mkba((ushort)(k.curVal * 100));
                }
                else if (var is DtNumber)
                {
                    (var as DtNumber).MachineValue = Misc.Le16mkba(k.curVal);
                }
                else if (var is DtBool)
                {
                    (var as DtBool).MachineValue = Convert.ToBoolean(k.curVal) ? new byte[] { 1 } : new byte[1];
                }
                else if (var is DtString)
                {
                    (var as DtString).MachineValue = Misc.Str2ba(k.curVal.ToString());
                }
                else
                {
                    Logger.Msg("unsupported datatype, key " + nkey.ToString(), Logger.LogLevel.NOSAVE);
                }
            }

            // Only P_3_base units carry the login timestamp and the change mask.
            P_3_base controlUnit = my_product as P_3_base;
            if (controlUnit != null)
            {
                // logind holds whole days and loginz the fractional digits of an OLE Automation
                // date, as written by UpdateVariables; both zero means no login was stored.
                if((controlUnit.var_logind.current_value == 0) && (controlUnit.var_loginz.current_value == 0))
                {
                    my_product.var_llogin.MachineValue = Misc.Str2ba("N/A");
                }
                else
                {
                    // The digit count of loginz sets the scale: 45000 and "2500" give 45000 +
                    // 2500/10^4 = 45000.25, a quarter day past midnight.
                    DateTime datum = DateTime.FromOADate(controlUnit.var_logind.current_value + Convert.ToDouble(controlUnit.var_loginz.current_value) / Math.Pow(10, controlUnit.var_loginz.TextValue.Length));
                    my_product.var_llogin.MachineValue = Misc.Str2ba(Misc.GetTimestamp(datum));
                }

                // Each set bit flags the variable at that position in lastConfigMap as last
                // changed; mask 5 (binary 101) flags INSPECTION and MAINS_FAILURE_VENT_S, and bits
                // beyond the seventh are skipped.
                ushort mask = Convert.ToUInt16(Convert.ToUInt32(controlUnit.var_change.current_value));
                int bitno = 0;
                while (mask != 0)
                {
                    if (Convert.ToBoolean(mask & 1))
                    {
                        if(bitno < lastConfigMap.Count)
                        {
                            Dt mdt;
                            mdt = my_product.FindVarPlain(lastConfigMap[bitno]);
                            if (mdt != null)
                                mdt.last_change = true;
                        }
                    }

                    mask >>= 1;
                    bitno++;
                }
            }

            Misc.InvokeAction1(G.iSBusApp.Go, my_product);
        }

        /// <summary>
        /// Prepares a write: for P_3_base units it appends the current timestamp and a change mask
        /// to the list, then stores the list as the queue SendNextVar consumes and starts
        /// connecting in WRITE mode.
        /// </summary>
        public void UpdateVariables(List<Dt> vlist)
        {
            P_3_base controlUnit = my_product as P_3_base;
            if (controlUnit != null)
            {
                DateTime dt = DateTime.Now;
                // Invariant culture guarantees a '.' separator, so 45000.25 prints as "45000.2500"
                // and splits into day "45000" and fraction "2500".
                string[] oaParts = dt.ToOADate().ToString("F4", CultureInfo.InvariantCulture).Split('.');
                controlUnit.var_logind.NewTextValue = (oaParts.Length >= 1) ? oaParts[0] : "0";
                controlUnit.var_loginz.NewTextValue = (oaParts.Length >= 2) ? oaParts[1] : "0";

                ushort changemap = 0;
                foreach (Dt d in vlist)
                {
                    // Sets bit n for each queued variable found at position n of lastConfigMap;
                    // queuing AUTOCLOSE_S, at position 4, gives mask 16.
                    int nb = lastConfigMap.IndexOf(d.nkey);
                    if ((nb < 0) || (nb > 15))
                        continue;

                    changemap = Convert.ToUInt16(changemap | (1 << nb));
                }

                // The timestamp and change mask are appended last, so they are sent after all
                // other queued variables.
                vlist.Add(controlUnit.var_logind);
                vlist.Add(controlUnit.var_loginz);

                controlUnit.var_change.new_current_value = changemap;
                controlUnit.var_change.IsDirty = true;
                vlist.Add(controlUnit.var_change);
            }

            // The caller's list itself becomes the queue and is emptied as variables are sent.
            prg_todo_list = vlist;
            // Entering WRITE also starts the empty-line sync timer.
            SwitchMode(DEVMODE.WRITE);
            G.io.Connect();
        }

        public bool IsAdminCable = false;

        private List<Dt> prg_todo_list = null;

        public bool Bearbeitungsmodus
        {
            internal set;
            get;
        }

        /// <summary>
        /// One-shot 1 s watchdog, restarted after each sent variable and after the closing "27"; if
        /// it runs out, the write is reported as failed.
        /// </summary>
        private readonly Timer prg_timer = new Timer() { Interval = 1000, AutoReset = false };
        /// <summary>
        /// While in WRITE, sends an empty line every 100 ms until a "nicht gespeichert" reply ends
        /// the sync phase.
        /// </summary>
        private readonly Timer write_sync_timer = new Timer() { Interval = 100, AutoReset = true };

        /// <summary>
        /// Reached only when the device gave no further reply within a second of the last line
        /// sent.
        /// </summary>
        void PrgTimerTick(object sender, EventArgs args)
        {
            my_product.io.RaiseProgDone(ProductIO.PRGEND.FAIL);
            TargetMode = DEVMODE.IDLE;
        }

        void WriteSyncTick(object sender, EventArgs args)
        {
            SendLine("");
        }

        public static int kannsynchro = 0;

        /// <summary>
        /// Each line ends with a carriage return, and the transmit buffer is flushed right away.
        /// </summary>
        internal void SendLine(string s)
        {
            G.io.Send(Misc.Str2ba(s + '\r'));
            PortController.Default.Port.FlushTx();
        }

        /// <summary>
        /// Lines of the current read between the greeting and "Ende".
        /// </summary>
        List<string> Record = new List<string>();

        /// <summary>
        /// Discards collected lines and any partial line, so input from the previous mode is not
        /// parsed in the new one.
        /// </summary>
        internal void SwitchMode(DEVMODE m)
        {
            Logger.Msg("new mode " + m.ToString(), Logger.LogLevel.NOSAVE);
            Record = new List<string>();
            line_buffer = "";
            TargetMode = m;
        }

        private DEVMODE _target_mode;

        /// <summary>
        /// True from entering WRITE until the device's first "nicht gespeichert" reply.
        /// </summary>
        private bool fl_write_sync = false;

        /// <summary>
        /// Every assignment of WRITE restarts the sync phase, and any other mode stops the sync
        /// timer.
        /// </summary>
        private DEVMODE TargetMode
        {
            get { return _target_mode; }
            set
            {
                if (value == DEVMODE.WRITE)
                {
                    fl_write_sync = true;
                    write_sync_timer.Start();
                }
                else
                {
                    write_sync_timer.Stop();
                }
                _target_mode = value;
            }
        }

        private void LeaveWriteSync()
        {
            write_sync_timer.Stop();
            fl_write_sync = false;
        }

        private string line_buffer;
        /// <summary>
        /// Fires every 150 ms while connecting; each tick counts one try and repeats the greeting.
        /// </summary>
        private readonly Timer retry_timer = new Timer() { Interval = TRY_DELAY_MS, AutoReset = true };
        private uint nr_try;

        public TextIO()
        {
            retry_timer.Elapsed += RetryElapsed;
            prg_timer.Elapsed += PrgTimerTick;
            write_sync_timer.Elapsed += WriteSyncTick;
        }

        /// <summary>
        /// Connect sends the first greeting at once, ticks 1 to 4 resend it and tick 5 gives up, so
        /// with MAX_TRIES 5 the device gets five greetings in about 750 ms.
        /// </summary>
        private void RetryElapsed(object sender, EventArgs args)
        {
            nr_try++;
            if (nr_try == MAX_TRIES)
            {
                // On exhaustion a write reports failure and falls back to a connected idle state,
                // a read or idle attempt disconnects, and flashing only stops retrying.
                retry_timer.Stop();
                if (TargetMode == DEVMODE.WRITE)
                {
                    my_product.io.RaiseProgDone(ProductIO.PRGEND.FAIL);
                    TargetMode = DEVMODE.IDLE;
                    PortController.Default.ChangeDeviceMode(PortController.DeviceMode.CONNECTED);
                }
                else if (TargetMode != DEVMODE.FLASH)
                {
                    PortController.Default.ChangeDeviceMode(PortController.DeviceMode.DISCONNECTED);
                }
            }
            else
            {
                TxTry();
            }
        }

        /// <summary>
        /// Sends the greeting for the current mode: "111" for reading, "222" for writing, byte 0xFC
        /// for flashing until acknowledged, nothing when idle.
        /// </summary>
        private void TxTry()
        {
            switch (TargetMode)
            {
                case DEVMODE.READ:
                    SendLine("111");
                    break;

                case DEVMODE.WRITE:
                    SendLine("222");
                    break;

                case DEVMODE.IDLE:
                    break;

                case DEVMODE.FLASH:
                    if (!ready_to_flash)
                    {
                        SendLine(Char.ToString((char)0xfc));
                    }
                    break;

                default:
                    break;
            }
        }

        internal void Connect()
        {
            nr_try = 0;
            retry_timer.Start();
            TxTry();
        }

        /// <summary>
        /// Like Connect but allows 40 tries, about 6 s; MAX_TRIES stays 40 for any later Connect as
        /// well.
        /// </summary>
        public void TxFlash()
        {
            nr_try = 0;
            MAX_TRIES = 40;
            retry_timer.Start();
            TxTry();
        }

        private void StopConnect()
        {
            retry_timer.Stop();
        }

        /// <summary>
        /// Assembles received text into lines and acts on each complete line according to the port
        /// mode and TargetMode.
        /// </summary>
        public void TextRx(byte[] input)
        {
            string str = Misc.Ba2str(input);
            str = str.Replace("\r", "");
            line_buffer += str;

            var lines = line_buffer.Split(Convert.ToChar("\n"));
            int cnt = 0;
            // A trailing fragment without a newline is kept for the next call: buffer "a\nb"
            // processes "a" and keeps "b", while "a\n" processes "a" and clears the buffer.
            if (((line_buffer.Length > 0) && (line_buffer.Substring(line_buffer.Length - 1) != "\n")))
            {
                line_buffer = lines[lines.Length - 1];
            }
            else
            {
                line_buffer = "";
            }
            cnt = lines.Length - 1;

            List<string> rxl = new List<string>();
            for (int i = 0; i <= (cnt - 1); i += 1)
            {
                Logger.Msg(lines[i], Logger.LogLevel.NOSAVE);
                rxl.Add(lines[i]);
            }

            foreach (string line in rxl)
            {

                switch (PortController.Default.CurrentMode)
                {

                    case PortController.DeviceMode.CONNECTING:
                        switch (TargetMode)
                        {

                            case DEVMODE.READ:
                                // The read greeting stops retries and clears the results of any
                                // earlier read, including the key spellings used for writing.
                                if (line == "Speicher auslesen aktiv!")
                                {
                                    StopConnect();
                                    PortController.Default.ChangeDeviceMode(PortController.DeviceMode.CONNECTED);
                                    read_keys.Clear();
                                    nativeKeys.Clear();
                                }
                                break;

                            case DEVMODE.WRITE:
                                if (line == "Programmierung aktiv!")
                                {
                                    // The write greeting only stops retries; the sync timer has
                                    // been sending empty lines since WRITE was set and goes on
                                    // until the device replies.
                                    StopConnect();
                                    PortController.Default.ChangeDeviceMode(PortController.DeviceMode.CONNECTED);
                                }
                                break;
                        }
                        break;

                    case PortController.DeviceMode.CONNECTED:

                        switch (TargetMode)
                        {

                            case DEVMODE.IDLE:
                                // In idle, each line is passed to the P_3_base monitor through
                                // Misc.InvokeAction1.
                                if (my_product is P_3_base)
                                {
                                    Misc.InvokeAction1((my_product as P_3_base).var_monitor.Rx, line);
                                }
                                break;

                            case DEVMODE.READ:
                                if (line == "Ende")
                                {
                                    // Switching to IDLE first sends later lines to the monitor;
                                    // returning drops any further lines that arrived in the same
                                    // chunk.
                                    TargetMode = DEVMODE.IDLE;
                                    ParseData(Record);
                                    Record.Clear();
                                    return;
                                }

                                Record.Add(line);
                                break;

                            case DEVMODE.WRITE:

                                string l = line.ToLower();
                                // During sync every line is ignored until one containing "nicht
                                // gespeichert", which starts sending the queue.
                                if (fl_write_sync)
                                {
                                    if (!l.Contains("nicht gespeichert")) {
                                        break;
                                    }
                                    LeaveWriteSync();
                                    SendNextVar();
                                    break;
                                }

                                // An "ende" line completes the write successfully and cancels the
                                // watchdog.
                                if (l.Equals("ende"))
                                {
                                    prg_timer.Stop();
                                    if (current_prg_var != null)
                                        Logger.Msg("panic! active var found: " + current_prg_var.FullName, Logger.LogLevel.NOSAVE);

                                    Logger.Msg("programming done", Logger.LogLevel.NOSAVE);

                                    TargetMode = DEVMODE.IDLE;
                                    my_product.io.RaiseProgDone(ProductIO.PRGEND.OK);

                                    return;
                                }

                                // Replies arriving while no variable is pending are ignored.
                                if (current_prg_var == null)
                                {
                                    break;
                                }

                                // Checked before "gespeichert:" because a rejection line
                                // containing "nicht gespeichert:" would also match the success
                                // test.
                                if (l.Contains("nicht gespeichert"))
                                {
                                    Logger.Msg("failed", Logger.LogLevel.NOSAVE);
                                    my_product.io.SetVarPrgState(current_prg_var, ProductIO.PRGSTATE.FAILED);
                                    SendNextVar();
                                }
                                else if (l.Contains("empfangene daten:"))
                                {
                                    // This prompt is answered with "6", and the current variable
                                    // stays pending.
                                    Logger.Msg("received", Logger.LogLevel.NOSAVE);
                                    G.textio.SendLine("6");
                                }
                                else if (l.Contains("gespeichert:") || line.Contains(current_var_name))
                                {
                                    // A success is either a "gespeichert:" line or any line
                                    // containing the variable's name as sent, compared
                                    // case-sensitively against the original line.
                                    Logger.Msg("stored", Logger.LogLevel.NOSAVE);
                                    current_prg_var.last_change = true;
                                    current_prg_var.IsDirty = false;
                                    my_product.io.SetVarPrgState(current_prg_var, ProductIO.PRGSTATE.SUCCESS);
                                    SendNextVar();
                                }
                                else
                                {
                                    // Any other reply counts as a failure for the current
                                    // variable, and the queue moves on.
                                    Logger.Msg("ignored line: '" + line + "'", Logger.LogLevel.NOSAVE);
                                    my_product.io.SetVarPrgState(current_prg_var, ProductIO.PRGSTATE.FAILED);
                                    SendNextVar();
                                }
                                break;

                            case DEVMODE.FLASH:
                                if (!ready_to_flash)
                                {
                                    // Before readiness, any line containing "k" counts as the
                                    // flash acknowledgement.
                                    if (line.Contains("k"))
                                    {
                                        System.Threading.Thread.Sleep(20);
                                        Logger.Msg("ack received", Logger.LogLevel.NOSAVE);
                                        ready_to_flash = true;
                                        flash_fehler = false;
                                    }
                                }
                                else
                                {
                                    // Checked before "k", so a line containing both counts as an
                                    // error.
                                    if (line.Contains("#"))
                                    {
                                        System.Windows.Forms.MessageBox.Show(
                                            L10n.L("Error while flashing, please try again"), "Error",
                                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                        Logger.Msg("ERROR", Logger.LogLevel.NOSAVE);
                                        flash_fehler = true;
                                    }
                                    else if (line.Contains("k"))
                                    {
                                        Logger.Msg("Next Line", Logger.LogLevel.NOSAVE);
                                        line_sent = false;
                                        flash_fehler = false;
                                        gesendete_linien++;

                                        // Progress from acknowledged lines: 25 of 200 gives 12.5
                                        // here and 12 as the integer percent passed to
                                        // OnProgressEvent.
                                        percentage = (float)gesendete_linien / gesamte_linien * 100;
                                        G.iSBusApp.OnProgressEvent(gesendete_linien * 100 / gesamte_linien);
                                    }
                                }

                                break;
                        }
                        break;

                    default:
                        break;
                }
            }
        }

        void IDevice.DispatchRx(byte[] input)
        {
            TextRx(input);
        }

        /// <summary>
        /// Setting READ also stops the write-sync timer.
        /// </summary>
        public void OnClose()
        {
            retry_timer.Stop();
            TargetMode = DEVMODE.READ;
        }

        /// <summary>
        /// Native spelling of the variable awaiting a reply, used to recognize its echo.
        /// </summary>
        private string current_var_name = null;
        /// <summary>
        /// Variable awaiting the device's reply; null between variables and once the queue is
        /// empty.
        /// </summary>
        private Dt current_prg_var = null;

        /// <summary>
        /// Runs once the queue is empty; the restarted watchdog fails the write if no "ende"
        /// follows within a second.
        /// </summary>
        void StopProgramming()
        {
            prg_timer.Stop();
            prg_timer.Start();
            G.textio.SendLine("27");
        }

        /// <summary>
        /// Takes variables from the front of the queue until one converts to a payload and is sent;
        /// each that cannot be converted is marked failed and skipped, and an empty queue ends
        /// programming.
        /// </summary>
        void SendNextVar()
        {
            current_prg_var = null;

            while (true)
            {
                if (prg_todo_list.Count == 0)
                {
                    StopProgramming();
                    return;
                }

                current_prg_var = prg_todo_list[0];
                prg_todo_list.RemoveAt(0);

                string payload = null;

                // Type tests run in this order, so a variable matching an earlier test never
                // reaches a later one.
                if (current_prg_var is DtAmp)
                {
                    // Amp values go out in tenths, rounded to even on a tie: 1.25 becomes 12.5 and
                    // then 12.
                    payload = Math.Round((current_prg_var as DtAmp).new_current_value * 10).ToString();
                }
                else if (current_prg_var is DtList)
                {
                    payload = (current_prg_var as DtList).new_current_value.ToString();
                }
                else if (current_prg_var is DtInt)
                {
                    DtInt i = current_prg_var as DtInt;
                    try
                    {
                        // A conversion exception leaves payload null, which marks the variable
                        // failed below.
                        payload = i.ForMachine(i.new_current_value).ToString();
                    }
                    catch (Exception e)
                    {
                        Logger.Msg("conversion failed: " + e.Message, Logger.LogLevel.NOSAVE);
                    }
                }
                else if (current_prg_var is DtNumber)
                {
                    Logger.Msg("warning! bare number passed, key " + current_prg_var.nkey.ToString(), Logger.LogLevel.NOSAVE);
                
                    DtNumber i = current_prg_var as DtNumber;
                    try
                    {
                        payload = i.ForMachine(i.new_current_value).ToString();
                    }
                    catch (Exception e)
                    {
                        Logger.Msg("conversion failed: " + e.Message, Logger.LogLevel.NOSAVE);
                    }
                }
                else if (current_prg_var is DtBool)
                {
                    DtBool b = current_prg_var as DtBool;
                    payload = (b.new_native_value ? "1" : "0");
                }
                else
                {
                    Logger.Msg("panic! unknown type, key " + current_prg_var.nkey.ToString(), Logger.LogLevel.NOSAVE);
                    my_product.io.SetVarPrgState(current_prg_var, ProductIO.PRGSTATE.FAILED);
                    continue;
                }

                if (payload != null)
                {
                    my_product.io.SetVarPrgState(current_prg_var, ProductIO.PRGSTATE.UPDATING);
                    current_var_name = nativeKeys[current_prg_var.nkey];
                    // The name is padded to 7 characters and the value right-aligned in 5, so
                    // "tluft" and 30 send "tluft     30"; longer names or values widen the line.
                    G.textio.SendLine(current_var_name.PadRight(7) + payload.PadLeft(5));
                    // Restarted so the watchdog measures the wait for this variable's reply.
                    prg_timer.Stop();
                    prg_timer.Start();

                    return;
                }

                my_product.io.SetVarPrgState(current_prg_var, ProductIO.PRGSTATE.FAILED);
            }
        }
    }
}
