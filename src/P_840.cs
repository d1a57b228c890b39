/*
 * Defines spindle and chain actuator models, each with a stroke-to-impulse factor and current
 * limits. P_840 and P_850 each fix a factor and register their parameters in Configurables. The
 * chain leaf classes add a short name and call set_stroke with their length once
 * base.Configurables has built the parameter set. P_850 keeps references to its current, contact
 * and delay entries so the EA-K-65 subclasses can change their ranges and defaults afterwards, and
 * the N, T and EA-K-65 intermediates add a variant selector with their product ids only when an
 * admin cable is attached.
 */
using System;
using System.Collections.Generic;

namespace DranoZa
{
    public class P_840 : P_Actuator
    {
        public override string LongName => L10n.L("Spindle Actuator") + " " + ShortName;

        public override int get_stroke(int x)
        {
            // Converts impulses to stroke by dividing by 17.94 and rounding, so 861 impulses give
            // 48.
            return (int)System.Math.Round(x / 17.94);
        }

        public override int get_impulses(int x)
        {
            // Inverse of get_stroke: 48 gives round(861.12) = 861. Math.Round sends halves to the
            // even neighbour, and the (int) cast does no range check, unlike the Convert.ToInt32
            // used by P_850.
            return (int)System.Math.Round(x * 17.94);
        }

        protected override void Configurables()
        {
            base.Configurables();
            // Open and close currents default to 0.9 within 0.3–1.0; soft-close defaults to 0.3
            // within 0.2–0.4.
            cat_param.Add(new DtAmp(Sl.SLPTR.IOPEN, 0.9, 0.3, 1.0));
            cat_param.Add(new DtAmp(Sl.SLPTR.ICLOSE, 0.9, 0.3, 1.0));
            cat_param.Add(new DtAmp(Sl.SLPTR.ISOFTCLOSE, 0.3, 0.2, 0.4));

            // The stroke range 10–48 and the default 48 replace the values left by
            // base.Configurables.
            var_strokemax.SetMinMax(10, 48);
            var_strokemax.def = 48;


        }
    }

    public class P_840_177 : P_840
    {
        public override string ShortName => "EA-LS-100/48";
    }

    public class P_840_193 : P_840
    {
        public override string ShortName => "EA-LS-100/48-T";
    }

    public class P_850 : P_Actuator
    {
        /// <summary>
        /// These references are stored so EA_K_65 and EA_K_65_T can change range and default after
        /// base.Configurables has created the entries; they stay null until Configurables runs.
        /// </summary>
        protected DtAmp var_iopen;
        protected DtAmp var_iclose;
        protected DtAmp var_isoftclose;
        /// <summary>
        /// EA_K_65_T reads this back to change the contact default.
        /// </summary>
        protected DtList var_fcontact;
        /// <summary>
        /// The delay entries are kept in fields so they can be marked programmable after creation.
        /// </summary>
        protected DtInt var_vatime;
        protected DtInt var_vztime;
        public override int get_stroke(int x)
        {
            // Divides impulses by 4.084 and rounds. Convert.ToInt32 throws on results outside the
            // int range; for example, 2042 impulses give 500.
            return Convert.ToInt32(Math.Round(x / 4.084));
        }
        public override int get_impulses(int x)
        {
            // 500 gives round(2042.0) = 2042.
            return Convert.ToInt32(Math.Round(x * 4.084));
        }
        public override string LongName => L10n.L("Chain Actuator") + " " + ShortName;

        protected override void Configurables()
        {
            base.Configurables();
            // Open and close currents default to 1.4 within 0.5–1.4, and soft-close defaults to
            // 0.5 within the same range.
            var_iopen = (DtAmp)cat_param.Add(new DtAmp(Sl.SLPTR.IOPEN, 1.4, 0.5, 1.4));
            var_iclose = (DtAmp)cat_param.Add(new DtAmp(Sl.SLPTR.ICLOSE, 1.4, 0.5, 1.4));
            var_isoftclose = (DtAmp)cat_param.Add(new DtAmp(Sl.SLPTR.ISOFTCLOSE, 0.5, 0.5, 1.4));

            // Soft-close defaults to 1, which is ON; OFF is stored as 10.
            Dt scakt = cat_param.Add(new DtList(Sl.SLPTR.BOOL_SOFTCLOSE, 1, new Dictionary<uint, string>() { { 10, L10n.L("OFF") }, { 1, L10n.L("ON") } }));
            // Compares the localized text, so the modal warning appears only when ON is chosen in
            // the UI; the handler changes no value.
            scakt.onUIUpdate = (p, v) => { if (v.NewTextValue == L10n.L("ON")) AlertBox.WriteModal(L10n.L("warning_scakt")); };
            // Opening and closing delays take 0–255 s, default 0, and are marked programmable just
            // below.
            var_vatime =  (DtInt)cat_param.Add(new DtInt(Sl.SLPTR.DELAYOPEN_S, 0, 0, 255, "s"));
            var_vztime = (DtInt)cat_param.Add(new DtInt(Sl.SLPTR.DELAYCLOSE_S, 0, 0, 255, "s"));
            var_vatime.IsProgrammable = true;
            var_vztime.IsProgrammable = true;


            // The default 3 means both open and close contacts; 1 is close only and 2 is open
            // only.
            var_fcontact = (DtList)cat_param.Add(new DtList(Sl.SLPTR.FCONTACT, 3, new Dictionary<uint, string>() { { 0, L10n.L("OFF") }, { 1, L10n.L("_CLOSE_SHORT") }, { 2, L10n.L("_OPEN_SHORT") }, { 3, L10n.L("_OPEN_SHORT") + "+" + L10n.L("_CLOSE_SHORT") } }));


        }

    }
    public class P_850_N : P_850
    {

        protected override void Configurables()
        {
            base.Configurables();
            if (G.textio.IsAdminCable)
            {
                // The N variant selector lists ids 177–182 and 186, is added only with an admin
                // cable and is marked programmable.
                cat_product.Add(new DtVariant(this, new ushort[] {177,178,179,180,181,182,186 }, true)).IsProgrammable = true;
            }
        }
    }


    public class P_850_00B1 : P_850_N
    {
        public override string ShortName => "EA-K-50/500";
        protected override void Configurables()
        {
            base.Configurables();
            // Each N and T leaf differs only in its name and this stroke value, which is set after
            // the shared parameters are built.
            set_stroke(500);
        }

    }
    public class P_850_00B2 : P_850_N
    {
        public override string ShortName => "EA-K-50/600";
        protected override void Configurables()
        {
            base.Configurables();
            set_stroke(600);
        }
    }
    public class P_850_00B3 : P_850_N
    {
        public override string ShortName => "EA-K-50/750";
        protected override void Configurables()
        {
            base.Configurables();
            set_stroke(750);
        }
    }
    public class P_850_00B4 : P_850_N
    {
        public override string ShortName => "EA-K-50/1000";
        protected override void Configurables()
        {
            base.Configurables();
            set_stroke(1000);
        }
    }
    public class P_850_00B5 : P_850_N
    {
        public override string ShortName => "EA-K-50/1200";
        protected override void Configurables()
        {
            base.Configurables();
            set_stroke(1200);
        }
    }
    public class P_850_00B6 : P_850_N
    {
        public override string ShortName => "EA-K-50/300";
        protected override void Configurables()
        {
            base.Configurables();
            set_stroke(300);
        }
    }
    public class P_850_T : P_850
    {

        protected override void Configurables()
        {
            base.Configurables();
            if (G.textio.IsAdminCable)
            {
                // The T variant selector lists ids 193–198; unlike P_850_N, it is not marked
                // programmable.
                cat_product.Add(new DtVariant(this, new ushort[] { 193, 194, 195, 196, 197, 198 }, true));
            }
        }
    }

    public class P_850_00C1 : P_850_T
    {
        public override string ShortName => "EA-K-50/500-T";
        protected override void Configurables()
        {
            base.Configurables();
            set_stroke(500);
        }

    }
    public class P_850_00C2 : P_850_T
    {
        public override string ShortName => "EA-K-50/600-T";
        protected override void Configurables()
        {
            base.Configurables();
            set_stroke(600);
        }
    }
    public class P_850_00C3 : P_850_T
    {
        public override string ShortName => "EA-K-50/750-T";
        protected override void Configurables()
        {
            base.Configurables();
            set_stroke(750);
        }
    }
    public class P_850_00C4 : P_850_T
    {
        public override string ShortName => "EA-K-50/1000-T";
        protected override void Configurables()
        {
            base.Configurables();
            set_stroke(1000);
        }
    }
    public class P_850_00C5 : P_850_T
    {
        public override string ShortName => "EA-K-50/1200-T";
        protected override void Configurables()
        {
            base.Configurables();
            set_stroke(1200);
        }
    }


    public class P_850_00C6 : P_850_T
    {
        public override string ShortName => "EA-K-50/300-T";
        protected override void Configurables()
        {
            base.Configurables();
            set_stroke(300);
        }
    }

    public class EA_K_65 : P_850
    {
        protected override void Configurables()
        {
            base.Configurables();
            if (G.textio.IsAdminCable)
            {
                cat_product.Add(new DtVariant(this, new ushort[] { 183, 184, 185, 176 }, true)).IsProgrammable = true;
            }
            // Reuses the references P_850 stored to widen all three currents to 0.5–1.9, raising
            // the open and close defaults to 1.6 and keeping soft-close at 0.5.
            var_iopen.SetMinMax(0.5, 1.9);
            var_iopen.SetDefault(1.6);
            var_iclose.SetMinMax(0.5, 1.9);
            var_iclose.SetDefault(1.6);
            var_isoftclose.SetMinMax(0.5, 1.9);
            var_isoftclose.SetDefault(0.5);


        }

    }

    public class P_850_183 : EA_K_65
    {
        public override string ShortName => "EA-K-65/300";
        protected override void Configurables()
        {
            base.Configurables();
            set_stroke(300);
        }
    }
    public class P_850_184 : EA_K_65
    {
        public override string ShortName => "EA-K-65/600";
        protected override void Configurables()
        {
            base.Configurables();
            set_stroke(600);
        }
    }
    public class P_850_185 : EA_K_65
    {
        public override string ShortName => "EA-K-65/750";
        protected override void Configurables()
        {
            base.Configurables();
            set_stroke(750);
        }
    }
    public class P_850_176 : EA_K_65
    {
        public override string ShortName => "EA-K-65/1000";
        protected override void Configurables()
        {
            base.Configurables();
            set_stroke(1000);
            // Called after set_stroke(1000), so the 143–1200 stroke range applies to this model
            // only.
            var_strokemax.SetMinMax(143, 1200);
        }
    }


    public class EA_K_65_T : P_850
    {
        protected override void Configurables()
        {
            base.Configurables();
            if (G.textio.IsAdminCable)
            {
                // The T selector for EA-K-65 lists ids 199–201 and 192.
                cat_product.Add(new DtVariant(this, new ushort[] { 199, 200, 201, 192 }, true)).IsProgrammable = true;
            }

            var_iopen.SetMinMax(0.5, 1.9);
            var_iopen.SetDefault(1.6);
            var_iclose.SetMinMax(0.5, 1.9);
            var_iclose.SetDefault(1.6);
            var_isoftclose.SetMinMax(0.5, 1.9);
            var_isoftclose.SetDefault(0.5);
            // Moves the FCONTACT default from 3 to 1, the close-only entry.
            var_fcontact.SetDefault(1);


        }

    }

    public class P_850_199 : EA_K_65_T
    {
        public override string ShortName => "EA-K-65/300-T";
        protected override void Configurables()
        {
            base.Configurables();
            set_stroke(300);
        }
    }
    public class P_850_200 : EA_K_65_T
    {
        public override string ShortName => "EA-K-65/600-T";
        protected override void Configurables()
        {
            base.Configurables();
            set_stroke(600);
        }
    }
    public class P_850_201 : EA_K_65_T
    {
        public override string ShortName => "EA-K-65/750-T";
        protected override void Configurables()
        {
            base.Configurables();
            set_stroke(750);
        }
    }
    public class P_850_192 : EA_K_65_T
    {
        public override string ShortName => "EA-K-65/1000-T";
        protected override void Configurables()
        {
            base.Configurables();
            set_stroke(1000);
            // Set after set_stroke(1000), as in P_850_176, giving a 143–1200 range.
            var_strokemax.SetMinMax(143, 1200);
        }
    }
}
