/*
 * Builds the device models for a family of bus modules shown under the long name "M-SHEV …".
 * P_4_base sets up the shared counter, status, fault-event and access categories and draws the
 * module's LED icon strip. P_4_3, P_4_4 and P_4_5 each call base.Configurables first and then add
 * their own parameter, counter and status entries. Status flags kept as fields feed DrawLeds and
 * GetLedChecksum. GetIcons combines them into one bitmask and redraws the strip only when that
 * mask changes. dtIntDiv100 is a number type that displays its stored value divided by 100.
 */
using Newtonsoft.Json;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;
using PdfSharp.Pdf;
using Sl;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace DranoZa
{
    /// <summary>
    /// Module whose feature flags, read from the FEAT table, decide which of its alarm, vent and
    /// analog-control settings can be edited or shown, and whose alarm matrix maps input addresses
    /// to open or close actions.
    /// </summary>
    public class P_4_3 : P_4_base
    {
        public override string ShortName { get { return "MR120"; } }

        /// <summary>
        /// These feature flags are filled from the device. Their onDevUpdate handlers lock or
        /// unlock themselves and the categories or values tied to them.
        /// </summary>
        private DtBool feat_analog;
        private DtBool feat_prio;
        private DtBool feat_vent_only;
        private DtBool feat_mfv_programmable;
        private DtBool feat_dependency_logic;

        /// <summary>
        /// Kept as fields so the feat_analog and feat_vent_only handlers can switch their
        /// IsProgrammable state after device data arrives.
        /// </summary>
        private DtCat cat_analog;
        private DtCat cat_alarm;

        /// <summary>
        /// Status flags kept as fields because DrawLeds and GetLedChecksum read them on every icon
        /// refresh.
        /// </summary>
        protected DtBool f_alarm;
        protected DtBool f_m1, f_m2;
        protected DtBool f_open, f_close, f_gapventlock;

        #region Alarm related stuff

        /// <summary>
        /// aMatrix starts as asimple and is re-pointed to whichever of aext or asimple last
        /// received device data. HasAlarmAction and FindAlarmAction read the matrix only through
        /// aMatrix.
        /// </summary>
        protected internal DtAlarmMSHEV aMatrix;
        protected internal DtAlarmMSHEV aext;
        protected internal DtAlarmMSHEV asimple;

        protected internal DtBool var_analog_control;
        /// <summary>
        /// Stays hidden until feat_mfv_programmable is reported as set.
        /// </summary>
        protected DtDuration var_mfv;

        /// <summary>
        /// Both conditioned flags are shown only while feat_dependency_logic is set.
        /// </summary>
        protected DtBool var_conditioned_vent;
        protected DtBool var_conditioned_alarm;

        public DtVentButtons vButtons;

        protected internal DtLastVentCommand var_last_vent_command;

        /// <summary>
        /// The matrix value is read as three blocks of 17 bytes, and the bit offset checked in
        /// block i is (1 + 17*i)*8 + (addr - 1). For block 1 and addr 5 that is 18*8 + 4 = 148. The
        /// first block with that bit set gives true. An unloaded matrix gives false.
        /// </summary>
        protected internal bool HasAlarmAction(byte addr)
        {
            if (!aMatrix.loaded)
                return false;
            // Caps addr at 127, so the offset stays inside the 16 bytes that follow each block's
            // leading byte.
            if (addr >= 128)
                return false;
            for (int i = 0; i < 3; i++)
            {
                if (Misc.IsNodemapSet(aMatrix.MachineValue, ((1 + (17 * i)) * 8) + (addr - 1)))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Uses the same bit offsets as HasAlarmAction and adds one entry per block whose bit is
        /// set. The entry takes its labels from bits 0, 1 and 2 of the block's leading byte and its
        /// close-or-open text from bit 7. For block 0 with leading byte 0x83, the entry is "_s1_b"
        /// + close text + "_s" + the HE and SD labels joined by ", " + "_n".
        /// </summary>
        protected internal string FindAlarmAction(byte addr)
        // returns strings separated by tabs (\t)
        // in case of items that are activated at multiple inputs.
        {
            List<String> ret = new List<string>();

            if (!aMatrix.loaded)
                return "";
            // The upper bound here is G.M2_MAX_ADDR, not the 128 used by HasAlarmAction. Unloaded
            // or out-of-range input gives an empty string.
            if (addr > G.M2_MAX_ADDR)
                return "";

            for (int i = 0; i < 3; i++)
            {
                if (Misc.IsNodemapSet(aMatrix.MachineValue, ((1 + (17 * i)) * 8) + (addr - 1)))
                {
                    List<String> t = new List<string>();
                    if ((aMatrix.MachineValue[17 * i] & 1) == 1)
                        t.Add(L10n.L("HE"));
                    if ((aMatrix.MachineValue[17 * i] & 2) == 2)
                        t.Add(L10n.L("SD"));
                    if ((aMatrix.MachineValue[17 * i] & 4) == 4)
                        t.Add(L10n.L("FAS"));
                    // Blocks are numbered from 1 in the text, so block index i shows as i + 1.
                    ret.Add("_s" + (i + 1).ToString()
                    + "_b" + (((aMatrix.MachineValue[17 * i] & (1u << 7)) == (1u << 7)) ? L10n.L("_CLOSE_SHORT") : L10n.L("_OPEN_SHORT"))
                    + "_s" + String.Join(", ", t.ToArray()) + "_n");
                }
            }
            return String.Join("\t", ret.ToArray());
        }

        #endregion Alarm related stuff

        public override MultiGrid.Grid CreateListGrid() { return new MultiGrid.M2ModuleMR(this); }

        #region device setup

        /// <summary>
        /// The feature handlers set up first use cat_analog, var_conditioned_vent,
        /// var_conditioned_alarm, var_mfv and cat_alarm, which are only assigned further down.
        /// Their bodies therefore depend on not being invoked before this method has finished.
        /// </summary>
        protected override void Configurables()
        {
            base.Configurables();

            var_idx.namePrefix = "MR";
            cat_product.required_table.Add(SLDATA.FEAT);
            // Construction of feat_analog, feat_dependency_logic, feat_prio and
            // feat_mfv_programmable differs by cable type, with an extra numeric argument passed
            // in one case. feat_vent_only is built the same way for both and differs only in
            // IsProgrammable.
            if (!G.textio.IsAdminCable)
                feat_analog = (DtBool)cat_product.AddPrio(new DtBool(SLPTR.FEAT_ANALOG, 8), -1);
            else
                feat_analog = (DtBool)cat_product.AddPrio(new DtBool(SLPTR.FEAT_ANALOG), -1);
            feat_analog.IsProgrammable = true;
            // Once the device reports analog as enabled, the flag locks itself and the analog
            // category opens. When it reports disabled, the reverse happens. On the admin cable
            // the flag always stays editable, so only there can an enabled feature be switched
            // back off.
            feat_analog.onDevUpdate = delegate (TProduct t, Dt v)
            {
                if (feat_analog.native_value)
                {
                    feat_analog.IsProgrammable = false;
                    cat_analog.IsProgrammable = true;
                }
                else
                {
                    feat_analog.IsProgrammable = true;
                    cat_analog.IsProgrammable = false;
                }
                if (G.textio.IsAdminCable)
                    feat_analog.IsProgrammable = true;
            };

            if (G.textio.IsAdminCable)
                feat_dependency_logic = (DtBool)cat_product.AddPrio(new DtBool(SLPTR.FEAT_DEPENDENCY_LOGIC), -1);
            else
                feat_dependency_logic = (DtBool)cat_product.AddPrio(new DtBool(SLPTR.FEAT_DEPENDENCY_LOGIC, 8), -1);
            feat_dependency_logic.IsProgrammable = true;
            // Shows or hides the two dependent-logic flags to follow the feature. The same locking
            // applies, with the admin cable exception.
            feat_dependency_logic.onDevUpdate = delegate (TProduct t, Dt v)
            {
                if (feat_dependency_logic.native_value)
                {
                    var_conditioned_vent.Displayed = true;
                    var_conditioned_alarm.Displayed = true;
                    feat_dependency_logic.IsProgrammable = false;
                }
                else
                {
                    var_conditioned_vent.Displayed = false;
                    var_conditioned_alarm.Displayed = false;
                    feat_dependency_logic.IsProgrammable = true;
                }
                if (G.textio.IsAdminCable)
                    feat_dependency_logic.IsProgrammable = true;
            };

            if (G.textio.IsAdminCable)
                feat_prio = (DtBool)cat_product.AddPrio(new DtBool(SLPTR.FEAT_PRIO), -1);
            else
                feat_prio = (DtBool)cat_product.AddPrio(new DtBool(SLPTR.FEAT_PRIO, 2), -1);
            feat_prio.IsProgrammable = true;
            // The early return leaves the flag locked once it is set, except on the admin cable.
            feat_prio.onDevUpdate = delegate (TProduct t, Dt v)
            {
                if (feat_prio.native_value && !G.textio.IsAdminCable)
                {
                    feat_prio.IsProgrammable = false;
                    return;
                }
                feat_prio.IsProgrammable = true;
            };

            // Only the admin cable may edit this flag. When it is set, the whole alarm category
            // becomes read-only.
            feat_vent_only = (DtBool)cat_product.AddPrio(new DtBool(SLPTR.FEAT_VENT_ONLY), -1);
            if (G.textio.IsAdminCable)
                feat_vent_only.IsProgrammable = true;
            else
                feat_vent_only.IsProgrammable = false;
            feat_vent_only.onDevUpdate = delegate (TProduct t, Dt v)
            {
                if (feat_vent_only.native_value)
                {
                    cat_alarm.IsProgrammable = false;
                    return;
                }
                cat_alarm.IsProgrammable = true;
            };

            if (G.textio.IsAdminCable)
                feat_mfv_programmable = (DtBool)cat_product.AddPrio(new DtBool(SLPTR.FEAT_MFV_PROGRAMMABLE), -1);
            else
                feat_mfv_programmable = (DtBool)cat_product.AddPrio(new DtBool(SLPTR.FEAT_MFV_PROGRAMMABLE, 2), -1);
            feat_mfv_programmable.IsProgrammable = true;
            // Setting this feature locks the flag and shows the mains-failure vent duration.
            // Clearing it does the opposite.
            feat_mfv_programmable.onDevUpdate = delegate (TProduct t, Dt v)
            {
                if (feat_mfv_programmable.native_value)
                {
                    feat_mfv_programmable.IsProgrammable = false;
                    var_mfv.Displayed = true;
                    return;
                }
                feat_mfv_programmable.IsProgrammable = true;
                var_mfv.Displayed = false;
            };

            cat_param.required_table.AddRange(new SLDATA[]
                {
                    SLDATA.CONFBOOL, // 16.0: 4 bytes + length, managed
                    SLDATA.CONF16,   // 16.1: length + 2 + 2 +1 = 6 bytes
                    SLDATA.CONF32,   // 16.2: 2*4 + 2 + 2*2 + 1 + 8 = 23 (+11)
                    SLDATA.CONFSTR   // in case the user renamed something
                });
            cat_alarm = new DtCat(CATID.PAR_ALARM, new SLDATA[]{
                SLDATA.CONFBOOL, // 16.9
                SLDATA.CONF16,   // 16.10
                SLDATA.CONFBA    // 16.50: 7+1 bytes + length
            });

            // Alarm opening delay is limited to 0–1800 s. With ZEROSUBST.OFF a zero value is shown
            // as "off".
            DtDuration d1 = (DtDuration)cat_alarm.AddPrio(new DtDuration(SLPTR.DELAY_OPEN_ALARM_S, DtDuration.ZEROSUBST.OFF), -1);
            d1.SetMinMax(0, 1800);

            aext = (DtAlarmMSHEV)cat_alarm.AddPrio(new DtAlarmMSHEV(SLPTR.ALARM_MATRIX), -1);
            // Storing a DtAlarmSimpleMSHEV in a DtAlarmMSHEV field requires it to derive from
            // DtAlarmMSHEV. aMatrix defaults to the simple matrix until device data arrives.
            asimple = (DtAlarmSimpleMSHEV)cat_alarm.AddPrio(new DtAlarmSimpleMSHEV(SLPTR.ALARM_MATRIX_SIMPLE), -1);
            aMatrix = asimple;
            // Each handler re-points aMatrix before RaiseLoaded, so listeners reached through it
            // see the matrix that was just updated.
            aext.onDevUpdate = delegate (TProduct t, Dt v)
            {
                aMatrix = aext;
                aMatrix.RaiseLoaded();
            };
            asimple.onDevUpdate = delegate (TProduct t, Dt v)
            {
                aMatrix = asimple;
                aMatrix.RaiseLoaded();
            };

            cat_alarm.AddPrio(new DtBool(SLPTR.RETRIGGER), -1);
            cat_alarm.AddPrio(new DtBool(SLPTR.ACCEPT_FIREMANS_BUTTON), -1);
            // Kept in a field so the dependency-logic handler can show or hide it.
            var_conditioned_alarm = new DtBool(SLPTR.DEPENDENT_ALARM);
            cat_alarm.AddPrio(var_conditioned_alarm, -1);

            cat_param.AddPrio(cat_alarm, -1);

            DtCat cVent = new DtCat(CATID.PAR_VENT, new SLDATA[]{
                SLDATA.CONFBOOL,
                SLDATA.CONF8,
                SLDATA.CONF16,
                SLDATA.CONF32,
                SLDATA.CONFBA // 16.49
            });
            DtDuration d2 = (DtDuration)cVent.AddPrio(new DtDuration(SLPTR.DELAY_OPEN_VENT_S, DtDuration.ZEROSUBST.OFF), -1);
            d2.SetMinMax(0, 1800);

            cVent.AddPrio(new DtBool(SLPTR.SIG_WTS), -1);

            // Gap vent time is capped at 300 s, and auto-close at 86400 s (one day).
            DtDuration gvt = (DtDuration)cVent.AddPrio(new DtDuration(SLPTR.GAPVENTTIME_S, DtDuration.ZEROSUBST.OFF), -1);
            gvt.SetMinMax(0, 300);

            DtDuration dW = (DtDuration)cVent.AddPrio(new DtDuration(SLPTR.AUTOCLOSE_S, DtDuration.ZEROSUBST.OFF), -1);
            dW.SetMinMax(0, 86400);

            // Hidden until feat_mfv_programmable is reported. The UI handler only warns, in a
            // modal box, when the entered value exceeds 180. It does not reject the value.
            var_mfv = (DtDuration)cVent.AddPrio(new DtDuration(SLPTR.MAINS_FAILURE_VENT_S, DtDuration.ZEROSUBST.OFF), -1);
            var_mfv.Displayed = false;
            var_mfv.onUIUpdate = delegate (TProduct p, Dt v)
            {
                if (((DtInt)v).new_current_value > 180)
                    AlertBox.WriteModal(L10n.L("warning_tnot"));
            };

            DtBool dB = (DtBool)cVent.AddPrio(new DtBool(SLPTR.CLOSE_ECO_MODE), -1);
            // Warns only when the setting is being switched on, judged by the new value rather
            // than the stored one.
            dB.onUIUpdate = delegate (TProduct p, Dt v)
            {
                if (((DtBool)v).new_native_value) // new active value
                    AlertBox.WriteModal(L10n.L("warning_close_eco"));
            };

            cVent.AddPrio(new DtBool(SLPTR.VENT_SAFE), -1);
            cVent.AddPrio(new DtButtonMode(SLPTR.BUTTON_SAFE), -1);
            cVent.AddPrio(new DtButtonMode(SLPTR.BUTTON_SAFE), -1);
            cVent.AddPrio(new DtButtonMode(SLPTR.CONTACT_A_SAFETY), -1).indexSpace = false;
            cVent.AddPrio(new DtButtonMode(SLPTR.CONTACT_Z_SAFETY), -1).indexSpace = false;
            cVent.AddPrio(new DtButtonMode(SLPTR.CONTACT_A_SAFETY), -1).indexSpace = false;
            cVent.AddPrio(new DtButtonMode(SLPTR.CONTACT_Z_SAFETY), -1).indexSpace = false;

            // Unlike the other delays, the thermo delay has a lower bound of 10 s. Its upper
            // bound, 43200 s, is 12 hours.
            DtDuration dTh = (DtDuration)cVent.AddPrio(new DtDuration(SLPTR.THERMO_DELAY, DtDuration.ZEROSUBST.OFF), -1);
            dTh.SetMinMax(10, 43200);

            vButtons = (DtVentButtons)cVent.AddPrio(new DtVentButtons(SLPTR.VENT_BUTTONS, false), -1);

            var_conditioned_vent = new DtBool(SLPTR.DEPENDENT_VENT);
            cVent.AddPrio(var_conditioned_vent, -1);

            cat_param.AddPrio(cVent, -1);

            cat_counters.Add(new DtInt(SLPTR.STAT_OPEN));
            cat_counters.Add(new DtInt(SLPTR.STAT_CLOSE));
            cat_counters.Add(new DtInt(SLPTR.STAT_STOP));
            cat_counters.Add(new DtInt(SLPTR.FAULT_FUSE));
            cat_counters.Add(new DtInt(SLPTR.FAULT_MOTOR));
            cat_counters.Add(new DtInt(SLPTR.FAULT_MOTOR));
            cat_counters.Add(new DtInt(SLPTR.STAT_BOPEN));
            cat_counters.Add(new DtInt(SLPTR.STAT_BCLOSE));
            cat_counters.Add(new DtInt(SLPTR.STAT_BOPEN));
            cat_counters.Add(new DtInt(SLPTR.STAT_BCLOSE));
            cat_counters.Add(new DtInt(SLPTR.FAULT_UNDERVOLTAGE));

            // Added with Add rather than AddPrio. Whether it can be edited is driven entirely by
            // feat_analog's handler.
            cat_analog = (DtCat)cat_param.Add(new DtCat(CATID.PAR_ANALOG_CONTROL, new SLDATA[]{
                SLDATA.CONFBOOL,
                SLDATA.CONF16
            }));
            var_analog_control = (DtBool)cat_analog.AddPrio(new DtBool(SLPTR.ANALOG_CONTROL), -1);
            // The dictionary keys are the raw values held by the device, and the localized texts
            // are what the list shows.
            cat_analog.AddPrio(new DtList(SLPTR.ANALOG_INPUT_METHOD, new Dictionary<uint, string>() {
                { 0, L10n.L("voltage") + " (0-10 V)" },
                { 1, L10n.L("current") + " (4-20 mA)" }
            }), -1);
            cat_analog.AddPrio(new DtDuration(SLPTR.ANALOG_OPEN_S, DtDuration.ZEROSUBST._INACTIVE), -1);
            cat_analog.AddPrio(new DtDuration(SLPTR.ANALOG_CLOSE_S, DtDuration.ZEROSUBST._INACTIVE), -1);

            // RT32_VENT is required so the last vent command can be read with the other status
            // values.
            cat_status.required_table.Add(SLDATA.RT32_VENT);
            var_last_vent_command = (DtLastVentCommand)cat_status.AddPrio(new DtLastVentCommand(SLPTR.LAST_VENT_COMMAND), -1);
            f_alarm = (DtBool)cat_status.Add(new DtBool(SLPTR.SIG_ALARM_DEVICE));
            f_m1 = (DtBool)cat_status.Add(new DtBool(SLPTR.FAULT_MOTOR));
            f_m2 = (DtBool)cat_status.Add(new DtBool(SLPTR.FAULT_MOTOR));
            f_open = (DtBool)cat_status.Add(new DtBool(SLPTR.STAT_OPEN));
            f_close = (DtBool)cat_status.Add(new DtBool(SLPTR.STAT_CLOSE));
            f_gapventlock = (DtBool)cat_status.Add(new DtBool(SLPTR.GAPVENT_LOCK));
            cat_status.Add(new DtBool(SLPTR.SIG_ALARM_CLOSE));
            cat_status.Add(new DtBool(SLPTR.FAULT_FUSE));
            cat_status.Add(new DtBool(SLPTR.STAT_BOPEN));
            cat_status.Add(new DtBool(SLPTR.STAT_BCLOSE));
            cat_status.Add(new DtBool(SLPTR.STAT_BOPEN));
            cat_status.Add(new DtBool(SLPTR.STAT_BCLOSE));
            cat_status.Add(new DtBool(SLPTR.SIG_DISABLED_VENT));
            cat_status.Add(new DtBool(SLPTR.AIN_INVALID));
        }

        /// <summary>
        /// The base call resets the strip and draws the common icons first. Motor-fault and
        /// gap-vent-lock icons are added only when active. The up and down arrows are always drawn,
        /// using the alarm variants while f_alarm is set, and are dimmed according to the open and
        /// close flags.
        /// </summary>
        protected override void DrawLeds()
        {
            base.DrawLeds();
            if (f_m1.native_value)
                AppendImage(Resources.mshev2_m1, true);
            if (f_m2.native_value)
                AppendImage(Resources.mshev2_m2, true);
            AppendImage(f_alarm.native_value ? Resources.mshev_aup : Resources.mshev_up, f_open.native_value);
            AppendImage(f_alarm.native_value ? Resources.mshev_adown : Resources.mshev_down, f_close.native_value);
            if (f_gapventlock.native_value)
                AppendImage(Resources.mshev2_ventlock, true);
        }

        /// <summary>
        /// Packs six flags into bits 0–5. GetLastLeds shifts them above the base's three bits. For
        /// example, open and close both set give 8 | 16 = 24, which becomes 192 in the combined
        /// mask.
        /// </summary>
        protected override int GetLedChecksum()
        {
            return
                (f_m1.native_value ? 1 : 0) |
                (f_m2.native_value ? 2 : 0) |
                (f_alarm.native_value ? 4 : 0) |
                (f_open.native_value ? 8 : 0) |
                (f_close.native_value ? 16 : 0) |
                (f_gapventlock.native_value ? 32 : 0);
        }

        #endregion device setup

        /// <summary>
        /// Must run after base.SetupPIO, because the base assigns a new init_vars list and an entry
        /// added earlier would be lost.
        /// </summary>
        protected override void SetupPIO()
        {
            base.SetupPIO();

            init_vars.Add(new VarDesc(SLDATA.CONFBA, SLPTR.ALL));
        }
    };

    /// <summary>
    /// Module with four relays. Each relay gets the same group of event and relay settings, and its
    /// active state drives one LED icon.
    /// </summary>
    public class P_4_4 : P_4_base
    {
        public override string ShortName { get { return "MI100"; } }
        private const int MAX_DELAY_S = 3600;
        private const int MAX_HOLD_S = 3600;

        /// <summary>
        /// Overrides the base's {1, 2} with null, so this module offers no vent indexes.
        /// </summary>
        public override byte[] GetVentIndexes() { return null; }

        protected DtBool f_r1, f_r2, f_r3, f_r4;

        /// <summary>
        /// Appends to the given category two event condition/delay/code triples, then a relay
        /// condition, delay and hold, then an inverted flag: ten entries per call. Delays and hold
        /// are capped at 3600 s. A zero hold is shown as unlimited, while a zero delay is shown as
        /// off. The same category is returned so calls can be chained.
        /// </summary>
        protected DtCat add_relay_cat(DtCat ret)
        {
            ret.AddPrio(new dtCondMSHEV(SLPTR.EVENT_COND), -1);
            DtDuration d1 = (DtDuration)ret.AddPrio(new DtDuration(SLPTR.EVENT_DELAY, DtDuration.ZEROSUBST.OFF), -1);
            d1.SetMinMax(0, MAX_DELAY_S);
            ret.AddPrio(new dtRCode(SLPTR.EVENT_CODE), -1);
            ret.AddPrio(new dtCondMSHEV(SLPTR.EVENT_COND), -1);
            DtDuration d2 = (DtDuration)ret.AddPrio(new DtDuration(SLPTR.EVENT_DELAY, DtDuration.ZEROSUBST.OFF), -1);
            d2.SetMinMax(0, MAX_DELAY_S);
            ret.AddPrio(new dtRCode(SLPTR.EVENT_CODE), -1);
            ret.AddPrio(new dtCondMSHEV(SLPTR.RELAY_COND), -1);
            DtDuration d3 = (DtDuration)ret.AddPrio(new DtDuration(SLPTR.RELAY_DELAY, DtDuration.ZEROSUBST.OFF), -1);
            d3.SetMinMax(0, MAX_DELAY_S);
            DtDuration d4 = (DtDuration)ret.AddPrio(new DtDuration(SLPTR.RELAY_HOLD, DtDuration.ZEROSUBST.UNLIMITED), -1);
            d4.SetMinMax(0, MAX_HOLD_S);

            ret.AddPrio(new DtBool(SLPTR.RELAY_INVERTED), -1);

            return ret;
        }

        protected override void Configurables()
        {
            base.Configurables();

            var_idx.namePrefix = "MI";
            cat_param.required_table.AddRange(new SLDATA[]
            {
                SLDATA.CONFBOOL, // 16.0: 4 bytes + length, managed
                SLDATA.CONF16,   // 16.1: length + 2+2+1 = 6 bytes
                SLDATA.CONFSTR   // in case the user renamed something
            });

            DtCat cRelays = new DtCat(CATID.PAR_RELAY, new SLDATA[]{
                SLDATA.CONFBA, // 16.50 - 4*32 with length = 8*16 +1
                SLDATA.CONF16,
                SLDATA.CONFBOOL
            });
            cat_param.AddPrio(cRelays, -1);

            // Four calls on one category place four consecutive ten-entry groups in it, one after
            // another.
            add_relay_cat(cRelays);
            add_relay_cat(cRelays);
            add_relay_cat(cRelays);
            add_relay_cat(cRelays);

            cat_counters.Add(new DtInt(SLPTR.SIG_RELAY_ACTIVE));
            cat_counters.Add(new DtInt(SLPTR.SIG_RELAY_ACTIVE));
            cat_counters.Add(new DtInt(SLPTR.SIG_RELAY_ACTIVE));
            cat_counters.Add(new DtInt(SLPTR.SIG_RELAY_ACTIVE));

            DtCat cS = cat_status;
            f_r1 = (DtBool)cS.Add(new DtBool(SLPTR.SIG_RELAY_ACTIVE));
            f_r2 = (DtBool)cS.Add(new DtBool(SLPTR.SIG_RELAY_ACTIVE));
            f_r3 = (DtBool)cS.Add(new DtBool(SLPTR.SIG_RELAY_ACTIVE));
            f_r4 = (DtBool)cS.Add(new DtBool(SLPTR.SIG_RELAY_ACTIVE));

            cS.Add(new DtBool(SLPTR.SIG_RELAY_CONDITION));
            cS.Add(new DtBool(SLPTR.SIG_RELAY_CONDITION));
            cS.Add(new DtBool(SLPTR.SIG_RELAY_CONDITION));
            cS.Add(new DtBool(SLPTR.SIG_RELAY_CONDITION));
        }

        /// <summary>
        /// Relays 1–4 map to bits 0–3, which GetLastLeds moves to bits 3–6 of the combined mask.
        /// </summary>
        protected override int GetLedChecksum()
        {
            return
                (f_r1.native_value ? 1 : 0) |
                (f_r2.native_value ? 2 : 0) |
                (f_r3.native_value ? 4 : 0) |
                (f_r4.native_value ? 8 : 0);
        }

        /// <summary>
        /// All four relay icons are always drawn and are only dimmed when inactive, so the strip
        /// width does not change with relay state.
        /// </summary>
        protected override void DrawLeds()
        {
            base.DrawLeds();
            AppendImage(Resources.mshev_r1, f_r1.native_value);
            AppendImage(Resources.mshev_r2, f_r2.native_value);
            AppendImage(Resources.mshev_r3, f_r3.native_value);
            AppendImage(Resources.mshev_r4, f_r4.native_value);
        }
    };

    /// <summary>
    /// Bus interface module. It adds RS-485 bus settings, their network counters, and 32 vent
    /// indexes.
    /// </summary>
    public class P_4_5 : P_4_base
    {
        public override string ShortName { get { return "BI100"; } }

        protected override void Configurables()
        {
            base.Configurables();

            var_idx.namePrefix = "BI";
            DtCat extbus = (DtCat)cat_param.AddPrio(new DtCat(CATID.EXTBUS485, SLDATA.CONF16), -1);
            // The bus address is a whole number from 0 to 255 (prec 0). NONE_FEM controls how a
            // zero value is shown.
            DtZerosubs dB = (DtZerosubs)extbus.AddPrio(new DtZerosubs(SLPTR.BUS_ADDRESS, DtZerosubs.ZEROSUBST.NONE_FEM), -1);
            dB.prec = 0;
            dB.SetMinMax(0, 255);

            extbus.AddPrio(new DtInt(SLPTR.BUS_BPS, 38400, 300, 57600, "bps"), -1);
            extbus.AddPrio(new DtList(SLPTR.BUS_PARITY, new Dictionary<uint, string>
            {
                { 0, L10n.L("_none") },
                { 1, L10n.L("odd") },
                { 2, L10n.L("even") }
            }), -1);
            // The keys are the raw stop-bit codes stored on the device. Only the labels are meant
            // for display.
            extbus.AddPrio(new DtList(SLPTR.BUS_STOPBITS, new Dictionary<uint, string>
            {
                { 0b10000, "1" },
                { 0b11000, "1.5" },
                { 0b100000, "2" }
            }), -1);
            extbus.AddPrio(new DtDuration(SLPTR.BUS_WDT_S, DtDuration.ZEROSUBST.OFF), -1);

            cat_status.required_table.Add(SLDATA.RTBA);
            cat_status.AddPrio(new DtCurrentVentCommands(SLPTR.CURRENT_VENT_COMMANDS), -1);
            cat_status.Add(new DtBool(SLPTR.DIN));
            cat_status.Add(new DtBool(SLPTR.DIN));
            cat_status.Add(new DtBool(SLPTR.SIG_BUS_WDT));

            cat_counters.AddPrio(new DtInt(SLPTR.DIN), -1);
            cat_counters.AddPrio(new DtInt(SLPTR.DIN), -1);
            // The extended bus counters come from their own STAT32_EXTBUS table and refresh
            // automatically, separately from the module bus counters set up in the base.
            DtCat ext = new DtCat(CATID.COUNTERS_EXTBUS, SLDATA.STAT32_EXTBUS);
            cat_counters.AddPrio(ext, -1);
            ext.autorefresh = true;
            ext.AddPrio(new DtInt(SLPTR.NETSTAT_RX), -1);
            ext.AddPrio(new DtInt(SLPTR.NETSTAT_RX_PROMISC), -1);
            ext.AddPrio(new DtInt(SLPTR.NETSTAT_TX), -1);
            ext.AddPrio(new DtInt(SLPTR.NETSTAT_TX_EXCEPTION), -1);
            ext.AddPrio(new DtInt(SLPTR.NETSTAT_DROP_CRC), -1);
            ext.AddPrio(new DtInt(SLPTR.NETSTAT_FE), -1);
            ext.AddPrio(new DtInt(SLPTR.NETSTAT_DOR), -1);
            ext.AddPrio(new DtInt(SLPTR.NETSTAT_DROP_BUSY), -1);
            ext.AddPrio(new DtInt(SLPTR.NETSTAT_NOISE), -1);
            ext.AddPrio(new DtInt(SLPTR.NETSTAT_PARITY), -1);
        }

        /// <summary>
        /// A fresh array of indexes 1 through 32 is returned on each call.
        /// </summary>
        public override byte[] GetVentIndexes()
        {
            return new byte[] {
                1, 2, 3, 4, 5, 6, 7, 8,
                9, 10, 11, 12, 13, 14, 15, 16,
                17, 18, 19, 20, 21, 22, 23, 24,
                25, 26, 27, 28, 29, 30, 31, 32
            };
        }
    };

    /// <summary>
    /// Shared base for these modules. It supplies the naming, the common status and counter
    /// categories, the fault-event and access categories, and the cached LED icon strip that
    /// subclasses extend.
    /// </summary>
    public class P_4_base : ProductSbus
    {
        protected internal enum MM
        {
            ZI = 1,
            SI = 2,
            MR = 3,
            MI = 4,
            BI = 5,
        }

        protected internal DtM2Name var_idx;
        protected internal DtString var_name;
        /// <summary>
        /// nr_icons counts the icons currently in target, each ICON_SIZE pixels square. last_leds
        /// starts at -1 so it differs from any mask GetLastLeds builds from a small checksum,
        /// forcing the first draw.
        /// </summary>
        protected uint nr_icons;
        private const uint ICON_SIZE = 119;
        private System.Drawing.Bitmap target;
        private int last_leds = -1;

        protected DtBool f_ebus, f_fault, f_ok, f_powerOutage;

        public override string LongName
        {
            get
            {
                return "M-SHEV " + ShortName;
            }
        }

        /// <summary>
        /// Uses the device-reported index name once it has loaded, and ShortName before that.
        /// </summary>
        public override string ModuleName()
        {
            if (var_idx.loaded) return var_idx.TextValue;
            return ShortName;
        }

        public virtual string VbName(byte idx)
        {
            // The wildcard index is shown as "*" instead of a numbered label.
            if (idx == G.M2_VENT_WILDCARD) return "*";
            return L10n.L("VB") + idx.ToString();
        }

        public virtual byte[] GetVentIndexes() { return new byte[] { 1, 2 }; }

        /// <summary>
        /// Each call allocates a bitmap one icon wider and copies the previous strip into it,
        /// except when nr_icons is 0. The new icon is drawn at x = nr_icons * 119. For the third
        /// icon (nr_icons = 2) that gives a 357×119 bitmap with the icon at x = 238. Opacity is
        /// 0.05 while Timeout is set, otherwise 1 when active and 0.2 when not.
        /// </summary>
        protected void AppendImage(System.Drawing.Image img, bool active)
        {
            System.Drawing.Bitmap nt = new System.Drawing.Bitmap(((int)nr_icons + 1) * (int)ICON_SIZE, (int)ICON_SIZE);
            System.Drawing.Graphics gfx = System.Drawing.Graphics.FromImage(nt);
            if (nr_icons > 0)
                gfx.DrawImage(target, 0, 0);
            gfx.DrawImage(Misc.ChangeOpacity(img, Timeout ? 0.05f : (active ? 1f : 0.2f)), nr_icons * ICON_SIZE, 0);
            target = nt;

            nr_icons++;
        }

        /// <summary>
        /// The fault, ok and bus flags fill bits 0–2, and the subclass checksum is shifted in from
        /// bit 3. With only ok set and a checksum of 1, the mask is 2 | 8 = 10.
        /// </summary>
        private int GetLastLeds()
        {
            return
                (f_fault.native_value ? 1 : 0) |
                (f_ok.native_value ? 2 : 0) |
                (f_ebus.native_value ? 4 : 0) |
                (GetLedChecksum() << 3);
        }

        /// <summary>
        /// Resetting nr_icons first makes the next AppendImage start a new strip instead of
        /// extending the old one. Overrides call this first, so the common icons always sit
        /// leftmost. last_leds is recorded before subclass icons are added. That is harmless
        /// because it is computed from the flags, not from the image.
        /// </summary>
        protected virtual void DrawLeds()
        {
            nr_icons = 0;
            AppendImage(Resources.mshev_error, f_fault.native_value);
            AppendImage(Resources.mshev_ok, f_ok.native_value);
            if (f_ebus.native_value)
                AppendImage(Resources.mshev2_ebus, true);
            last_leds = GetLastLeds();
        }

        protected virtual int GetLedChecksum() { return 0; }

        internal System.Drawing.Bitmap GetIcons()
        {
            // Redraws only when nothing has been drawn yet or the combined flag mask has changed,
            // so repeated calls with unchanged status return the cached bitmap.
            if (target == null || last_leds != GetLastLeds())
                DrawLeds();
            return target;
        }

        public override MultiGrid.Grid CreateListGrid() { return new MultiGrid.M2Module(this); }

        #region device setup

        /// <summary>
        /// Sets up the parts shared by every module: module-bus counters, the index and string
        /// names, fault events with uptime, common status flags and the access category. Subclasses
        /// then add their own entries after calling this.
        /// </summary>
        protected override void Configurables()
        {
            base.Configurables();

            cat_product.required_table.Add(SLDATA.RT32);
            cat_counters.required_table.Add(SLDATA.COUNTERS);
            cat_counters.autorefresh = true;
            DtCat m2 = new DtCat(CATID.COUNTERS_MODBUS, SLDATA.STAT32_MBUS);
            cat_counters.Add(m2);
            m2.autorefresh = true;
            m2.AddPrio(new DtInt(SLPTR.NETSTAT_RX), -1);
            m2.AddPrio(new DtInt(SLPTR.NETSTAT_TX), -1);
            m2.AddPrio(new DtInt(SLPTR.NETSTAT_DROP_CRC), -1);
            m2.AddPrio(new DtInt(SLPTR.NETSTAT_DROP_SHORT), -1);
            m2.AddPrio(new DtInt(SLPTR.NETSTAT_FE), -1);
            m2.AddPrio(new DtInt(SLPTR.NETSTAT_DOR), -1);
            m2.AddPrio(new DtInt(SLPTR.NETSTAT_DROP_BUSY), -1);
            m2.AddPrio(new DtInt(SLPTR.NETSTAT_NOISE), -1);

            // var_idx receives this product, and its loaded state and text drive ModuleName.
            var_idx = (DtM2Name)cat_param.AddPrio(new DtM2Name(SLPTR.IDX_NAME, this), -1);
            var_name = (DtString)cat_param.AddPrio(new DtString(SLPTR.STR_NAME), -1);

            // Fault events are refreshed automatically and included when printing. The access
            // category below is excluded from printing.
            DtCat fevents = new DtCat(CATID.FEVENTS, new SLDATA[]{ SLDATA.RTBA, SLDATA.RT32 })
            {
                printable = true,
                autorefresh = true
            };
            var_uptime = (DtInt)fevents.AddPrio(new DtInt(SLPTR.UPTIME, "s"), -1);
            fevents.AddPrio(new dtFevents(SLPTR.BA_FEVENTS), -1);
            cat_root.AddPrio(fevents, -1);

            cat_status.required_table.AddRange(new SLDATA[]
            {
                SLDATA.RTFLAGS
            });
            cat_status.autorefresh = true;
            // With hide_false set, status flags that are false are not listed.
            cat_status.hide_false = true;
            f_ok = (DtBool)cat_status.Add(new DtBool(SLPTR.SIG_OK));
            f_ebus = (DtBool)cat_status.Add(new DtBool(SLPTR.FAULT_BUS));
            f_fault = (DtBool)cat_status.Add(new DtBool(SLPTR.FAULT));
            f_powerOutage = (DtBool)cat_status.Add(new DtBool(SLPTR.FAULT_MAINS_FAILURE));

            DtCat access = new DtCat(CATID.ACCESS, SLDATA.RTBA) { printable = false };
            access.AddPrio(new DtAccess(SLPTR.BA_ACCESS), -1);
            cat_root.AddPrio(access, -1);
        }

        /// <summary>
        /// Both lists are assigned new instances here, so entries put in them by base.SetupPIO do
        /// not carry over. Subclasses that add entries must do so after calling this method.
        /// </summary>
        protected override void SetupPIO()
        {
            base.SetupPIO();
            rt_vars = new List<VarDesc>{
                new VarDesc(SLDATA.RTFLAGS, SLPTR.ALL)
            };
            init_vars = new List<VarDesc>{
                new VarDesc(SLDATA.CONF16, SLPTR.ALL),
                new VarDesc(SLDATA.CONFSTR, SLPTR.STR_NAME)
            };
        }

        #endregion device setup
    };

    /// <summary>
    /// The stored integer is shown divided by 100 with two decimals: a stored 1234 displays as
    /// 12.34.
    /// </summary>
    public class dtIntDiv100 : DtNumber
    {
        public dtIntDiv100(SLPTR _nkey) : base(_nkey)
        {
            this.prec = 2;
            this.m2h = (double v) => v / 100;
        }
    }
}
