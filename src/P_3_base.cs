/*
 * Sets up the shared configuration for the binary-addressed compact units; subclasses call
 * Configurables and then adjust var_tnot. After the TProduct setup it adds counter entries and
 * subgroups to cat_counters, parameters with defaults and ranges to cat_param, and a monitor to
 * cat_status. The hidden login and change values and the monitor are kept in internal fields,
 * which makes them reachable elsewhere in the assembly.
 */
using System.Collections.Generic;

namespace DranoZa
{
    //compact control units with binary addressing
    public class P_3_base : TProduct
    {
        /// <summary>
        /// Protected so subclasses can change its default or maximum after the base setup, as P_3_2
        /// and P_3_rsv do.
        /// </summary>
        protected DtInt var_tnot;
        internal DtMonitor var_monitor;
        internal DtInt var_change, var_logind, var_loginz;

        public override string LongName => ShortName;

        public override string ShortName => "SHEV_base";

        protected override void Configurables()
        {
            base.Configurables();

            // Each subgroup below is attached to cat_counters first and filled afterwards.
            cat_counters.AddPrio(new DtInt(Sl.SLPTR.FAULT), -1);
            cat_counters.AddPrio(new DtInt(Sl.SLPTR.SIG_ALARM_LINE), -1);

            DtCat c_lines = new DtCat(CATID.COUNTERS_LINES);
            cat_counters.AddPrio(c_lines, -1);
            c_lines.AddPrio(new DtInt(Sl.SLPTR.SIG_RA), -1);
            // SIG_RA, STAT_LINE and STAT_OVERLOAD_LINE are each added three times with the same
            // pointer.
            c_lines.AddPrio(new DtInt(Sl.SLPTR.SIG_RA), -1);
            c_lines.AddPrio(new DtInt(Sl.SLPTR.SIG_RA), -1);
            c_lines.AddPrio(new DtInt(Sl.SLPTR.STAT_LINE), -1);
            c_lines.AddPrio(new DtInt(Sl.SLPTR.STAT_LINE), -1);
            c_lines.AddPrio(new DtInt(Sl.SLPTR.STAT_LINE), -1);
            c_lines.AddPrio(new DtInt(Sl.SLPTR.STAT_OVERLOAD_LINE), -1);
            c_lines.AddPrio(new DtInt(Sl.SLPTR.STAT_OVERLOAD_LINE), -1);
            c_lines.AddPrio(new DtInt(Sl.SLPTR.STAT_OVERLOAD_LINE), -1);

            DtCat c_inputs = new DtCat(CATID.COUNTERS_INPUTS);
            cat_counters.AddPrio(c_inputs, -1);
            c_inputs.Add(new DtInt(Sl.SLPTR.STAT_BSTOP));
            c_inputs.Add(new DtInt(Sl.SLPTR.STAT_BRESET));
            c_inputs.Add(new DtInt(Sl.SLPTR.SIG_WTS));
            c_inputs.Add(new DtInt(Sl.SLPTR.STAT_BOPEN));
            c_inputs.Add(new DtInt(Sl.SLPTR.STAT_BCLOSE));
            c_inputs.Add(new DtInt(Sl.SLPTR.STAT_BRESET_CLOSE));

            DtCat c_motors = new DtCat(CATID.COUNTERS_MOTORS);
            cat_counters.AddPrio(c_motors, -1);
            c_motors.AddPrio(new DtInt(Sl.SLPTR.STAT_OPEN), -1);
            c_motors.AddPrio(new DtInt(Sl.SLPTR.STAT_CLOSE), -1);
            c_motors.AddPrio(new DtInt(Sl.SLPTR.STAT_STOP), -1);
            c_motors.AddPrio(new DtInt(Sl.SLPTR.STAT_FAIL_FUSE), -1);
            c_motors.AddPrio(new DtInt(Sl.SLPTR.STAT_FAIL_MOT), -1);
            c_motors.AddPrio(new DtInt(Sl.SLPTR.STAT_FAIL_MOT), -1);

            DtCat c_power = new DtCat(CATID.COUNTERS_POWER);
            cat_counters.AddPrio(c_power, -1);
            c_power.Add(new DtInt(Sl.SLPTR.STAT_MAINS_FAILURE));
            c_power.Add(new DtInt(Sl.SLPTR.STAT_ACCU_DISCHARGE));
            c_power.Add(new DtInt(Sl.SLPTR.STAT_FAIL_CHARGING));
            c_power.Add(new DtInt(Sl.SLPTR.FAULT_DEEP_DISCHARGE));
            c_power.Add(new DtInt(Sl.SLPTR.FAULT_UNDERVOLTAGE));
            c_power.Add(new DtInt(Sl.SLPTR.STAT_OVERLOAD_24V));
            c_power.Add(new DtInt(Sl.SLPTR.STAT_FAIL_POWERSUPPLY));

            // Arguments follow the order pointer, default, min, max, unit, as the range comments
            // below confirm; here the default is 3 within 1..300.
            cat_param.Add(new DtInt(Sl.SLPTR.GAPVENTTIME_S, 3, 1, 300, "s"));

            DtDuration cl = (DtDuration)cat_param.Add(new DtDuration(Sl.SLPTR.AUTOCLOSE_S, DtDuration.ZEROSUBST.OFF));
            // Default 600 within 0..64800, since 18*60*60 = 64800 seconds, the 18 hours in the
            // comment.
            cl.SetDefault(600);
            cl.SetMinMax(0, 18 * 60 * 60);//[0-18h]

            // On/off list with default 1, mapping 0 to OFF and 1 to ON.
            cat_param.Add(new DtList(Sl.SLPTR.SIG_RETRIGGER, 1, new Dictionary<uint, string> { { 0, L10n.L("OFF") }, { 1, L10n.L("ON") } }));

            var_tnot = (DtInt)cat_param.Add(new DtInt(Sl.SLPTR.MAINS_FAILURE_VENT_S, 180, 0, 3600, "s"));//[0-60min]
            // Checks the new value: anything above 180, the base default, opens a modal warning.
            // So 180 passes silently and 181 warns.
            var_tnot.onUIUpdate = (TProduct p, Dt v) =>
            {
                //show warning for long venting times
                if (((DtInt)v).new_current_value > 180)
                {
                    AlertBox.WriteModal(L10n.L("warning_tnot"));
                }
            };

            cat_param.Add(new DtInt(Sl.SLPTR.DELAYOPEN_S, 0, 0, 120, "s"));//[0-120s]
            cat_param.Add(new DtInt(Sl.SLPTR.INSPECTION_DAYS, 365, 1, 1460, L10n.L("days")));//[1-1460 days]
            cat_param.Add(new DtList(Sl.SLPTR.INSPECTION, 0, new Dictionary<uint, string> { { 0, L10n.L("OFF") }, { 1, L10n.L("ON") } }));

            // Stored values are 10 for yes and 20 for no, with default 20; the entry is marked
            // resettable.
            cat_param.Add(new DtList(Sl.SLPTR.FAULT_DEEP_DISCHARGE, 20, new Dictionary<uint, string> { { 10, L10n.L("yes") }, { 20, L10n.L("no") } })).resettable = true;

            // LOGIND, LOGINZ and PARAMS_CHANGED are kept in fields but hidden from display.
            var_logind = (DtInt)cat_param.Add(new DtInt(Sl.SLPTR.LOGIND));
            var_logind.Displayed = false;

            var_loginz = (DtInt)cat_param.Add(new DtInt(Sl.SLPTR.LOGINZ));
            var_loginz.Displayed = false;

            var_change = (DtInt)cat_param.Add(new DtInt(Sl.SLPTR.PARAMS_CHANGED));
            var_change.Displayed = false;

            // The monitor is marked loaded and excluded from printing.
            var_monitor = (DtMonitor)cat_status.Add(new DtMonitor());
            var_monitor.loaded = true;
            var_monitor.printable = false;
        }
    }
}
