/*
 * Defines another device type with three alarm lines. Configurables registers feature flags,
 * parameters that include the reset button mode and an alarm group bitmap, per-line counters and
 * status flags, and keeps in fields the flags that DrawLeds and GetLedChecksum read. The
 * fireman's-button feature is tied to the alarm-close parameter: its onDevUpdate shows or hides
 * that parameter, and the parameter's value then decides which alarm image DrawLeds draws.
 * HasInAlarmGroup answers from the loaded alarm-group bitmap. Every field stays null until
 * Configurables runs.
 */
using System.Collections.Generic;
using Sl;
using FTD2XX_NET;
using System.Xml.XPath;
using System.Windows;
using System.Windows.Media.Effects;
using DranoZa.MultiGrid;

namespace DranoZa
{
    public class P_4_2 : P_4_base
    {
        protected DtBool f_a1;
        protected DtBool f_a2;
        protected DtBool f_a3;
        protected DtBool f_l1;
        protected DtBool f_l2;
        protected DtBool f_l3;
        /// <summary>
        /// Device alarm flag; DrawLeds refines its image through var_firemansButton and
        /// f_alarmClose.
        /// </summary>
        protected DtBool f_alarm;
        protected DtBool f_disabledVent;

        /// <summary>
        /// Alarm-group bitmap that HasInAlarmGroup tests by address.
        /// </summary>
        protected internal DtBA aGroup;

        protected internal DtBool feat_firemansButton;
        /// <summary>
        /// Holds the CONF_ALARM_CLOSE parameter; it is shown only while the fireman's-button
        /// feature reads true.
        /// </summary>
        protected internal DtBool var_firemansButton;
        protected internal DtBool feat_sp100;
        protected DtBool f_alarmClose;

        public override string ShortName => "SI100";

        public override Grid CreateListGrid()
        {
            return new M2ModuleSI(this);
        }

        /// <summary>
        /// Indexes 1 and 2 get fixed labels, and every other index is named by the base
        /// implementation.
        /// </summary>
        public override string VbName(byte idx)
        {
            switch (idx)
            {
                case 1:
                    return "Reset"; 
                case 2:
                    return "Autoreset";
            }
            return base.VbName(idx);
        }

        /// <summary>
        /// Returns false until the group has been loaded and for addresses above 128. Otherwise it
        /// tests bit addr - 1, so address 1 checks bit 0 and address 128 checks bit 127.
        /// </summary>
        protected internal bool HasInAlarmGroup(byte addr)
        {
            if (aGroup.loaded == false)
                return false;
            if (addr > 128)
                return false;

            return Misc.IsNodemapSet(aGroup.MachineValue, addr-1);
        }

        protected override void Configurables()
        {
            base.Configurables();

            var_idx.namePrefix = "SI";

            cat_product.required_table.Add(SLDATA.FEAT);
            // The one-argument constructor is used with the admin cable, and the form with the
            // extra argument 1 is used otherwise.
            if (G.textio.IsAdminCable)
                feat_firemansButton = cat_product.AddPrio(new DtBool(SLPTR.FEAT_FIREMANS_BUTTON), -1) as DtBool;  // DANGER CHANGE AT ROWID(10)
            else
                feat_firemansButton = cat_product.AddPrio(new DtBool(SLPTR.FEAT_FIREMANS_BUTTON,1), -1) as DtBool;  // DANGER CHANGE AT ROWID(10)

            feat_firemansButton.IsProgrammable = true;
            // This handler reads var_firemansButton, which is assigned further down in this
            // method. A true value shows the alarm-close parameter and, without the admin cable,
            // locks the feature. A false value hides the parameter and keeps the feature
            // programmable.
            feat_firemansButton.onDevUpdate = delegate (TProduct t, Dt v)
            {
                if (feat_firemansButton.native_value == true)
                {
                    var_firemansButton.Displayed = true;
                    if (G.textio.IsAdminCable == false)
                    {
                        feat_firemansButton.IsProgrammable = false;  // SI100
                    }
                }
                else
                {
                    var_firemansButton.Displayed = false;
                    feat_firemansButton.IsProgrammable = true;
                }
            };
            if (G.textio.IsAdminCable)
                feat_sp100 = cat_product.AddPrio(new DtBool(SLPTR.FEAT_SP100), -1) as DtBool;  // DANGER CHANGE AT ROWID(10)
            else
                feat_sp100 = cat_product.AddPrio(new DtBool(SLPTR.FEAT_SP100, 2), -1) as DtBool;  // DANGER CHANGE AT ROWID(10)
            feat_sp100.IsProgrammable = true;
            // The feature is locked only when the device reports true and no admin cable is
            // attached; in every other case it stays programmable.
            feat_sp100.onDevUpdate = delegate (TProduct t, Dt v)
            {
                if ((feat_sp100.native_value == true) && (G.textio.IsAdminCable == false))
                {
                    feat_sp100.IsProgrammable = false;  // SI100
                }
                else
                {
                    feat_sp100.IsProgrammable = true;
                }
            };

            // CONF8 and CONFBA are required as well here; CONFBA is also the table SetupPIO loads
            // for the alarm group.
            cat_param.required_table.AddRange(new SLDATA[] { SLDATA.CONFBOOL, SLDATA.CONF8, SLDATA.CONF16, SLDATA.CONFBA, SLDATA.CONFSTR });

            // The generic button-mode entry is relabelled as the reset button mode.
            var r_mode_button = (cat_param.AddPrio(new DtButtonMode(SLPTR.BUTTON_SAFE), -1)) as DtButtonMode;
            r_mode_button.customName = L10n.L("Reset button mode");

            // Registered as a DtSIGroup but kept through its DtBA type, which HasInAlarmGroup
            // reads through loaded and MachineValue.
            aGroup = cat_param.AddPrio(new DtSIGroup(SLPTR.ALARM_GROUP), -1) as DtBA;
            cat_param.AddPrio(new DtBool(SLPTR.CONF_LINE_UNDERLOAD_FAULT),-1);
            cat_param.AddPrio(new DtBool(SLPTR.CONF_LINE_SHORT_FAULT), -1);
            var_firemansButton = cat_param.AddPrio(new DtBool(SLPTR.CONF_ALARM_CLOSE), -1) as DtBool;
            var_firemansButton.Displayed = false;
            // The DIP configuration is shown with argument 4 and cannot be programmed.
            cat_param.AddPrio(new DtDIP(SLPTR.BA_DIPCONFIG, 4), -1).IsProgrammable = false;

            // Counters are added in groups of three, one per line, for each signal; the three
            // reset-button counters close the list.
            cat_counters.Add(new DtInt(SLPTR.SIG_RA));
            cat_counters.Add(new DtInt(SLPTR.SIG_RA));
            cat_counters.Add(new DtInt(SLPTR.SIG_RA));
            cat_counters.Add(new DtInt(SLPTR.SIG_LINE_UNDERLOAD));
            cat_counters.Add(new DtInt(SLPTR.SIG_LINE_UNDERLOAD));
            cat_counters.Add(new DtInt(SLPTR.SIG_LINE_UNDERLOAD));
            cat_counters.Add(new DtInt(SLPTR.SIG_LINE_OVERLOAD));
            cat_counters.Add(new DtInt(SLPTR.SIG_LINE_OVERLOAD));
            cat_counters.Add(new DtInt(SLPTR.SIG_LINE_OVERLOAD));
            cat_counters.Add(new DtInt(SLPTR.SIG_LINE_SHORT));
            cat_counters.Add(new DtInt(SLPTR.SIG_LINE_SHORT));
            cat_counters.Add(new DtInt(SLPTR.SIG_LINE_SHORT));
            cat_counters.Add(new DtInt(SLPTR.STAT_LINE));
            cat_counters.Add(new DtInt(SLPTR.STAT_LINE));
            cat_counters.Add(new DtInt(SLPTR.STAT_LINE));
            cat_counters.Add(new DtInt(SLPTR.SIG_ALARM_LINE));
            cat_counters.Add(new DtInt(SLPTR.SIG_ALARM_LINE));
            cat_counters.Add(new DtInt(SLPTR.SIG_ALARM_LINE));
            cat_counters.Add(new DtInt(SLPTR.STAT_BRESET_INT));
            cat_counters.Add(new DtInt(SLPTR.STAT_BRESET_EXT));
            cat_counters.Add(new DtInt(SLPTR.SIG_BRESET_SP100));

            

            // Line order matters: f_a1/f_l1, f_a2/f_l2 and f_a3/f_l3 are paired by position in
            // DrawLeds.
            f_a1 = cat_status.Add(new DtBool(SLPTR.SIG_ALARM_LINE)) as DtBool;
            f_a2 = cat_status.Add(new DtBool(SLPTR.SIG_ALARM_LINE)) as DtBool;
            f_a3 = cat_status.Add(new DtBool(SLPTR.SIG_ALARM_LINE)) as DtBool;
            f_l1 = cat_status.Add(new DtBool(SLPTR.STAT_LINE)) as DtBool;
            f_l2 = cat_status.Add(new DtBool(SLPTR.STAT_LINE)) as DtBool;
            f_l3 = cat_status.Add(new DtBool(SLPTR.STAT_LINE)) as DtBool;

            f_alarm = cat_status.Add(new DtBool(SLPTR.SIG_ALARM_DEVICE)) as DtBool;

            f_disabledVent = cat_status.Add(new DtBool(SLPTR.SIG_DISABLED_VENT)) as DtBool;

            f_alarmClose = cat_status.Add(new DtBool(SLPTR.SIG_ALARM_CLOSE)) as DtBool;

            cat_status.Add(new DtBool(SLPTR.SIG_ALARM_EXT));
            cat_status.Add(new DtBool(SLPTR.SIG_RA));
            cat_status.Add(new DtBool(SLPTR.SIG_RA));
            cat_status.Add(new DtBool(SLPTR.SIG_RA));

            cat_status.Add(new DtBool(SLPTR.SIG_LINE_SHORT));
            cat_status.Add(new DtBool(SLPTR.SIG_LINE_SHORT));
            cat_status.Add(new DtBool(SLPTR.SIG_LINE_SHORT));

            cat_status.Add(new DtBool(SLPTR.SIG_LINE_OVERLOAD));
            cat_status.Add(new DtBool(SLPTR.SIG_LINE_OVERLOAD));
            cat_status.Add(new DtBool(SLPTR.SIG_LINE_OVERLOAD));

            cat_status.Add(new DtBool(SLPTR.SIG_LINE_UNDERLOAD));
            cat_status.Add(new DtBool(SLPTR.SIG_LINE_UNDERLOAD));
            cat_status.Add(new DtBool(SLPTR.SIG_LINE_UNDERLOAD));

            cat_status.Add(new DtBool(SLPTR.SIG_ENABLE_VENT));
            cat_status.Add(new DtBool(SLPTR.FAULT_FOREIGN));
            cat_status.Add(new DtBool(SLPTR.SIG_RESET));
            cat_status.Add(new DtBool(SLPTR.SIG_AUTORESET));
            cat_status.Add(new DtBool(SLPTR.STAT_BRESET_INT));
            cat_status.Add(new DtBool(SLPTR.STAT_BRESET_EXT));
            cat_status.Add(new DtBool(SLPTR.SIG_BRESET_SP100));
            cat_status.Add(new DtBool(SLPTR.CONF_AUTORESET));
            cat_status.Add(new DtBool(SLPTR.SIG_LOCKOUT));
            
        }

        protected override void DrawLeds()
        {
            base.DrawLeds();
            if (f_alarm.native_value)
            {
                if (var_firemansButton.native_value)
                {
                    if(f_alarmClose.native_value)
                        AppendImage(Resources.mshev_fm_close, true);
                    else if (f_a1.native_value)
                        AppendImage(Resources.mshev_fm_open, true);
                    else                    
                        AppendImage(Resources.mshev2_a, true);
                }
                else
                    AppendImage(Resources.mshev2_a, true);

            }
            else
                AppendImage(Resources.mshev2_a, false);

            // A line shows its error symbol only while its status flag is set and it is not in
            // alarm; otherwise its alarm image is appended with the alarm state.
            if (! f_a1.native_value && f_l1.native_value)
                AppendImage(Resources.mshev2_e1, true); // the line error symbol
            else
                AppendImage(Resources.mshev_a1, f_a1.native_value);


            if (! f_a2.native_value && f_l2.native_value)
                AppendImage(Resources.mshev2_e2, true);
            else
                AppendImage(Resources.mshev_a2, f_a2.native_value);

            if (!f_a3.native_value && f_l3.native_value)
                AppendImage(Resources.mshev2_e3, true);
            else
                AppendImage(Resources.mshev_a3,f_a3.native_value);

            // The vent-lock image is appended only while vents are disabled.
            if(f_disabledVent.native_value)
                AppendImage(Resources.mshev2_ventlock, true);
        }
        protected override int GetLedChecksum()
        {
            return (f_alarm.native_value ? 0x0001 : 0) |
                (f_alarmClose.native_value ? 0x0002 : 0) |
                (f_a1.native_value ? 0x0004 : 0) |
                (f_a2.native_value ? 0x0008 : 0) |
                (f_a3.native_value ? 0x0010 : 0) |
                (f_l1.native_value ? 0x0020 : 0) |
                (f_l2.native_value ? 0x0040 : 0) |
                (f_l3.native_value ? 0x0080 : 0) |
                (f_disabledVent.native_value ? 0x0100 : 0);
        }

        /// <summary>
        /// After the base variables, the full CONFBA, FEAT and CONFBOOL tables are added to the
        /// initialisation list. These hold the alarm group, the feature flags and the boolean
        /// parameters, including alarm-close.
        /// </summary>
        protected override void SetupPIO()
        {
            base.SetupPIO();

            init_vars.Add(new VarDesc(SLDATA.CONFBA, SLPTR.ALL));
            init_vars.Add(new VarDesc(SLDATA.FEAT, SLPTR.ALL));
            init_vars.Add(new VarDesc(SLDATA.CONFBOOL, SLPTR.ALL));
        }

    }
}
