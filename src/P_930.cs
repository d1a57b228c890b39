/*
 * Configures the EA-K-30-T chain actuator on P_SbusActuator, converting stroke by a factor of
 * 14.96. Configurables fills the product, parameter and access categories in order and wires
 * device-update handlers. The locking-port feature flag switches between showing the contact list
 * and the locking-port switch, and the soft-close flag narrows or widens the soft-close current
 * range. Leaf classes set only the name and stroke, and one widens the range when an admin cable
 * is attached.
 */
using System;

namespace DranoZa
{

    public class P_930 : P_SbusActuator
    {
        /// <summary>
        /// These entries are kept in fields because the lambdas below read or change them when
        /// device updates arrive.
        /// </summary>
        private DtBool feat_lp;
        private DtList listSContact;
        private DtInt va_time;
        private DtInt vz_time;

        private DtBool flLockingPort;
        private DtBool flLockingPortTandem;
        public override string ShortName => "EA-K-30-T";
        public override string LongName => L10n.L("Chain Actuator") + " " + ShortName;

        public override int GetStroke(int x)
        {
            // Rounds x/14.96, so 5984 impulses give 400 and GetImpulses(400) gives 5984.
            return Convert.ToInt32(Math.Round(x / IMPULSE_CONST));
        }

        public override int GetImpulses(int x)
        {
            return Convert.ToInt32(Math.Round(x * IMPULSE_CONST));
        }
        /// <summary>
        /// This is an instance field initializer, so it holds 14.96 before any conversion method
        /// can be called on the object.
        /// </summary>
        readonly double IMPULSE_CONST = 14.96;


        protected override void Configurables()
        {
            base.Configurables();

            if (G.textio.IsAdminCable)
            {
                // The variant ids are 177–181 and are added only when an admin cable is attached.
                cat_product.AddPrio(new DtVariant(this, new ushort[] { 177, 178, 179, 180, 181 }, true), -1);

            }



            feat_lp = (DtBool)cat_product.AddPrio(new DtBool(Sl.SLPTR.FEAT_LOCKING_PORT), -1);
            // The handler reads listSContact and flLockingPort when it fires, so it relies on the
            // assignments further down having run; it shows exactly one of the two.
            feat_lp.onDevUpdate = (t, v) =>
            {

                if (feat_lp.native_value)
                {
                    listSContact.Displayed = false;
                    flLockingPort.Displayed = true;
                }
                else
                {
                    listSContact.Displayed = true;
                    flLockingPort.Displayed = false;
                }
            };


            cat_param.AddPrio(new DtAmp(Sl.SLPTR.IOPEN, 1.1, 0.3, 1.1), -1);
            cat_param.AddPrio(new DtAmp(Sl.SLPTR.ICLOSE, 1.1, 0.3, 1.1), -1);

            cat_param.AddPrio(new DtBool(Sl.SLPTR.BOOL_SOFTCLOSE, true), -1).onDevUpdate = (p, v) =>
            {
                DtBool b = (DtBool)v;
                // Looks up the soft-close current at event time because that entry is added after
                // this one. If it is missing, only a log line is written and nothing changes.
                DtAmp a = (DtAmp)p.Config.GetVar(Sl.SLPTR.ISOFTCLOSE, Sl.SLDATA.CONF16, DtCat.SEARCHMODE.FIRST_MATCHING);
                if (a == null) { Logger.Msg("cannot find ISOFTCLOSE", Logger.LogLevel.NOSAVE); return; };
                // ON caps the soft-close current at 0.5 and OFF allows up to 1.0; UpdateUI then
                // shows the new range.
                if (b.native_value)
                {
                    a.SetMinMax(0.3, 0.5);
                }
                else
                {
                    a.SetMinMax(0.3, 1.0);
                }
                a.UpdateUI();

            };
            // The initial range of 0.3–0.5 matches the ON default of the soft-close switch above.
            cat_param.AddPrio(new DtAmp(Sl.SLPTR.ISOFTCLOSE, 0.3, 0.3, 0.5), -1);



            // The default 2 means close only; 1 is open and 3 is both.
            listSContact = (DtList)cat_param.AddPrio(new DtList(Sl.SLPTR.SCONTACT, 2, new System.Collections.Generic.Dictionary<uint, string>() { { 1, L10n.L("_OPEN_SHORT") }, { 2, L10n.L("_CLOSE_SHORT") }, { 3, L10n.L("_OPEN_SHORT") + "+" + L10n.L("_CLOSE_SHORT") } }), -1);



            flLockingPort = (DtBool)cat_param.AddPrio(new DtBool(Sl.SLPTR.BOOL_LP_ACTIVE, false), -1);
            flLockingPort.onDevUpdate = (t, v) =>
            {
                // This entry becomes programmable only once the device has reported its value; the
                // tandem flag below works the same way.
                flLockingPort.IsProgrammable = true;
            };

            flLockingPortTandem = (DtBool)cat_param.AddPrio(new DtBool(Sl.SLPTR.BOOL_LP_TANDEM, false), -1);
            flLockingPortTandem.onDevUpdate = (t, v) =>
            {
                flLockingPortTandem.IsProgrammable = true;
            };
            // Delays allow up to 600 s, while the P_850 and P_955 delays stop at 255 s.
            va_time = (DtInt)cat_param.AddPrio(new DtInt(Sl.SLPTR.DELAYOPEN_S, 0, 0, 600, "s"), -1);
            vz_time = (DtInt)cat_param.AddPrio(new DtInt(Sl.SLPTR.DELAYCLOSE_S, 0, 0, 600, "s"), -1);
            va_time.IsProgrammable = true;
            vz_time.IsProgrammable = true;


            cat_param.AddPrio(new DtString(Sl.SLPTR.STR_NAME), -1);

            // Only the stroke minimum is raised to 100; the maximum stays as inherited.
            var_strokemax.SetMin(100);

            // This access category is marked not printable, holds the BA_ACCESS entry and is
            // attached to the root category.
            DtCat access = new DtCat(CATID.ACCESS, Sl.SLDATA.RTBA) { printable = false };
            access.AddPrio(new DtAccess(Sl.SLPTR.BA_ACCESS), -1);
            cat_root.AddPrio(access, -1);
        }
        public override string Warning => L10n.L("warning_am930");

    }

    public class P_930_00B1 : P_930
    {
        public override string ShortName => "EA-K-30/400-T KM30EN-400";
        protected override void Configurables()
        {
            base.Configurables();
            SetStroke(400);
        }
    }

    public class P_930_00B2 : P_930
    {
        public override string ShortName => "EA-K-30/600-T KM30EN-600";
        protected override void Configurables()
        {
            base.Configurables();
            SetStroke(600);
        }
    }

    public class P_930_00B3 : P_930
    {
        public override string ShortName => "EA-K-30/800-T KM30EN-700";
        protected override void Configurables()
        {
            base.Configurables();
            SetStroke(800);
        }
    }
    public class P_930_00B4 : P_930
    {
        public override string ShortName => "EA-K-30/1000-T";
        protected override void Configurables()
        {
            base.Configurables();
            SetStroke(1000);
        }
    }
    public class P_930_00B5 : P_930
    {
        public override string ShortName => "EA-K-30/1200-T";
        protected override void Configurables()
        {
            base.Configurables();
            SetStroke(1200);
            if (G.textio.IsAdminCable)
            {
                // When an admin cable is attached, the range widens to 0–1300 after
                // SetStroke(1200) has run.
                var_strokemax.SetMinMax(0, 1300);
            }

        }
    }
}
