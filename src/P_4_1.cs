/*
 * Defines one device type for the configuration tool. Configurables fills the inherited categories
 * with feature flags, vent and digital-input parameters, inspection settings, counters and status
 * flags. It keeps seven of the status flags in fields, and DrawLeds and GetLedChecksum read those
 * fields. G.textio.IsAdminCable decides whether the feature flags stay programmable and whether
 * network statistics are added. Configurables must run before DrawLeds or GetLedChecksum, because
 * both dereference fields that only Configurables assigns.
 */
using System;
using System.Collections.Generic;
using Sl;
using FTD2XX_NET;
using System.Xml.XPath;
using DranoZa.MultiGrid;
    

namespace DranoZa
{
    /// <summary>
    /// Device with two vent indexes and five digital inputs; it builds on the shared behaviour of
    /// P_4_base.
    /// </summary>
    public class P_4_1 : P_4_base
    {
        /// <summary>
        /// Status flags kept by reference so the LED drawing and checksum can read their current
        /// native_value; each is assigned from cat_status in Configurables and is null until then.
        /// </summary>
        protected DtBool f_h;
        protected DtBool f_din1;
        protected DtBool f_din2;
        protected DtBool f_din3;
        protected DtBool f_din4;
        protected DtBool f_din5;
        protected DtBool f_wts;

        /// <summary>
        /// Eco feature flag whose programmability is recomputed by its onDevUpdate handler each
        /// time the device reports a value.
        /// </summary>
        internal DtBool feat_eco;

        public override string ShortName => "ZI100";

        /// <summary>
        /// Each call creates a new M2ModuleZI bound to this instance.
        /// </summary>
        public override Grid CreateListGrid()
        {
            return new M2ModuleZI(this);
        }

        /// <summary>
        /// Adds no names of its own, so every index is named by the base implementation.
        /// </summary>
        public override string VbName(byte idx)
        {

            return base.VbName(idx);
        }

        /// <summary>
        /// A new array is returned on each call, so a caller that changes it does not affect later
        /// calls.
        /// </summary>
        public override byte[] GetVentIndexes()
        {
            return new byte[] { 1, 2 };
        }


        /// <summary>
        /// The base configuration runs first, then entries are appended to the inherited
        /// categories; within each category they appear in the order of these calls.
        /// </summary>
        protected override void Configurables()
        {
            base.Configurables();

            var_idx.namePrefix = "ZI";

            // The FEAT table is required because both feature flags below are read from it.
            cat_product.required_table.Add(SLDATA.FEAT);
            // f_vent is local, so its programmability is fixed here once by the cable type and is
            // not revisited on device updates.
            var f_vent = cat_product.AddPrio(new DtBool(SLPTR.FEAT_VENT_ONLY), -1) as DtBool;
            if (G.textio.IsAdminCable)
                f_vent.IsProgrammable = true;
            else
                f_vent.IsProgrammable = false;

            // The one-argument constructor is used with the admin cable, and the form with the
            // extra argument 10 is used otherwise.
            if (G.textio.IsAdminCable)
                feat_eco = cat_product.AddPrio(new DtBool(SLPTR.FEAT_ECO_VERSION), -1) as DtBool;  // DANGER CHANGE AT ROWID(10)
            else
                feat_eco = cat_product.AddPrio(new DtBool(SLPTR.FEAT_ECO_VERSION, 10), -1) as DtBool;  // DANGER CHANGE AT ROWID(10)
            // Programmable until the first device update, when the handler below may lock it.
            feat_eco.IsProgrammable = true;
            // Without the admin cable, a device value of false makes the flag non-programmable and
            // true makes it programmable; with the admin cable it ends up programmable either way,
            // because the last check overrides the first.
            feat_eco.onDevUpdate = delegate (TProduct t, Dt v)
            {
                if (feat_eco.native_value == false)
                    feat_eco.IsProgrammable = false;  // default diabled
                else
                    feat_eco.IsProgrammable = true;
                // Admincable should be programmable anyhow
                if (G.textio.IsAdminCable)
                    feat_eco.IsProgrammable = true;
            };


            // The parameter categories below read booleans, 16-bit values and strings from these
            // tables.
            cat_param.required_table.AddRange(new SLDATA[] { SLDATA.CONFBOOL, SLDATA.CONF16, SLDATA.CONFSTR });

            // The vent parameters come from the CONFBOOL and CONF8 tables: one boolean, two
            // button-mode entries, then four contact-safety entries with indexSpace turned off.
            var c_param_vent = new DtCat(CATID.PAR_VENT, SLDATA.CONFBOOL, SLDATA.CONF8);
            c_param_vent.AddPrio(new DtBool(SLPTR.WTS_ON_MAINS_FAILURE), -1);
            c_param_vent.AddPrio( new DtButtonMode(SLPTR.BUTTON_SAFE),-1 );   // superflous storage, button_mode will never be changed by the usr
            c_param_vent.AddPrio( new DtButtonMode(SLPTR.BUTTON_SAFE), -1 );   // superflous storage, button_mode will never be changed by the usr!
            c_param_vent.AddPrio( new DtButtonMode(SLPTR.CONTACT_A_SAFETY),-1 ).indexSpace = false;
            c_param_vent.AddPrio( new DtButtonMode(SLPTR.CONTACT_Z_SAFETY),-1 ).indexSpace = false;
            c_param_vent.AddPrio( new DtButtonMode(SLPTR.CONTACT_A_SAFETY) ,-1).indexSpace = false;
            c_param_vent.AddPrio( new DtButtonMode(SLPTR.CONTACT_Z_SAFETY),-1 ).indexSpace = false;

            cat_param.AddPrio(c_param_vent, -1);   // order of addition determines config order in vendor specific data set


            // Five function/inversion pairs follow, added alternately, one pair for each of the
            // five inputs shown by f_din1 to f_din5.
            var c_param_din = new DtCat(CATID.DIN, SLDATA.CONF8, SLDATA.CONFBOOL);

             // Only keys 0 to 4 and 17 to 21 are offered, so 5 to 16 have no label. Labels are
             // composed from localised pieces; for example, key 3 gives the VB text, "2 ", the
             // open text and " A1".
             Dictionary<uint, string> opt_din_function = new Dictionary<uint, String>() {
                                        {0, L10n.L("OFF") },
                                        {1, L10n.L("VB")+"1 " + L10n.L("open")+ " A1" },
                                        {2, L10n.L("VB")+"1 " + L10n.L("close")+ " Z1" },
                                        {3, L10n.L("VB")+"2 " + L10n.L("open")+ " A1" },
                                        {4, L10n.L("VB")+"2 " + L10n.L("close")+ " Z2" },
                                        {17, L10n.L("signal")+" 1"},
                                        {18, L10n.L("signal")+" 2"},
                                        {19, L10n.L("signal")+" 3"},
                                        {20, L10n.L("signal")+" 4"},
                                        {21, L10n.L("signal")+" 5"},
                                        };
            // Only the first function list receives the extra argument 0; the other four use the
            // two-argument constructor.
            c_param_din.AddPrio(new DtList(SLPTR.DIN, 0, opt_din_function),-1);
            // Key 0 marks a closing contact and key 1 a break contact.
            Dictionary<uint, string> opt_din_inversion = new Dictionary<uint, String>() {
                                        {0, L10n.L("closing contact") },
                                        {1, L10n.L("break contact") },
                                        };
            c_param_din.AddPrio(new DtList(SLPTR.DIN_INVERTED, opt_din_inversion), -1);
            c_param_din.AddPrio(new DtList(SLPTR.DIN, opt_din_function), -1);
            c_param_din.AddPrio(new DtList(SLPTR.DIN_INVERTED, opt_din_inversion), -1);
            c_param_din.AddPrio(new DtList(SLPTR.DIN, opt_din_function), -1);
            c_param_din.AddPrio(new DtList(SLPTR.DIN_INVERTED, opt_din_inversion), -1);
            c_param_din.AddPrio(new DtList(SLPTR.DIN, opt_din_function), -1);
            c_param_din.AddPrio(new DtList(SLPTR.DIN_INVERTED, opt_din_inversion), -1);
            c_param_din.AddPrio(new DtList(SLPTR.DIN, opt_din_function), -1);
            c_param_din.AddPrio(new DtList(SLPTR.DIN_INVERTED, opt_din_inversion), -1);

            cat_param.AddPrio(c_param_din, -1);

            // Unlike the two categories above, this one is attached with Add, not AddPrio.
            var c_param_insp = (cat_param.Add(new DtCat(CATID.PAR_INSPECTION, SLDATA.CONFBOOL, SLDATA.CONF16)) as DtCat);
            c_param_insp.AddPrio(new DtBool(SLPTR.INSPECTION, false),-1);
            var f_insp_nominal_days = c_param_insp.AddPrio(new DtInt(SLPTR.INSPECTION_DAYS),-1) as DtInt;
            // The upper bound is 365 × 8 = 2920 days, and 0 is allowed.
            f_insp_nominal_days.SetMinMax(0, 365 * 8);


            // Four single counters come first, then five DIN counters, one per input.
            cat_counters.Add(new DtInt(SLPTR.SIG_H));
            cat_counters.Add(new DtInt(SLPTR.STAT_MAINS_FAILURE));
            cat_counters.Add(new DtInt(SLPTR.SIG_WTS));
            cat_counters.Add(new DtInt(SLPTR.FAULT_UNDERVOLTAGE));
            cat_counters.Add(new DtInt(SLPTR.DIN));
            cat_counters.Add(new DtInt(SLPTR.DIN));
            cat_counters.Add(new DtInt(SLPTR.DIN));
            cat_counters.Add(new DtInt(SLPTR.DIN));
            cat_counters.Add(new DtInt(SLPTR.DIN));

            // When admincable is on, provide NETSTAT data
            if (G.textio.IsAdminCable)
            {
                // These six network counters come from the STAT32_SL2 table, and autorefresh is
                // switched on for them.
                var c_netstat = new DtCat(CATID.COUNTERS_SL2, SLDATA.STAT32_SL2) ;
                cat_counters.Add(c_netstat);
                c_netstat.autorefresh = true;
                c_netstat.Add(new DtInt(SLPTR.NETSTAT_RX));
                c_netstat.Add(new DtInt(SLPTR.NETSTAT_TX));
                c_netstat.Add(new DtInt(SLPTR.NETSTAT_DROP_CRC));
                c_netstat.Add(new DtInt(SLPTR.NETSTAT_DROP_SHORT));
                c_netstat.Add(new DtInt(SLPTR.NETSTAT_FE));
                c_netstat.Add(new DtInt(SLPTR.NETSTAT_DOR));
            }
                



            // Only the flags kept in fields feed the LEDs; the five SIG_EXTERN entries and the
            // undervoltage and inspection flags are added for display only.
            f_h = cat_status.Add(new DtBool(SLPTR.SIG_H)) as DtBool;
            f_din1 = cat_status.Add(new DtBool(SLPTR.DIN)) as DtBool;
            f_din2 = cat_status.Add(new DtBool(SLPTR.DIN)) as DtBool;
            f_din3 = cat_status.Add(new DtBool(SLPTR.DIN)) as DtBool;
            f_din4 = cat_status.Add(new DtBool(SLPTR.DIN)) as DtBool;
            f_din5 = cat_status.Add(new DtBool(SLPTR.DIN)) as DtBool;
            f_wts = cat_status.Add(new DtBool(SLPTR.SIG_WTS)) as DtBool;
            
            cat_status.Add(new DtBool(SLPTR.SIG_EXTERN));
            cat_status.Add(new DtBool(SLPTR.SIG_EXTERN));
            cat_status.Add(new DtBool(SLPTR.SIG_EXTERN));
            cat_status.Add(new DtBool(SLPTR.SIG_EXTERN));
            cat_status.Add(new DtBool(SLPTR.SIG_EXTERN));
            cat_status.Add(new DtBool(SLPTR.FAULT_UNDERVOLTAGE));
            cat_status.Add(new DtBool(SLPTR.INSPECTION));
        }

        /// <summary>
        /// The base images come first. Mains, H and the five inputs are appended only while set,
        /// whereas WTS is always appended with its state passed as the second argument.
        /// </summary>
        protected override void DrawLeds()
        {
            base.DrawLeds();
            if (f_powerOutage.native_value)
                AppendImage(Resources.mshev2_mains, true);

            if (f_h.native_value)
                AppendImage(Resources.mshev2_h, true);
            AppendImage(Resources.mshev2_wts, f_wts.native_value);

            if (f_din1.native_value)
                AppendImage(Resources.mshev2_d1, true);
            if (f_din2.native_value)
                AppendImage(Resources.mshev2_d2, true);
            if (f_din3.native_value)
                AppendImage(Resources.mshev2_d3, true);
            if (f_din4.native_value)
                AppendImage(Resources.mshev2_d4, true);
            if (f_din5.native_value)
                AppendImage(Resources.mshev2_d5, true);

        }
        /// <summary>
        /// One bit per LED flag, bits 0 to 7. For example, H and input 2 set gives 0x0002 | 0x0010
        /// = 0x12, so any change among these flags changes the value.
        /// </summary>
        protected override int GetLedChecksum()
        {
            return (f_powerOutage.native_value ? 0x0001 : 0) |
                (f_h.native_value ? 0x0002 : 0) |
                (f_wts.native_value ? 0x0004 : 0) |
                (f_din1.native_value ? 0x0008 : 0) |
                (f_din2.native_value ? 0x0010 : 0) |
                (f_din3.native_value ? 0x0020 : 0) |
                (f_din4.native_value ? 0x0040 : 0) |
                (f_din5.native_value ? 0x0080 : 0);
        }


        /// <summary>
        /// After the base variables, the whole FEAT table (SLPTR.ALL) is added to the
        /// initialisation list, which covers the feature flags registered in Configurables.
        /// </summary>
        protected override void SetupPIO()
        {
            base.SetupPIO();

            init_vars.Add(new VarDesc(SLDATA.FEAT, SLPTR.ALL));
        }



    }
}
