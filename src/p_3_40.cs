/*
 * Builds the configuration tree for the Vent 3 compact control unit, on top of the base product's
 * own setup. It first creates counter, ADC and fault-event categories, then fills the parameters,
 * including two relay subcategories built by the same helper. Next it marks the live-data
 * categories as dynamic and auto-refreshing, and only then attaches and fills the counter and ADC
 * categories. Since categories are held by reference, entries added after attaching still go into
 * the attached objects. A variant entry is added to the product category only when the admin cable
 * flag is set.
 */
namespace DranoZa
{
	public class p_3_40 : ProductSbus
	{
		/// <summary>
		/// Typed reference to the alarm matrix parameter, assigned when it is added to cat_param.
		/// </summary>
		protected DtAlarmSimple var_alarm_matrix;

		public override string ShortName	{ get { return "Vent 3"; } }
		public override string LongName		{ get { return L10n.L("Compact control unit")+" "+ShortName; } }

		/// <summary>
		/// Fills one relay category with a condition, a delay and a hold time. The condition and
		/// delay are added through AddPrio, and the hold time through plain Add.
		/// </summary>
		private void fill_relay_cat(DtCat rc)
		{
			rc.AddPrio(new dtCondSHEV(Sl.SLPTR.RELAY_COND), -1);
			rc.AddPrio(new DtInt(Sl.SLPTR.RELAY_DELAY, "s"), -1);
			rc.Add(new DtInt(Sl.SLPTR.RELAY_HOLD, "s"));
		}

		protected override void Configurables()
		{
			base.Configurables ();


			//
			//	hide this from customers
			
			if (G.textio.IsAdminCable)
			{
				// Added only when G.textio.IsAdminCable is true; otherwise the product category
				// has no variant entry.
				cat_product.Add(new DtVariant(this, new ushort[]{30,31}, false));
			}
			
			
			//
			//	counters

			var ct_lines	= new DtCat(CATID.COUNTERS_LINES, Sl.SLDATA.COUNTERS	) { autorefresh	= true };
			// Each counter category gets its data table and autorefresh in an object initializer.
			// ct_sl2 reads STAT32_SL2, while the others read COUNTERS.
			var ct_motors	= new DtCat(CATID.COUNTERS_MOTORS, Sl.SLDATA.COUNTERS		) { autorefresh	= true };
			var ct_inputs	= new DtCat(CATID.COUNTERS_INPUTS, Sl.SLDATA.COUNTERS		) { autorefresh	= true };
			var ct_power	= new DtCat(CATID.COUNTERS_POWER, Sl.SLDATA.COUNTERS		) { autorefresh	= true };
			var ct_sl2		= new DtCat(CATID.COUNTERS_SL2, Sl.SLDATA.STAT32_SL2	) { autorefresh	= true };

			cat_status.required_table.Add(Sl.SLDATA.RTFLAGS);
			var cat_adc	= new DtCat(CATID.ADC, Sl.SLDATA.RT16);
			var cat_fevents = new DtCat(CATID.FEVENTS, Sl.SLDATA.RTBA);
			// The uptime entry goes first in the fault-event category via AddPrio and is kept in
			// var_uptime.
			var_uptime 		= (DtInt)cat_fevents.AddPrio(new DtInt(Sl.SLPTR.UPTIME, "s"), -1);
			cat_fevents.Add(new dtFevents(Sl.SLPTR.BA_FEVENTS));
			cat_fevents.autorefresh = true;


			//
			//	param

			DtCat cat_param 	= this.cat_param;
			cat_param.required_table.AddRange(new[]{Sl.SLDATA.CONFBOOL, Sl.SLDATA.CONF16, Sl.SLDATA.CONFBA});
			// The whole parameter category is marked programmable, and the DIP entry below
			// switches it off for itself alone.
			cat_param.IsProgrammable = true;

			cat_param.AddPrio(new DtBool(Sl.SLPTR.CONF_LINE_UNDERLOAD_FAULT), -1);
			var_alarm_matrix		= (DtAlarmSimple)cat_param.AddPrio(new DtAlarmSimple(Sl.SLPTR.ALARM_MATRIX), -1);
			cat_param.AddPrio(new DtInt(Sl.SLPTR.DELAYOPEN_S, "s"), -1);
			cat_param.AddPrio(new DtDIP(Sl.SLPTR.BA_DIPCONFIG, 6), -1).IsProgrammable = false;

			//	relay cats
			var relay_cat		= (DtCat)cat_param.AddPrio(new DtCat(CATID.PAR_RELAY,Sl.SLDATA.CONFBOOL,Sl.SLDATA.CONF16,Sl.SLDATA.CONFBA),-1);
			fill_relay_cat(relay_cat);
			// A second relay category with the same CATID and tables, filled by the same helper,
			// so both relays get identical entry sets.
			var relay2_cat		= (DtCat)cat_param.AddPrio(new DtCat(CATID.PAR_RELAY,Sl.SLDATA.CONFBOOL,Sl.SLDATA.CONF16,Sl.SLDATA.CONFBA),-1);
			fill_relay_cat(relay2_cat);

			var ins_cat	   		= (DtCat)cat_param.Add(new DtCat(CATID.PAR_INSPECTION, Sl.SLDATA.CONFBOOL, Sl.SLDATA.CONF16));
			ins_cat.AddPrio(new DtBool(Sl.SLPTR.INSPECTION, false), -1);
			ins_cat.AddPrio(new DtInt(Sl.SLPTR.INSPECTION_DAYS), -1);

			var vent_cat		= (DtCat)cat_param.Add(new DtCat(CATID.PAR_VENT, Sl.SLDATA.CONFBOOL, Sl.SLDATA.CONF16, Sl.SLDATA.CONF32));
			vent_cat.AddPrio(new DtInt(Sl.SLPTR.GAPVENTTIME_S, "s"), -1);
			vent_cat.AddPrio(new DtInt(Sl.SLPTR.MAINS_FAILURE_VENT_S, "s"), -1);
			vent_cat.AddPrio(new DtInt(Sl.SLPTR.AUTOCLOSE_S, "s"), -1);
			vent_cat.AddPrio(new DtBool(Sl.SLPTR.CLOSE_ECO_MODE), -1);

			// The @ prefix lets the contextual keyword dynamic be used as a member name.
			cat_adc.@dynamic = true;
			cat_adc.autorefresh	= true;
			ct_sl2.@dynamic = true;
			ct_sl2.autorefresh = true;
			
			var s = cat_status;
			s.@dynamic		= true;
			s.autorefresh	= true;
			s.hide_false	= true;

			cat_root.AddPrio(cat_fevents, -1);

			//	ADC and counters

			cat_counters.Add(ct_sl2);
			// ct_sl2 was added just before the COUNTERS-based subcategories, so it comes first in
			// cat_counters.
			cat_counters.Add(ct_lines);
			cat_counters.Add(ct_motors);
			cat_counters.Add(ct_inputs);
			cat_counters.Add(ct_power);
			// cat_adc is attached to the root before its entries are added; the following Add
			// calls still fill the attached object.
			cat_root.AddPrio(cat_adc,-1);
			cat_adc.Add(new DtV120K1M(Sl.SLPTR.ADC_18V));
			cat_adc.Add(new DtV120K1M(Sl.SLPTR.ADC_24V));
			cat_adc.Add(new DtV120K1M(Sl.SLPTR.ADC_ACCU));
			// The analog input uses DtAin, and each current line has its own pointer (ADC_LINE,
			// ADC_LINE2, ADC_LINE3).
			cat_adc.Add(new DtAin(Sl.SLPTR.ADC_AIN));
			cat_adc.Add(new DtAmpLine(Sl.SLPTR.ADC_LINE));
			cat_adc.Add(new DtAmpLine(Sl.SLPTR.ADC_LINE2));
			cat_adc.Add(new DtAmpLine(Sl.SLPTR.ADC_LINE3));
			cat_adc.Add(new DtTemp(Sl.SLPTR.ADC_TEMP));

			// Calls for different counter categories are interleaved here, and each category keeps
			// its calls in the order they are made. For example, ct_power receives
			// FAULT_MAINS_FAILURE, FAULT_FINAL_VOLTAGE, FAULT_DEEP_DISCHARGE, FAULT_ACCU,
			// FAULT_UNDERVOLTAGE and FAULT_OVERLOAD_24V, in that order.
			ct_power.Add(new DtInt(Sl.SLPTR.FAULT_MAINS_FAILURE));
			ct_motors.Add(new DtInt(Sl.SLPTR.STAT_OPEN));
			ct_motors.Add(new DtInt(Sl.SLPTR.STAT_CLOSE));
			ct_motors.Add(new DtInt(Sl.SLPTR.STAT_STOP));
			ct_power.Add(new DtInt(Sl.SLPTR.FAULT_FINAL_VOLTAGE));
			ct_power.Add(new DtInt(Sl.SLPTR.FAULT_DEEP_DISCHARGE));
			ct_power.Add(new DtInt(Sl.SLPTR.FAULT_ACCU));
			ct_power.Add(new DtInt(Sl.SLPTR.FAULT_UNDERVOLTAGE));
			ct_power.Add(new DtInt(Sl.SLPTR.FAULT_OVERLOAD_24V));
			// Each line signal is added three times with the same pointer, in groups of three.
			ct_lines.Add(new DtInt(Sl.SLPTR.SIG_ALARM_LINE));
			ct_lines.Add(new DtInt(Sl.SLPTR.SIG_ALARM_LINE));
			ct_lines.Add(new DtInt(Sl.SLPTR.SIG_ALARM_LINE));
			ct_lines.Add(new DtInt(Sl.SLPTR.SIG_RA));
			ct_lines.Add(new DtInt(Sl.SLPTR.SIG_RA));
			ct_lines.Add(new DtInt(Sl.SLPTR.SIG_RA));
			ct_lines.Add(new DtInt(Sl.SLPTR.STAT_LINE));
			ct_lines.Add(new DtInt(Sl.SLPTR.STAT_LINE));
			ct_lines.Add(new DtInt(Sl.SLPTR.STAT_LINE));
			ct_lines.Add(new DtInt(Sl.SLPTR.SIG_LINE_UNDERLOAD));
			ct_lines.Add(new DtInt(Sl.SLPTR.SIG_LINE_UNDERLOAD));
			ct_lines.Add(new DtInt(Sl.SLPTR.SIG_LINE_UNDERLOAD));	
			ct_lines.Add(new DtInt(Sl.SLPTR.SIG_LINE_OVERLOAD));
			ct_lines.Add(new DtInt(Sl.SLPTR.SIG_LINE_OVERLOAD));
			ct_lines.Add(new DtInt(Sl.SLPTR.SIG_LINE_OVERLOAD));
			ct_lines.Add(new DtInt(Sl.SLPTR.SIG_LINE_SHORT));
			ct_lines.Add(new DtInt(Sl.SLPTR.SIG_LINE_SHORT));
			ct_lines.Add(new DtInt(Sl.SLPTR.SIG_LINE_SHORT));
			ct_motors.Add(new DtInt(Sl.SLPTR.FAULT_FUSE));
			ct_motors.Add(new DtInt(Sl.SLPTR.FAULT_MOTOR));
			ct_motors.Add(new DtInt(Sl.SLPTR.FAULT_MOTOR));
			ct_inputs.Add(new DtInt(Sl.SLPTR.STAT_BOPEN));
			ct_inputs.Add(new DtInt(Sl.SLPTR.STAT_BCLOSE));
			ct_inputs.Add(new DtInt(Sl.SLPTR.STAT_BSTOP));
			ct_inputs.Add(new DtInt(Sl.SLPTR.STAT_BRESET));
			ct_inputs.Add(new DtInt(Sl.SLPTR.STAT_BRESET_EXT));
			ct_inputs.Add(new DtInt(Sl.SLPTR.SIG_WTS));
			ct_inputs.Add(new DtInt(Sl.SLPTR.FREE_INPUT));
			ct_inputs.Add(new DtInt(Sl.SLPTR.STAT_BRESET_CLOSE));
		}
	}
}
