/*
 * Describes an actuator product to the surrounding framework. Configurables builds its product,
 * parameter, status, real-time flag, event, access and counter entries, and GetStroke and
 * GetImpulses convert between raw impulse counts and a readable stroke. The MODEL list entry
 * drives both: HasMmStroke reads its current code to choose millimetre sine curves or a linear
 * degree scale, and OnModelUpdate, hooked to that entry, relabels the stroke units to match. The
 * TARGET_STROKE entry converts through ToReadableStroke and FromReadableStroke, which truncate
 * their input to int before calling the two conversion methods.
 */
using System;
using System.Collections.Generic;
using static DranoZa.PortController;
using SLPTR = Sl.SLPTR;
using SLDATA = Sl.SLDATA;

namespace DranoZa
{
    public class P_821_000C : P_SbusActuator
    {
        protected DtAmp var_iopen;
        protected DtInt var_openDelay;
        protected DtInt var_closeDelay;
        /// <summary>
        /// MODEL list entry, created in Configurables. Until then it is null, HasMmStroke is false,
        /// and every conversion uses the degree scale.
        /// </summary>
        DtList model;
        DtInt var_stroketarget;

        public override string ShortName => "AM821";
        /// <summary>
        /// Accepts only the UNIVERSAL and USB210 adapters.
        /// </summary>
        protected internal override bool IsCompatibleAdapter(ADAPTER_TYPE a)
        {
            return a == ADAPTER_TYPE.UNIVERSAL || a == ADAPTER_TYPE.USB210;
        }
        public override string LongName => this.ShortName;

        /// <summary>
        /// Impulses to readable stroke. On the degree scale the result is x*169*360/3792096,
        /// rounded, so 22440 impulses give 360.025, returned as 360. Millimetre models pick a sine
        /// curve by model code and clamp negative results to 0.
        /// </summary>
        public override int GetStroke(int x)
        {
            if (!this.HasMmStroke)
            {
                return (int)Math.Round((Convert.ToInt64(x) * 169.0) * 360 / 3792096.0, 0);
            }
            else
            {
                int stroke;
                switch ((ushort)this.model.current_value)
                {
                    case 0xc6://// "C6 EA-KL²-L
                        {
                            // Uses the default curve multiplied by 1.68; GetImpulses divides by
                            // 1.68 before inverting.
                            stroke = (int)((800d * Math.Sin((Math.PI / 180) * (0.00795348837209302400 * x + 4.5000)) - 83) * 1.68);
                            break;
                        }

                    case 0xc7://EA-KL2-K-50
                    case 0xc8://EA-KL2-K-80
                    case 0xc9://EA-KL2-K-Triplo-Q
                        {
                            // Curve offset by 70 impulses. x=70 gives sin(7.85°)*617.4-81.8 =
                            // 2.52, truncated to 2. x=9770 gives sin(84.15°)*617.4-81.8, about
                            // 532.
                            stroke = (int)(Math.Sin((Math.PI / 180) * (((x - 70) * 152.6 / 9700.0 + 15.7) / 2.0)) * 617.4 - 81.8);
                            break;
                        }

                    default:
                        // The coefficient equals 171/21500, the factor GetImpulses multiplies
                        // back. x=0 gives 800*sin(4.5°)-83 ≈ -20.2, which is clamped to 0. The
                        // curve turns positive near x=183, and x=10000 gives about 712.
                        stroke = (int)(800d * Math.Sin((Math.PI / 180) * (0.00795348837209302400 * x + 4.5000)) - 83);
                        break;
                }
                // Impulse counts below a curve's zero crossing, such as under about 183 on the
                // default curve, all read as 0.
                return stroke >= 0 ? stroke : 0;
            }
        }

        /// <summary>
        /// Readable stroke to impulses, the inverse of GetStroke for the same model code.
        /// Truncation on both sides makes the round trip inexact: 360° gives 22438.4, returned as
        /// 22438, while 22440 impulses read as 360.
        /// </summary>
        public override int GetImpulses(int x)
        {
            if (!this.HasMmStroke)
            {
                return (int)Math.Round((Convert.ToInt64(x) * 3792096.0) / (169.0 * 360.0), 0);
            }
            else
            {
                // Without this shortcut, 0 mm would map to the curve's zero crossing (about 183
                // impulses on the default curve) instead of 0.
                if (x == 0) return 0;
                int impulses;
                switch ((ushort)this.model.current_value)
                {
                    case 0xc6://// "C6 EA-KL²-L
                        {
                            // Divides out the 1.68 scale, then inverts the default curve.
                            impulses = (int)(((Misc.SafeAsin(((x / 1.68) + 83) / 800) * (180 / Math.PI) - 4.5000000) * 21500.0) / 171.0);
                            break;
                        }

                    case 0xc7://EA-KL2-K-50
                    case 0xc8://EA-KL2-K-80
                    case 0xc9://EA-KL2-K-Triplo-Q
                        {
                            // Inverts the K curve of GetStroke: takes the arcsine, doubles it,
                            // subtracts 15.7, rescales by 9700/152.6 and adds back the 70-impulse
                            // offset.
                            impulses = (int)(((2 * (Misc.SafeAsin((x + 81.8) / 617.4) * (180 / Math.PI)) - 15.7) * 9700.0) / 152.6 + 70);
                            break;
                        }

                    default:
                        // For x above 717, the ratio (x+83)/800 exceeds 1, so the result there
                        // depends on Misc.SafeAsin.
                        impulses = (int)((Misc.SafeAsin(((x + 83)) / 800.0) * (180 / Math.PI) - 4.5000000) / 171.0 * 21500.0);
                        break;
                }
                // The clamp catches inputs whose angle falls below the curve's start angle; for
                // example, x=-30 on the default curve gives a negative count.
                return impulses >= 0 ? impulses : 0;
            }
        }

        bool HasMmStroke
        {
            get
            {
                // Codes 0xc1, 0xc2 and 0xc5 to 0xc9 use millimetre curves; any other code, or a
                // null model, uses the degree scale. Codes 0xc1, 0xc2 and 0xc5 fall to the default
                // curve in the conversion switches.
                return model != null && (this.model.current_value == 0xc1 || this.model.current_value == 0xc2 || this.model.current_value == 0xc5 || this.model.current_value == 0xc6 || this.model.current_value == 0xc7 || this.model.current_value == 0xc8 || this.model.current_value == 0xc9);
            }
        }



        protected override void Configurables()
        {
            // The base entries are added first. The MODEL list below then joins the product
            // category, and its keys are the codes that HasMmStroke and the conversion switches
            // test.
            base.Configurables();

            // --------- cat_product
            this.model = (DtList)this.cat_product.AddPrio(new DtList(SLPTR.MODEL, new Dictionary<uint, string>
            {
                {0xB0, "B0 " + L10n.L("not configured")},
                {0xB1, "B1 EA-KL²-T-30-LP-R-ESCO EA-KL²-T-30-LP-L-ESCO"},
                {0xB2, "B2 EA-KL²-T-50-LP-R-ESCO"},
                {0xB3, "B3 EA-KL²-T-30"},
                {0xB4, "B4 EA-KL²-T-50"},
                {0xB5, "B5 EA-KL²-T-30-F-FW"},
                {0xB6, "B6 EA-KL²-T-50-F-FW"},
                {0xB7, "B7 EA-KL²-T-K-50-LP-R-ESCO"},
                {0xB8, "B8 EA-KL²-T-K-50"},
                {0xB9, "B9 EA-KL²-T-K-50-F-FW"},
                {0xBA, "BA EA-KL²-T-80"},
                {0xBB, "BB EA-KL²-T-80 DC"},
                {0xc1, "C1 EA-KL²-80"},
                {0xc2, "C2 EA-KL²-50"},
                {0xc3, "C3 EA-KL²-DF"},
                {0xc4, "C4 EA-KL²-DF-K"},
                {0xc5, "C5 EA-KL²-100"},
                {0xc6, "C6 EA-KL²-L"},
                {0xc7, "C7 EA-KL²-K-50"},
                {0xc8, "C8 EA-KL²-K-80"},
                {0xc9, "C9 EA-KL²-K-Triplo-Q"},

            }), -1);
            // Hooks unit relabelling to model changes. OnModelUpdate uses var_stroketarget, which
            // is assigned further down this method, so the handler relies on Configurables having
            // finished.
            model.onDevUpdate = this.OnModelUpdate;
            // --------- cat_param
            this.var_strokemax.requiresMinMax = true;
            // IOPEN is kept in a field. ICLOSE and ISOFTCLOSE get the same requiresMinMax flag
            // through the object AddPrio returns.
            this.var_iopen = (DtAmp)this.cat_param.AddPrio(new DtAmp(SLPTR.IOPEN), -1); this.var_iopen.requiresMinMax = true;
            ((DtAmp)this.cat_param.AddPrio(new DtAmp(SLPTR.ICLOSE), -1)).requiresMinMax = true;
            ((DtAmp)this.cat_param.AddPrio(new DtAmp(SLPTR.ISOFTCLOSE), -1)).requiresMinMax = true;
            this.cat_param.AddPrio(new DtBoolDirection(SLPTR.DIRECTION), -1);
            // Choices 1 and 2 carry the open and close labels, and choice 3 joins both.
            this.cat_param.AddPrio(new DtList(SLPTR.SCONTACT, 2, new Dictionary<uint, string> { { 1, L10n.L("_OPEN_SHORT") }, { 2, L10n.L("_CLOSE_SHORT") }, { 3, L10n.L("_OPEN_SHORT") + "+" + L10n.L("_CLOSE_SHORT") } }), -1);
            this.cat_param.AddPrio(new DtBool(SLPTR.BOOL_LP_ACTIVE, false), -1);
            this.cat_param.AddPrio(new DtAmp(SLPTR.ILOCKINGPORT, 0.8, 0.1, 1.5), -1);
            this.cat_param.AddPrio(new DtBool(SLPTR.BOOL_LP_TANDEM, false), -1);
            // Both delays are DtZerosubs entries held in DtInt fields. Each is limited to 0–600
            // with unit s and marked programmable.
            this.var_openDelay = (DtZerosubs)this.cat_param.AddPrio(new DtZerosubs(SLPTR.DELAYOPEN_S, DtZerosubs.ZEROSUBST.OFF), -1);
            this.var_openDelay.SetMinMax(0, 600); this.var_openDelay.SetUnit("s"); this.var_openDelay.IsProgrammable = true;
            this.var_closeDelay = (DtZerosubs)this.cat_param.AddPrio(new DtZerosubs(SLPTR.DELAYCLOSE_S, DtZerosubs.ZEROSUBST.OFF), -1);
            this.var_closeDelay.SetMinMax(0, 600); this.var_closeDelay.SetUnit("s"); this.var_closeDelay.IsProgrammable = true;
            this.cat_param.AddPrio(new DtDuration(SLPTR.EOPEN, DtDuration.ZEROSUBST.OFF), -1);
            this.cat_param.AddPrio(new DtString(SLPTR.STR_NAME), -1);
            // --------- cat_status
            this.var_stroketarget = (DtInt)this.cat_status.AddPrio(new DtInt(SLPTR.TARGET_STROKE, 0, 0, 0xffff, ToReadableStroke, FromReadableStroke, this.default_stroke_unit), -1);
            this.var_uptime = (DtInt)this.cat_status.AddPrio(new DtInt(SLPTR.UPTIME, "s"), -1);
            this.cat_status.AddPrio(new DtImpulse(SLPTR.PRESENT_IMPULSE_US), -1);
            this.cat_status.AddPrio(new DtImpulse(SLPTR.TARGET_IMPULSE_US), -1);
            this.cat_status.AddPrio(new DtInt(SLPTR.CURRENT, "mA"), -1);
            this.cat_status.AddPrio(new DtInt(SLPTR.TARGET_CURRENT, "mA"), -1);
            this.cat_status.AddPrio(this.get_lp_state_list(), -1);

            // The status entries need the EXTRA16, RT16 and RT32 tables.
            this.cat_status.required_table.AddRange(new SLDATA[] { SLDATA.EXTRA16, SLDATA.RT16, SLDATA.RT32 });
            this.cat_status.autorefresh = true;

            DtCatHF cRT_FLAGS;
            // The nested DtCatHF holds the real-time flag bits. It needs the RTFLAGS table of its
            // own and has its own autorefresh flag.
            this.cat_status.Add(cRT_FLAGS = new DtCatHF(CATID.RTFLAGS));
            cRT_FLAGS.required_table.Add(SLDATA.RTFLAGS);
            cRT_FLAGS.Add(new DtBool(SLPTR.SIG_POL_OPEN));
            cRT_FLAGS.Add(new DtBool(SLPTR.SIG_POL_CLOSE));
            cRT_FLAGS.Add(new DtBool(SLPTR.SIG_EOPEN));
            cRT_FLAGS.Add(new DtBool(SLPTR.SIG_UNBRAKE));
            cRT_FLAGS.Add(new DtBool(SLPTR.SIG_DELAY));
            cRT_FLAGS.Add(new DtBool(SLPTR.SIG_BRAKING));
            cRT_FLAGS.Add(new DtBool(SLPTR.SIG_SYSTEM_INIT));
            cRT_FLAGS.Add(new DtBool(SLPTR.SIG_MOTOR_ON));
            cRT_FLAGS.Add(new DtBool(SLPTR.SIG_LOCKING));
            cRT_FLAGS.Add(new DtBool(SLPTR.SIG_TERMINATE));
            cRT_FLAGS.Add(new DtBool(SLPTR.SIG_STARTUP));
            cRT_FLAGS.Add(new DtBool(SLPTR.SIG_BRAKED));
            cRT_FLAGS.Add(new DtBool(SLPTR.SIG_POST_TANDEM));
            cRT_FLAGS.Add(new DtBool(SLPTR.SIG_RUNNING));
            cRT_FLAGS.Add(new DtBool(SLPTR.SIG_SYSTEM_START));
            cRT_FLAGS.autorefresh = true;

            // --------- cat_root
            // --------- cat_root -> cat_events
            var cat_events = new DtCat(CATID.FEVENTS, new SLDATA[] { SLDATA.RTBA })
            {
                // Both the events and access categories read the RTBA table and hang under
                // cat_root; only the events category is printable and auto-refreshed.
                printable = true,
                autorefresh = true
            };
            cat_events.AddPrio(new dtFevents(SLPTR.BA_FEVENTS), -1);
            this.cat_root.AddPrio(cat_events, -1);
            // --------- cat_root -> cat_access
            var cat_access = new DtCat(CATID.ACCESS, SLDATA.RTBA)
            {
                printable = false
            };
            cat_access.AddPrio(new DtAccess(SLPTR.BA_ACCESS), -1);
            this.cat_root.AddPrio(cat_access, -1);
            // --------- cat_counters
            this.cat_counters.AddPrio(new DtInt(SLPTR.STAT_EXT_RESET_POL_OPEN), -1);
            // In this class the counters category holds these two reset counters.
            this.cat_counters.AddPrio(new DtInt(SLPTR.STAT_EXT_RESET_POL_CLOSE), -1);
            this.cat_counters.autorefresh = true;


        }

        /// <summary>
        /// Ignores its arguments and re-reads HasMmStroke, then sets mm or ° on the maximum, target
        /// and current stroke entries together, so all three show one unit.
        /// </summary>
        void OnModelUpdate(TProduct t, Dt v)
        {
            if (this.HasMmStroke)
            {
                this.var_strokemax.SetUnit("mm");
                this.var_stroketarget.SetUnit("mm");
                this.var_strokecurrent.SetUnit("mm");
            }
            else
            {
                this.var_strokemax.SetUnit("°");
                this.var_stroketarget.SetUnit("°");
                this.var_strokecurrent.SetUnit("°");
            }
        }
        /// <summary>
        /// Conversion pair handed to the TARGET_STROKE DtInt. Fractional input is truncated, so
        /// 12.9 is converted as 12, and the integer result comes back as a double.
        /// </summary>
        double ToReadableStroke(double x)
        {
            return this.GetStroke((int)x);
        }
        double FromReadableStroke(double x)
        {
            return this.GetImpulses((int)x);
        }
    }
}
