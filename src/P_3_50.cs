/*
 * Builds the SHEV Lift unit's tree of parameter, status, fast-event, ADC and counter categories on
 * top of ProductSbus. Configurables runs the base setup first, then fills the inherited categories
 * and attaches new ones to cat_root and cat_counters. Several entries are added only when
 * G.textio.IsAdminCable is set. A device-update callback on FEAT_PRIO links that flag to
 * var_alarm_matrix, which is created later in the same method.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace DranoZa
{
    public class P_3_50 : ProductSbus
    {
        /// <summary>
        /// Kept as a field so the FEAT_PRIO callback can change its programmability after
        /// Configurables has returned.
        /// </summary>
        protected DtAlarmSimple var_alarm_matrix;

        public override string ShortName { get { return "SHEV Lift"; } }

        /// <summary>
        /// Gives the translated phrase, a space, then "SHEV Lift".
        /// </summary>
        public override string LongName { get { return L10n.L("Compact control unit") + " " + ShortName; } }

        /// <summary>
        /// Adds RELAY_COND, RELAY_DELAY, RELAY_HOLD and RELAY_INVERTED entries to the given
        /// category; each call creates new entry objects, so every relay category gets its own set.
        /// </summary>
        private void FillRelayCat(DtCat rc)
        {
            rc.AddPrio(new dtCondSHEV(Sl.SLPTR.RELAY_COND), -1);
            // Delay and hold differ only in their ZEROSUBST mode, OFF versus UNLIMITED.
            rc.AddPrio(new DtDuration(Sl.SLPTR.RELAY_DELAY, DtDuration.ZEROSUBST.OFF), -1);
            rc.AddPrio(new DtDuration(Sl.SLPTR.RELAY_HOLD, DtDuration.ZEROSUBST.UNLIMITED), -1);
            rc.AddPrio(new DtBool(Sl.SLPTR.RELAY_INVERTED), -1);
        }

        protected override void Configurables()
        {
            // Runs the ProductSbus setup before the inherited categories used below are extended.
            base.Configurables();

            cat_product.required_table.Add(Sl.SLDATA.FEAT);

            DtBool feat_prio = (DtBool)cat_product.AddPrio(new DtBool(Sl.SLPTR.FEAT_PRIO), -1);
            
            // Both branches amount to assigning IsAdminCable: FEAT_PRIO is programmable only with
            // the admin cable.
            if (G.textio.IsAdminCable)
            {
                feat_prio.IsProgrammable = true;
            }
            else
            {
                feat_prio.IsProgrammable = false;
            }
            // On a device update, var_alarm_matrix becomes programmable exactly when FEAT_PRIO's
            // native value is true. The lambda reads the field when it runs, so it depends on
            // var_alarm_matrix being assigned further down in this method; if it ran earlier, the
            // field would still be null.
            feat_prio.onDevUpdate = (TProduct t, Dt v) =>
            {
                //alarm_matrix is only programmable, if SI is the higher authority for alarm_on and alarm_off
                var_alarm_matrix.IsProgrammable = feat_prio.native_value;
                return;
            };

            // status
            cat_status.required_table.Add(Sl.SLDATA.RTFLAGS);

            // fast events
            DtCat fevents_cat = new DtCat(CATID.FEVENTS, Sl.SLDATA.RTBA, Sl.SLDATA.RT32);
            // var_uptime is inherited; here it is bound to the uptime entry of the fast-event
            // category, which is built on the RTBA and RT32 tables.
            var_uptime = (DtInt)fevents_cat.AddPrio(new DtInt(Sl.SLPTR.UPTIME, "s"), -1);
            fevents_cat.AddPrio(new dtFevents(Sl.SLPTR.BA_FEVENTS), -1);
            fevents_cat.autorefresh = true;

            //params
            cat_param.required_table.AddRange(new[] { Sl.SLDATA.CONFBOOL, Sl.SLDATA.CONF8, Sl.SLDATA.CONF16, Sl.SLDATA.CONFBA });
            // The category as a whole is programmable but not dynamic; single entries such as the
            // alarm matrix can still be turned off individually.
            cat_param.dynamic = false;
            cat_param.IsProgrammable = true;

            cat_param.AddPrio(new DtBool(Sl.SLPTR.RAS_MODE, false), -1);
            cat_param.AddPrio(new DtBool(Sl.SLPTR.MAINS_FAILURE_OPENS, true), -1);
            cat_param.AddPrio(new DtBool(Sl.SLPTR.CONF_LINE_UNDERLOAD_FAULT), -1);

            var_alarm_matrix = (DtAlarmSimple)cat_param.AddPrio(new DtAlarmSimple(Sl.SLPTR.ALARM_MATRIX), -1);
            // Starts non-programmable until the FEAT_PRIO callback sets it from the device value.
            var_alarm_matrix.IsProgrammable = false;

            cat_param.AddPrio(new DtInt(Sl.SLPTR.DELAYOPEN_S, "s"), -1);
            cat_param.AddPrio(new DtBool(Sl.SLPTR.RETRIGGER, false), -1);
            cat_param.AddPrio(new DtBool(Sl.SLPTR.CONF_AUTORESET, false), -1);
            cat_param.AddPrio(new DtBool(Sl.SLPTR.CONF_AUTORESET_CLOSE, false), -1);

            DtDuration mtv = (DtDuration)cat_param.AddPrio(new DtDuration(Sl.SLPTR.MAINS_FAILURE_VENT_S, DtDuration.ZEROSUBST.OFF), -1);
            // Allowed range is 0..1800 and the default is 60.
            mtv.SetMinMax(0, 1800);
            mtv.SetDefault(60);
            
            // All three button entries use the BUTTON_SAFE pointer and differ only in their
            // customName labels: reset button, contact A and contact Z.
            DtCat buttons = (DtCat)cat_param.AddPrio(new DtCat(CATID.PAR_VBUTTON, Sl.SLDATA.CONF8), -1);
            ((DtButtonMode)buttons.AddPrio(new DtButtonMode(Sl.SLPTR.BUTTON_SAFE), -1)).customName = L10n.Lu("reset button");
            ((DtButtonMode)buttons.AddPrio(new DtButtonMode(Sl.SLPTR.BUTTON_SAFE), -1)).customName = L10n.Lu("contact") + " A";
            ((DtButtonMode)buttons.AddPrio(new DtButtonMode(Sl.SLPTR.BUTTON_SAFE), -1)).customName = L10n.Lu("contact") + " Z";

            DtCat ventTim = (DtCat)cat_param.AddPrio(new DtCat(CATID.VENT_TIMER, Sl.SLDATA.CONF16, Sl.SLDATA.CONFBOOL), -1);
            ventTim.AddPrio(new DtBool(Sl.SLPTR.VENT_TIMER_ON), -1);
            DtDuration ventDel = (DtDuration)ventTim.AddPrio(new DtDuration(Sl.SLPTR.VENT_TIMER_DELAY, DtDuration.ZEROSUBST._INACTIVE), -1);
            // 3600*10 = 36000, so 3600..36000 seconds matches the 60..600 minutes in the comment;
            // the default 5*3600 = 18000 lies inside that range.
            ventDel.SetMinMax(3600, 3600 * 10); // "[60-600min]"
            ventDel.SetDefault(5 * 3600); // 5 hours
            DtDuration ventDur = (DtDuration)ventTim.AddPrio(new DtDuration(Sl.SLPTR.VENT_TIMER_DURATION, DtDuration.ZEROSUBST._INACTIVE), -1);
            // 15*60 = 900 and 60*60 = 3600 seconds; the default of 900 is the lower bound.
            ventDur.SetMinMax(15 * 60, 60 * 60); // "[15-60min]"
            ventDur.SetDefault(15 * 60); // 15 min

            // Both relay categories share the same CATID and tables and are filled by
            // FillRelayCat, so the only difference between them is their insertion order.
            DtCat relEmol = (DtCat)cat_param.AddPrio(new DtCat(CATID.PAR_RELAY, Sl.SLDATA.CONFBOOL, Sl.SLDATA.CONF16, Sl.SLDATA.CONFBA), -1);
            FillRelayCat(relEmol);
            
            DtCat rel1 = (DtCat)cat_param.AddPrio(new DtCat(CATID.PAR_RELAY, Sl.SLDATA.CONFBOOL, Sl.SLDATA.CONF16, Sl.SLDATA.CONFBA), -1);
            FillRelayCat(rel1);
            
            DtCat inspCat = (DtCat)cat_param.Add(new DtCat(CATID.PAR_INSPECTION, Sl.SLDATA.CONFBOOL, Sl.SLDATA.CONF16));
            inspCat.AddPrio(new DtBool(Sl.SLPTR.INSPECTION, false), -1);
            inspCat.AddPrio(new DtInt(Sl.SLPTR.INSPECTION_DAYS), -1);
           
            // counters
            DtCat c_counters_sl2 = new DtCat(CATID.COUNTERS_SL2, Sl.SLDATA.STAT32_SL2)
            { 
                dynamic = true, 
                autorefresh = true 
            };

            cat_status.dynamic = true;
            cat_status.autorefresh = true;
            cat_status.hide_false = true;

            // Fast events are attached to the root only after their entries and autorefresh have
            // been set.
            cat_root.AddPrio(fevents_cat, -1);
            
            DtCat adc_cat = new DtCat(CATID.ADC, Sl.SLDATA.RT16)
            {    
                dynamic = true,
                autorefresh = true,
            };

            // The admin-only ADC entries are split around ADC_ACCU. With the cable the order is
            // 18V, 24V, ACCU, AIN, LINE1-3, TEMP; without it only ACCU and TEMP are added.
            if (G.textio.IsAdminCable)
            {
                adc_cat.AddPrio(new DtV120K1M(Sl.SLPTR.ADC_18V), -1);
                adc_cat.AddPrio(new DtV120K1M(Sl.SLPTR.ADC_24V), -1);
            }

            adc_cat.AddPrio(new DtV120K1M(Sl.SLPTR.ADC_ACCU), -1);

            if (G.textio.IsAdminCable)
            {
                adc_cat.AddPrio(new DtAin(Sl.SLPTR.ADC_AIN), -1);
                adc_cat.AddPrio(new DtAmpLine(Sl.SLPTR.ADC_LINE1), -1);
                adc_cat.AddPrio(new DtAmpLine(Sl.SLPTR.ADC_LINE2), -1);
                adc_cat.AddPrio(new DtAmpLine(Sl.SLPTR.ADC_LINE3), -1);
            }

            adc_cat.AddPrio(new DtTemp(Sl.SLPTR.ADC_TEMP), -1);

            cat_root.AddPrio(adc_cat, -1);

            DtCat c_power = new DtCat(CATID.COUNTERS_POWER, Sl.SLDATA.COUNTERS)
            {
                autorefresh = true,
            };

            c_power.AddPrio(new DtInt(Sl.SLPTR.FAULT_MAINS_FAILURE), -1);
            c_power.AddPrio(new DtInt(Sl.SLPTR.FAULT_FINAL_VOLTAGE), -1);
            c_power.AddPrio(new DtInt(Sl.SLPTR.FAULT_DEEP_DISCHARGE), -1);
            c_power.AddPrio(new DtInt(Sl.SLPTR.FAULT_ACCU), -1);
            c_power.AddPrio(new DtInt(Sl.SLPTR.FAULT_UNDERVOLTAGE), -1);
            c_power.AddPrio(new DtInt(Sl.SLPTR.FAULT_OVERLOAD_24V), -1);


            DtCat c_lines = new DtCat(CATID.COUNTERS_LINES, Sl.SLDATA.COUNTERS)
            {
                autorefresh = true,
            };

            // Each of the six line signals is added three times with the same pointer, which gives
            // eighteen entries.
            c_lines.AddPrio(new DtInt(Sl.SLPTR.SIG_ALARM_LINE), -1);
            c_lines.AddPrio(new DtInt(Sl.SLPTR.SIG_ALARM_LINE), -1);
            c_lines.AddPrio(new DtInt(Sl.SLPTR.SIG_ALARM_LINE), -1);

            c_lines.AddPrio(new DtInt(Sl.SLPTR.SIG_RA), -1);
            c_lines.AddPrio(new DtInt(Sl.SLPTR.SIG_RA), -1);
            c_lines.AddPrio(new DtInt(Sl.SLPTR.SIG_RA), -1);

            c_lines.AddPrio(new DtInt(Sl.SLPTR.STAT_LINE), -1);
            c_lines.AddPrio(new DtInt(Sl.SLPTR.STAT_LINE), -1);
            c_lines.AddPrio(new DtInt(Sl.SLPTR.STAT_LINE), -1);

            c_lines.AddPrio(new DtInt(Sl.SLPTR.SIG_LINE_UNDERLOAD), -1);
            c_lines.AddPrio(new DtInt(Sl.SLPTR.SIG_LINE_UNDERLOAD), -1);
            c_lines.AddPrio(new DtInt(Sl.SLPTR.SIG_LINE_UNDERLOAD), -1);

            c_lines.AddPrio(new DtInt(Sl.SLPTR.SIG_LINE_OVERLOAD), -1);
            c_lines.AddPrio(new DtInt(Sl.SLPTR.SIG_LINE_OVERLOAD), -1);
            c_lines.AddPrio(new DtInt(Sl.SLPTR.SIG_LINE_OVERLOAD), -1);

            c_lines.AddPrio(new DtInt(Sl.SLPTR.SIG_LINE_SHORT), -1);
            c_lines.AddPrio(new DtInt(Sl.SLPTR.SIG_LINE_SHORT), -1);
            c_lines.AddPrio(new DtInt(Sl.SLPTR.SIG_LINE_SHORT), -1);

            DtCat c_motors = new DtCat(CATID.COUNTERS_MOTORS, Sl.SLDATA.COUNTERS)
            {
                autorefresh = true,
            };
            c_motors.AddPrio(new DtInt(Sl.SLPTR.STAT_OPEN), -1);
            c_motors.AddPrio(new DtInt(Sl.SLPTR.STAT_CLOSE), -1);
            c_motors.AddPrio(new DtInt(Sl.SLPTR.STAT_STOP), -1);
            c_motors.AddPrio(new DtInt(Sl.SLPTR.FAULT_FUSE), -1);
            c_motors.AddPrio(new DtInt(Sl.SLPTR.FAULT_MOTOR), -1);
            c_motors.AddPrio(new DtInt(Sl.SLPTR.FAULT_MOTOR), -1);


            DtCat c_inputs = new DtCat(CATID.COUNTERS_INPUTS, Sl.SLDATA.COUNTERS)
            {
                autorefresh = true,
            };

            c_inputs.AddPrio(new DtInt(Sl.SLPTR.STAT_BOPEN), -1);
            c_inputs.AddPrio(new DtInt(Sl.SLPTR.STAT_BCLOSE), -1);
            c_inputs.AddPrio(new DtInt(Sl.SLPTR.STAT_BSTOP), -1);
            c_inputs.AddPrio(new DtInt(Sl.SLPTR.STAT_BRESET), -1);
            c_inputs.AddPrio(new DtInt(Sl.SLPTR.STAT_BRESET_EXT), -1);
            c_inputs.AddPrio(new DtInt(Sl.SLPTR.SIG_WTS), -1);

            c_inputs.AddPrio(new DtInt(Sl.SLPTR.FREE_INPUT), -1);
            c_inputs.AddPrio(new DtInt(Sl.SLPTR.STAT_BRESET_CLOSE), -1);
            
            // Subgroups are attached in this order: lines, inputs, motors, power. The SL2
            // counters, built earlier on their own STAT32_SL2 table, are attached only with the
            // admin cable.
            cat_counters.AddPrio(c_lines, -1);
            cat_counters.AddPrio(c_inputs, -1);
            cat_counters.AddPrio(c_motors, -1);
            cat_counters.AddPrio(c_power, -1);
            if (G.textio.IsAdminCable)
            {
                cat_counters.AddPrio(c_counters_sl2, -1);
            }
        }
    }
}
