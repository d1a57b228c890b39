/*
 * Builds the configuration tree for the EV301 compact control unit by extending the base product's
 * categories inside Configurables. After the base setup, it fills the status category with flag
 * entries and creates five counter subcategories. It then fills the parameter category with
 * timing, relay, inspection and ventilation settings, fills the counters, and attaches the ADC and
 * fault-event categories to the root. Each category names the data tables it reads, either through
 * required_table or in its constructor. Two parameter entries are kept in fields so that UI update
 * callbacks can show a modal warning for certain values.
 */
namespace DranoZa
{
	public class P_3_300 : ProductSbus
	{
		/// <summary>
		/// Holds the MAINS_FAILURE_VENT_S entry after it is added to the ventilation category, so
		/// its onUIUpdate callback can be attached.
		/// </summary>
		protected DtInt var_tnot;
		/// <summary>
		/// Holds the AUTO_CLOSE_DEADMAN parameter entry so a warning callback can be attached to it
		/// right after it is added.
		/// </summary>
		protected DtBool var_deadManReset;

		public override string ShortName	{ get { return "EV301"; } }
		public override string LongName		{ get { return L10n.L("Compact control unit")+" "+ShortName; } }

		/// <summary>
		/// Fills one relay category with two condition entries, a delay and a hold duration, and an
		/// inversion flag. Both condition entries use the same RELAY_COND pointer. They differ only
		/// in their custom name, which ends in EV or SP.
		/// </summary>
		private void fill_relay_cat(DtCat rc)
		{
			Dt t;

			// AddPrio returns the added entry as a Dt, so t can be reused to set display fields on
			// each condition right after it is added.
			t				= rc.AddPrio(new dtCondSHEV(Sl.SLPTR.RELAY_COND), -1);
			t.notSet_string	= "remote control";
			t.customName	= L10n.Lu("condition")+" EV";

			t				= rc.AddPrio(new dtCondSHEV(Sl.SLPTR.RELAY_COND), -1);
			t.notSet_string	= "remote control";
			t.customName	= L10n.Lu("condition")+" SP";

			DtDuration td;
			// The cast is needed because AddPrio returns the general Dt type. Delay and hold both
			// default to 0 and are limited to 0..3600, but they use different zero substitution
			// modes (OFF and UNLIMITED).
			td			= (DtDuration)rc.AddPrio(new DtDuration(Sl.SLPTR.RELAY_DELAY, DtDuration.ZEROSUBST.OFF), -1);
			td.SetDefault(0);
			td.SetMinMax(0, 3600);
			td			= (DtDuration)rc.AddPrio(new DtDuration(Sl.SLPTR.RELAY_HOLD, DtDuration.ZEROSUBST.UNLIMITED), -1);
			td.SetDefault(0);
			td.SetMinMax(0, 3600);

			rc.AddPrio(new DtBool(Sl.SLPTR.RELAY_INVERTED), -1);
		}
		
		protected override void Configurables()
		{
			base.Configurables ();

			//
			//	BA cat

			cat_status.required_table.AddRange(new[]{Sl.SLDATA.RTFLAGS,Sl.SLDATA.RT16});
			// Status entries come from the RTFLAGS and RT16 tables, and the category is set to
			// refresh automatically with hide_false enabled.
			cat_status.autorefresh	= true;
			cat_status.hide_false	= true;
			// Two DIP entries share the BA_DIPCONFIG pointer and differ only in the second
			// argument, 10 and 6.
			cat_status.AddPrio(new DtDIP(Sl.SLPTR.BA_DIPCONFIG, 10), -1);
			cat_status.AddPrio(new DtDIP(Sl.SLPTR.BA_DIPCONFIG, 6), -1);
			cat_status.Add(new DtBool(Sl.SLPTR.FAULT_ACCU));
			cat_status.Add(new DtBool(Sl.SLPTR.FAULT_DEEP_DISCHARGE));
			// This and the other line signals (STAT_LINE, SIG_RA, SIG_LINE_UNDERLOAD,
			// SIG_LINE_OVERLOAD, SIG_LINE_SHORT) are each added three times with the same pointer.
			cat_status.Add(new DtBool(Sl.SLPTR.SIG_ALARM_LINE));
			cat_status.Add(new DtBool(Sl.SLPTR.SIG_ALARM_LINE));
			cat_status.Add(new DtBool(Sl.SLPTR.SIG_ALARM_LINE));
			cat_status.Add(new DtBool(Sl.SLPTR.SIG_ALARM_DEVICE));
			cat_status.Add(new DtBool(Sl.SLPTR.SIG_ALARM_CLOSE));
			cat_status.Add(new DtBool(Sl.SLPTR.STAT_LINE));
			cat_status.Add(new DtBool(Sl.SLPTR.STAT_LINE));
			cat_status.Add(new DtBool(Sl.SLPTR.STAT_LINE));
			cat_status.Add(new DtBool(Sl.SLPTR.SIG_RA));
			cat_status.Add(new DtBool(Sl.SLPTR.SIG_RA));
			cat_status.Add(new DtBool(Sl.SLPTR.SIG_RA));
			cat_status.Add(new DtBool(Sl.SLPTR.STAT_OPEN));
			cat_status.Add(new DtBool(Sl.SLPTR.STAT_CLOSE));
			cat_status.Add(new DtBool(Sl.SLPTR.FAULT_FUSE));
			cat_status.Add(new DtBool(Sl.SLPTR.FAULT_MOTOR));
			cat_status.Add(new DtBool(Sl.SLPTR.FAULT_MOTOR));
			cat_status.Add(new DtBool(Sl.SLPTR.CONF_AUTORESET_CLOSE));
			cat_status.Add(new DtBool(Sl.SLPTR.CONF_AUTORESET));
			cat_status.Add(new DtBool(Sl.SLPTR.FAULT_BUS_CONFIGURATION));
			cat_status.Add(new DtBool(Sl.SLPTR.FAULT_BUS_WDT));
			cat_status.Add(new DtBool(Sl.SLPTR.SIG_CONSERVATION_CHARGING));
			cat_status.Add(new DtBool(Sl.SLPTR.COMM_INIT_WDT_PENDING));
			cat_status.Add(new DtBool(Sl.SLPTR.SIG_MODE_EV300));
			cat_status.Add(new DtBool(Sl.SLPTR.SIG_MODE_SP300));
			cat_status.Add(new DtBool(Sl.SLPTR.PGM_GAPVENT));
			cat_status.Add(new DtBool(Sl.SLPTR.PGM_AUTOCLOSE));
			cat_status.Add(new DtBool(Sl.SLPTR.AUTOCLOSE_ON));
			cat_status.Add(new DtBool(Sl.SLPTR.GAPVENT));
			cat_status.Add(new DtBool(Sl.SLPTR.FAULT_UNDERVOLTAGE));
			cat_status.Add(new DtBool(Sl.SLPTR.SIG_LINE_UNDERLOAD));
			cat_status.Add(new DtBool(Sl.SLPTR.SIG_LINE_UNDERLOAD));
			cat_status.Add(new DtBool(Sl.SLPTR.SIG_LINE_UNDERLOAD));
			cat_status.Add(new DtBool(Sl.SLPTR.FAULT));
			cat_status.Add(new DtBool(Sl.SLPTR.FAULT_MAINS_FAILURE));
			cat_status.Add(new DtBool(Sl.SLPTR.SIG_LINE_OVERLOAD));
			cat_status.Add(new DtBool(Sl.SLPTR.SIG_LINE_OVERLOAD));
			cat_status.Add(new DtBool(Sl.SLPTR.SIG_LINE_OVERLOAD));
			cat_status.Add(new DtBool(Sl.SLPTR.SIG_LINE_SHORT));
			cat_status.Add(new DtBool(Sl.SLPTR.SIG_LINE_SHORT));
			cat_status.Add(new DtBool(Sl.SLPTR.SIG_LINE_SHORT));
			cat_status.Add(new DtBool(Sl.SLPTR.SIG_LOCKOUT));
			cat_status.Add(new DtBool(Sl.SLPTR.SIG_HE_MUTE_MODE));
			cat_status.Add(new DtBool(Sl.SLPTR.SIG_LOCAL_MODE));
			cat_status.Add(new DtBool(Sl.SLPTR.STAT_BOPEN));
			cat_status.Add(new DtBool(Sl.SLPTR.STAT_BCLOSE));
			cat_status.Add(new DtBool(Sl.SLPTR.STAT_BRESET_INT));
			cat_status.Add(new DtBool(Sl.SLPTR.STAT_BRESET_EXT));
			cat_status.Add(new DtBool(Sl.SLPTR.SIG_USE_ACCU));
			cat_status.Add(new DtBool(Sl.SLPTR.SIG_CHARGING));
			cat_status.Add(new DtBool(Sl.SLPTR.INSPECTION));
			cat_status.Add(new DtBool(Sl.SLPTR.SIG_WTS));
			cat_status.Add(new DtBool(Sl.SLPTR.GAPVENT_LOCK));
			cat_status.Add(new DtBool(Sl.SLPTR.FREE_INPUT));
			cat_status.Add(new DtBool(Sl.SLPTR.SIG_DISABLED_VENT));
			cat_status.Add(new DtBool(Sl.SLPTR.SIG_RELAY_CONDITION));
			cat_status.Add(new DtBool(Sl.SLPTR.SIG_RELAY_ACTIVE));
			cat_status.Add(new DtBool(Sl.SLPTR.CONF_L3_CLOSE));
			cat_status.Add(new DtBool(Sl.SLPTR.RQ_ALARM_OVERRIDE));
			cat_status.Add(new DtBool(Sl.SLPTR.SIG_ALARM_EXT));
			cat_status.Add(new DtBool(Sl.SLPTR.SIG_MF_NO_VENT));
			cat_status.Add(new DtBool(Sl.SLPTR.SIG_MF_VENT_TIME));
			cat_status.Add(new DtBool(Sl.SLPTR.SIG_AR_VENT_TIME));

			//	counters
			cat_counters.required_table.Add(Sl.SLDATA.STAT32_MBUS);
			// The counter subcategories are created here but are attached to cat_counters and
			// filled further down. They are reference objects, so the later Add calls fill the
			// same instances that cat_counters holds.
			var ct_lines = new DtCat(CATID.COUNTERS_LINES);
			var ct_motors = new DtCat(CATID.COUNTERS_MOTORS);
			var ct_inputs = new DtCat(CATID.COUNTERS_INPUTS);
			var ct_power = new DtCat(CATID.COUNTERS_POWER);
			// ct_mbus passes STAT32_MBUS to its constructor, matching the table cat_counters
			// requests just above.
			var ct_mbus = new DtCat(CATID.COUNTERS_MODBUS, Sl.SLDATA.STAT32_MBUS);

			//
			//	cat param
			//

			cat_param.required_table.AddRange(new[]{Sl.SLDATA.CONFBOOL, Sl.SLDATA.CONF16, Sl.SLDATA.CONFBA});
			// Parameter entries draw on the CONFBOOL, CONF16 and CONFBA tables requested on the
			// line above.
			cat_param.AddPrio(new DtBool(Sl.SLPTR.CONF_LINE_UNDERLOAD_FAULT), -1);
			cat_param.AddPrio(new DtInt(Sl.SLPTR.DELAYOPEN_S, 0, 0, 60, "s"), -1);
			cat_param.AddPrio(new DtInt(Sl.SLPTR.DELAYCLOSE_S, 0, 0, 60, "s"), -1);
			// AddPrio returns the added entry, so IsProgrammable can be switched off on this DIP
			// entry inline while the other parameters keep their setting.
			cat_param.AddPrio(new DtDIP(Sl.SLPTR.BA_DIPCONFIG, 6), -1).IsProgrammable = false;
			cat_param.AddPrio(new DtBool(Sl.SLPTR.RETRIGGER, false), -1);
			// The cast keeps a typed reference in the field. The callback receives the entry as Dt
			// v and casts it back to read the new value.
			var_deadManReset					= (DtBool)cat_param.AddPrio(new DtBool(Sl.SLPTR.AUTO_CLOSE_DEADMAN, false), -1);
			var_deadManReset.onUIUpdate			= (TProduct p, Dt v) =>
			{
				// A warning appears only when the new value is true; switching the option off
				// shows nothing.
				if (((DtBool)v).new_native_value)
					AlertBox.WriteModal(L10n.L("warning_deadManReset"));
			};

			//	relay cats
			var relay_cat		= (DtCat)cat_param.AddPrio(new DtCat(CATID.PAR_RELAY,Sl.SLDATA.CONFBOOL,Sl.SLDATA.CONF16,Sl.SLDATA.CONFBA),-1);
			// relay_cat is already a child of cat_param, so the helper's entries end up nested
			// under the parameters.
			fill_relay_cat(relay_cat);

			var ins_cat = (DtCat)cat_param.Add(new DtCat(CATID.PAR_INSPECTION, Sl.SLDATA.CONFBOOL, Sl.SLDATA.CONF16));
			ins_cat.AddPrio(new DtBool(Sl.SLPTR.INSPECTION, false), -1);
			// The arguments 365, 1 and 1460 are passed with a localized day unit, unlike the
			// second-based entries elsewhere.
			ins_cat.Add(new DtInt(Sl.SLPTR.INSPECTION_DAYS, 365, 1, 1460, L10n.L("days")));

			var vent_cat	= (DtCat)cat_param.Add(new DtCat(CATID.PAR_VENT, Sl.SLDATA.CONFBOOL, Sl.SLDATA.CONF16, Sl.SLDATA.CONF32));
			vent_cat.AddPrio(new DtInt(Sl.SLPTR.GAPVENTTIME_S, 3, 3, 255, "s"), -1);
			var_tnot = (DtInt)vent_cat.Add(new DtInt(Sl.SLPTR.MAINS_FAILURE_VENT_S, 30, 0, 3600, "s"));
			var_tnot.onUIUpdate = (TProduct p, Dt v) =>
			{
				// The comparison is strict, so 180 s raises no warning and 181 s does. The
				// callback itself neither changes nor rejects the value.
				if (((DtInt)v).new_current_value > 180)
					AlertBox.WriteModal(L10n.L("warning_tnot"));
			};
			cat_param.Add(new DtInt(Sl.SLPTR.AR_VENT_TIME, 70, 0, 180, "s"));
			// The autoclose duration uses the _INACTIVE zero substitution mode, with a default of
			// 600 and limits of 600..64800 set on the next lines.
			var autocloseduration = (DtDuration)vent_cat.AddPrio(new DtDuration(Sl.SLPTR.AUTOCLOSE_S, DtDuration.ZEROSUBST._INACTIVE), -1);
			autocloseduration.SetDefault(600);
			autocloseduration.SetMinMax(600, 64800);
			vent_cat.AddPrio(new DtBool(Sl.SLPTR.CLOSE_ECO_MODE), -1);
			vent_cat.AddPrio(new DtBool(Sl.SLPTR.TWO_WIRE_THERMOSTAT, false), -1);

			//	analog inputs & counters

			cat_counters.autorefresh		= true;
			// cat_counters now requires both STAT32_MBUS (added earlier) and COUNTERS.
			cat_counters.required_table.Add(Sl.SLDATA.COUNTERS);
			// The overall FAULT counter goes in through AddPrio, while the subcategories that
			// follow use plain Add.
			cat_counters.AddPrio(new DtInt(Sl.SLPTR.FAULT), -1);
			cat_counters.Add(ct_lines);
			cat_counters.Add(ct_motors);
			cat_counters.Add(ct_inputs);
			cat_counters.Add(ct_power);
			cat_counters.Add(ct_mbus);

			//	counters / motors
			ct_motors.required_table.Add(Sl.SLDATA.COUNTERS);
			// From here on, each subcategory adds COUNTERS to its own required_table before
			// receiving its counter entries.
			ct_motors.Add(new DtInt(Sl.SLPTR.STAT_OPEN));
			ct_motors.Add(new DtInt(Sl.SLPTR.STAT_CLOSE));
			ct_motors.Add(new DtInt(Sl.SLPTR.STAT_STOP));
			ct_motors.Add(new DtInt(Sl.SLPTR.FAULT_FUSE));
			ct_motors.Add(new DtInt(Sl.SLPTR.FAULT_MOTOR));
			ct_motors.Add(new DtInt(Sl.SLPTR.FAULT_MOTOR));

			//	counters / power
			ct_power.required_table.Add(Sl.SLDATA.COUNTERS);
			ct_power.Add(new DtInt(Sl.SLPTR.FAULT_MAINS_FAILURE));
			ct_power.Add(new DtInt(Sl.SLPTR.FAULT_FINAL_VOLTAGE));
			ct_power.Add(new DtInt(Sl.SLPTR.FAULT_DEEP_DISCHARGE));
			ct_power.Add(new DtInt(Sl.SLPTR.FAULT_ACCU));
			ct_power.Add(new DtInt(Sl.SLPTR.FAULT_UNDERVOLTAGE));
			ct_power.Add(new DtInt(Sl.SLPTR.STAT_CHARGING_START));
			ct_power.Add(new DtInt(Sl.SLPTR.STAT_CHARGING_STOP));
			
			//	counters / lines
			ct_lines.required_table.Add(Sl.SLDATA.COUNTERS);
			ct_lines.Add(new DtInt(Sl.SLPTR.SIG_ALARM_LINE));
			ct_lines.Add(new DtInt(Sl.SLPTR.FAULT_OVERLOAD_24V));
			ct_lines.Add(new DtInt(Sl.SLPTR.SIG_LINE_OVERLOAD));
			ct_lines.Add(new DtInt(Sl.SLPTR.SIG_LINE_OVERLOAD));
			ct_lines.Add(new DtInt(Sl.SLPTR.SIG_LINE_OVERLOAD));
			ct_lines.Add(new DtInt(Sl.SLPTR.STAT_LINE));
			ct_lines.Add(new DtInt(Sl.SLPTR.STAT_LINE));
			ct_lines.Add(new DtInt(Sl.SLPTR.STAT_LINE));
			ct_lines.Add(new DtInt(Sl.SLPTR.SIG_ALARM_LINE));
			ct_lines.Add(new DtInt(Sl.SLPTR.SIG_ALARM_LINE));
			ct_lines.Add(new DtInt(Sl.SLPTR.SIG_ALARM_LINE));

			//	counters / inputs
			ct_inputs.required_table.Add(Sl.SLDATA.COUNTERS);
			ct_inputs.Add(new DtInt(Sl.SLPTR.STAT_BOPEN));
			ct_inputs.Add(new DtInt(Sl.SLPTR.STAT_BCLOSE));
			ct_inputs.Add(new DtInt(Sl.SLPTR.STAT_BSTOP));
			ct_inputs.Add(new DtInt(Sl.SLPTR.STAT_BRESET));
			ct_inputs.Add(new DtInt(Sl.SLPTR.STAT_BRESET_EXT));
			ct_inputs.Add(new DtInt(Sl.SLPTR.SIG_WTS));
			ct_inputs.Add(new DtInt(Sl.SLPTR.FREE_INPUT));
			ct_inputs.Add(new DtInt(Sl.SLPTR.STAT_BRESET_CLOSE));

			//	counters / modbus
			ct_mbus.required_table.Add(Sl.SLDATA.COUNTERS);
			// The Modbus network statistics entries are read through ct_mbus, which lists
			// STAT32_MBUS from its constructor and COUNTERS from the line above.
			ct_mbus.Add(new DtInt(Sl.SLPTR.NETSTAT_RX_PROMISC));
			ct_mbus.Add(new DtInt(Sl.SLPTR.NETSTAT_RX_BROADCAST));
			ct_mbus.Add(new DtInt(Sl.SLPTR.NETSTAT_RX));
			ct_mbus.Add(new DtInt(Sl.SLPTR.NETSTAT_TX));
			ct_mbus.Add(new DtInt(Sl.SLPTR.NETSTAT_TX_EXCEPTION));
			ct_mbus.Add(new DtInt(Sl.SLPTR.NETSTAT_DROP_CRC));
			ct_mbus.Add(new DtInt(Sl.SLPTR.NETSTAT_DROP_SHORT));
			ct_mbus.Add(new DtInt(Sl.SLPTR.NETSTAT_DROP_LONG));
			ct_mbus.Add(new DtInt(Sl.SLPTR.NETSTAT_DROP_BUSY));
			ct_mbus.Add(new DtInt(Sl.SLPTR.NETSTAT_TXDROP_TIMEOUT));
			

			//
			//	ADC
			var cat_adc = new DtCat(CATID.ADC, Sl.SLDATA.RT16);
			// ADC values come from the RT16 table. The category is only attached to the root,
			// through AddPrio, after all its entries are added.
			cat_adc.autorefresh	= true;
			cat_adc.Add(new DtV120K1M(Sl.SLPTR.ADC_18V));
			cat_adc.Add(new DtV120K1M(Sl.SLPTR.ADC_24V));
			cat_adc.Add(new DtV120K1M(Sl.SLPTR.ADC_ACCU));
			// The analog input uses DtAinDual, and the line current entries are three DtAmpLine
			// entries on the same ADC_LINE pointer.
			cat_adc.Add(new DtAinDual(Sl.SLPTR.ADC_AIN));
			cat_adc.Add(new DtAmpLine(Sl.SLPTR.ADC_LINE));
			cat_adc.Add(new DtAmpLine(Sl.SLPTR.ADC_LINE));
			cat_adc.Add(new DtAmpLine(Sl.SLPTR.ADC_LINE));
			cat_adc.Add(new DtTemp(Sl.SLPTR.ADC_TEMP));
			cat_root.AddPrio(cat_adc,-1);
			
			// The fault-event category reads the RTBA and RT32 tables.
			var cat_fevents = new DtCat(CATID.FEVENTS, Sl.SLDATA.RTBA,Sl.SLDATA.RT32);
			cat_fevents.autorefresh	= true;
			// The uptime entry is placed with AddPrio ahead of the fault-event list, and a typed
			// reference is kept in var_uptime.
			var_uptime = (DtInt)cat_fevents.AddPrio(new DtInt(Sl.SLPTR.UPTIME, "s"), -1);
			cat_fevents.Add(new dtFevents(Sl.SLPTR.BA_FEVENTS));
			cat_root.AddPrio(cat_fevents, -1);

		}
	}
}
