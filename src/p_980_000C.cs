/*
 * Describes an actuator product to the surrounding framework. Configurables builds its model,
 * parameter, status, real-time flag, event and access entries and adds a DtActuatorControl to the
 * product category, while GetStroke and GetImpulses convert between impulse counts and a readable
 * stroke. has_mmstroke reads the MODEL entry's current code to choose millimetre sine curves or a
 * linear degree scale, and OnModelUpdate, hooked to that entry, switches the stroke units to
 * match. The target stroke entry converts through ToReadableStroke and FromReadableStroke, which
 * truncate to int first.
 */
using System;
using System.Collections.Generic;
using static DranoZa.PortController;
using SLPTR = Sl.SLPTR;
using SLDATA = Sl.SLDATA;

namespace DranoZa
{
    public class p_980_000C : P_SbusActuator
    {

        /// <summary>
        /// Holds the SCONTACT list entry, whose choices 1 and 2 carry the open and close labels and
        /// choice 3 joins both.
        /// </summary>
        DtList listSContact;
        protected DtAmp var_iopen;
        protected DtInt var_openDelay;
        protected DtInt var_closeDelay;

        /// <summary>
        /// Holds the BOOL_LP_ACTIVE entry, created with the value false.
        /// </summary>
        DtBool flLockingPort;

        /// <summary>
        /// MODEL list entry, assigned in Configurables. While it is null, has_mmstroke is false and
        /// conversions use the degree scale.
        /// </summary>
        DtList model;
        DtInt var_stroketarget;
        public override string ShortName => "AM980";
        /// <summary>
        /// Accepts only the UNIVERSAL and USB210 adapters.
        /// </summary>
        protected internal override bool IsCompatibleAdapter(ADAPTER_TYPE a)
        {
            return a == ADAPTER_TYPE.UNIVERSAL || a == ADAPTER_TYPE.USB210;
        }
        public override string LongName => this.ShortName;

        /// <summary>
        /// Impulses to readable stroke. Degree models use x*169*360/3792096, rounded, so 22440
        /// impulses become 360.025, returned as 360. Millimetre models choose a sine curve by model
        /// code.
        /// </summary>
        public override int GetStroke(int x)
        {
            if (!this.has_mmstroke)
            {
                return (int)Math.Round((Convert.ToInt64(x) * 169.0) * 360 / 3792096.0, 0);
            }
            else
            {
                int stroke;
                switch ((ushort)this.model.current_value)
                {
                    case 0xc6://// "C6 EA-KL²-L"
                        {
                            // The default curve multiplied by 1.68; GetImpulses divides this
                            // factor out before inverting.
                            stroke = (int)((800d * Math.Sin((Math.PI / 180) * (0.00795348837209302400 * x + 4.5000)) - 83) * 1.68);
                            break;
                        }
                    case 0xc7://EA-KL2-K-50
                    case 0xc8://EA-KL2-K-80
                    case 0xc9://EA-KL2-K-Triplo-Q
                        {
                            // Offset by 70 impulses. x=70 gives sin(7.85°)*617.4-81.8 = 2.52,
                            // truncated to 2, and x=9770 gives about 532.
                            stroke = (int)(Math.Sin((Math.PI / 180) * (((x - 70) * 152.6 / 9700.0 + 15.7) / 2.0)) * 617.4 - 81.8);
                            break;
                        }

                    default:
                        // The coefficient equals 171/21500, the factor GetImpulses multiplies
                        // back. x=0 gives 800*sin(4.5°)-83 ≈ -20.2, and the curve crosses zero
                        // near x=183.
                        stroke = (int)(800d * Math.Sin((Math.PI / 180) * (0.00795348837209302400 * x + 4.5000)) - 83);
                        break;
                }
                // Counts below the zero crossing, such as under about 183 on the default curve,
                // all read as 0.
                return stroke >= 0 ? stroke : 0;
            }
        }

        /// <summary>
        /// Stroke to impulses, inverting GetStroke for the same model code. Truncation loses a
        /// little each way: 360° gives 22438.4, returned as 22438, while 22440 impulses read back
        /// as 360.
        /// </summary>
        public override int GetImpulses(int x)
        {
            if (!this.has_mmstroke)
            {
                return (int)Math.Round((Convert.ToInt64(x) * 3792096.0) / (169.0 * 360.0), 0);
            }
            else
            {
                // Keeps 0 mm at 0 impulses. Otherwise it would map to the zero crossing, about 183
                // impulses on the default curve.
                if (x == 0) return 0;
                int impulses;
                switch ((ushort)this.model.current_value)
                {
                    case 0xc6://// "C6 EA-KL²-L"
                        {
                            // Removes the 1.68 scale and then inverts the default curve.
                            impulses = (int)(((Misc.SafeAsin(((x / 1.68) + 83) / 800) * (180 / Math.PI) - 4.5000000) * 21500.0) / 171.0);
                            break;
                        }
                    case 0xc7://EA-KL2-K-50
                    case 0xc8://EA-KL2-K-80
                    case 0xc9://EA-KL2-K-Triplo-Q
                        {
                            // Takes the arcsine, doubles it, subtracts 15.7, rescales by
                            // 9700/152.6 and adds 70, undoing the K curve in GetStroke.
                            impulses = (int)(((2 * (Misc.SafeAsin((x + 81.8) / 617.4) * (180 / Math.PI)) - 15.7) * 9700.0) / 152.6 + 70);
                            break;
                        }

                    default:
                        // Above x=717, (x+83)/800 exceeds 1, so the value there depends on
                        // Misc.SafeAsin.
                        impulses = (int)((Misc.SafeAsin(((x + 83)) / 800.0) * (180 / Math.PI) - 4.5000000) / 171.0 * 21500.0);
                        break;
                }
                // Inputs whose angle lies below the curve's start angle, such as x=-30 on the
                // default curve, are clamped to 0.
                return impulses >= 0 ? impulses : 0;
            }
        }

        bool has_mmstroke
        {
            get
            {
                // Only 0xc1, 0xc2, 0xc5, 0xc6 and 0xc9 count as millimetre models here. Codes 0xc7
                // and 0xc8 take the degree scale, so the K curve in the conversion switches is
                // reached only for 0xc9.
                return model != null && (this.model.current_value == 0xc1 || this.model.current_value == 0xc2 || this.model.current_value == 0xc5
                    || this.model.current_value == 0xc6 || this.model.current_value == 0xc9
                );
            }
        }
        protected override void Configurables()
        {
            // The base entries come first. The MODEL list then joins the product category, and its
            // keys are the codes that has_mmstroke and the conversion switches test.
            base.Configurables();
            // --------- cat_product
            this.model = (DtList)this.cat_product.AddPrio(new DtList(SLPTR.MODEL, new Dictionary<uint, string>
            {
                 {0xB0, "B0 "+L10n.L("not configured")},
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
                {0xc1, "C1 EA-KL²-80"},
                {0xc2, "C2 EA-KL²-50"},
                {0xc3, "C3 EA-KL²-DF"},
                {0xc4, "C4 EA-KL²-DF-K"},
                {0xc5, "C5 EA-KL²-100"},
                {0xc6, "C6 EA-KL²-L"},
                {0xc7, "C7 EA-KL²-K-50"},
                {0xc8, "C8 EA-KL²-K-80"},
                {0xc9, "C9 EA-KL²-K-Triplo-Q"}
            }), -1);
            // Unit relabelling follows model changes. OnModelUpdate uses var_stroketarget, which
            // is assigned later in this method, so the handler relies on Configurables having
            // completed.
            model.onDevUpdate = this.OnModelUpdate;

            // --------- cat_param
            this.var_strokemax.requiresMinMax = true;
            // IOPEN is kept in a field, while ICLOSE and ISOFTCLOSE get requiresMinMax through the
            // object AddPrio returns.
            this.var_iopen = (DtAmp)this.cat_param.AddPrio(new DtAmp(SLPTR.IOPEN), -1); this.var_iopen.requiresMinMax = true;
            ((DtAmp)this.cat_param.AddPrio(new DtAmp(SLPTR.ICLOSE), -1)).requiresMinMax = true;
            ((DtAmp)this.cat_param.AddPrio(new DtAmp(SLPTR.ISOFTCLOSE), -1)).requiresMinMax = true;
            this.cat_param.AddPrio(new DtBoolDirection(SLPTR.DIRECTION), -1);

            // Both silent flags are created with the value true.
            this.cat_param.AddPrio(new DtBool(SLPTR.BOOL_SILENTOPEN, true), -1);
            this.cat_param.AddPrio(new DtBool(SLPTR.BOOL_SILENTCLOSE, true), -1);

            this.listSContact = (DtList)this.cat_param.AddPrio(new DtList(SLPTR.SCONTACT, 2, new Dictionary<uint, string> { { 1, L10n.L("_OPEN_SHORT") }, { 2, L10n.L("_CLOSE_SHORT") }, { 3, L10n.L("_OPEN_SHORT") + "+" + L10n.L("_CLOSE_SHORT") } }), -1);



            this.flLockingPort = (DtBool)this.cat_param.AddPrio(new DtBool(SLPTR.BOOL_LP_ACTIVE, false), -1);
            this.cat_param.AddPrio(new DtAmp(SLPTR.ILOCKINGPORT, 0.8, 0.1, 1.5), -1);
            this.cat_param.AddPrio(new DtBool(SLPTR.BOOL_LP_TANDEM, false), -1);

            // Both delays are DtZerosubs entries held in DtInt fields, limited to 0–600 with unit
            // s. Unlike AM821, they are not marked programmable.
            this.var_openDelay = (DtZerosubs)this.cat_param.AddPrio(new DtZerosubs(SLPTR.DELAYOPEN_S, DtZerosubs.ZEROSUBST.OFF), -1);
            this.var_openDelay.SetMinMax(0, 600); this.var_openDelay.SetUnit("s");
            this.var_closeDelay = (DtZerosubs)this.cat_param.AddPrio(new DtZerosubs(SLPTR.DELAYCLOSE_S, DtZerosubs.ZEROSUBST.OFF), -1);
            this.var_closeDelay.SetMinMax(0, 600); this.var_closeDelay.SetUnit("s");

            this.cat_param.AddPrio(new DtDuration(SLPTR.EOPEN, DtDuration.ZEROSUBST.OFF), -1);
            this.cat_param.AddPrio(new DtString(SLPTR.STR_NAME), -1);

            // --------- cat_product
            this.cat_product.AddPrio(new DtActuatorControl(), -1);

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
            // The nested DtCatHF groups the real-time flag bits. It needs the RTFLAGS table itself
            // and sets its own autorefresh.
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
                // Events and access both read the RTBA table and sit under cat_root; only the
                // events category is printable and auto-refreshed.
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
            this.cat_counters.autorefresh = true;
        }

        /// <summary>
        /// Ignores its arguments and re-reads has_mmstroke, then sets mm or ° on the maximum,
        /// target and current stroke entries together, so they never show mixed units.
        /// </summary>
        void OnModelUpdate(TProduct t, Dt v)
        {
            if (this.has_mmstroke)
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
        /// Converters given to the TARGET_STROKE DtInt. The double is truncated, so 12.9 converts
        /// as 12, and the integer result returns as a double.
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
