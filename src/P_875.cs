/*
 * Defines the EA-L linear actuator models. P_875 fixes the 12.5065 impulse factor and a soft-close
 * list that defaults to ON. The N and T intermediates add variant selectors when an admin cable is
 * attached, and each leaf adds its own current limits and stroke after base.Configurables.
 * P_875_181 stands apart on P_Actuator with its own factor, limits and stroke range, and does not
 * call set_stroke.
 */
using System;
using System.Collections.Generic;

namespace DranoZa
{
    public class P_875 : P_Actuator
    {
        public override int get_stroke(int x)
        {
            // Rounds x/12.5065 through Convert.ToInt32, so 6253 impulses give 500.
            return Convert.ToInt32(Math.Round(x / 12.5065));
        }

        public override int get_impulses(int x)
        {
            // 500 gives round(6253.25) = 6253.
            return Convert.ToInt32(Math.Round(x * 12.5065));
        }
        public override string LongName => L10n.L("Linear Actuator") + " " + ShortName;

        protected override void Configurables()
        {
            base.Configurables();
            // Soft-close defaults to 1, which is ON; OFF is stored as 10.
            cat_param.Add(new DtList(Sl.SLPTR.BOOL_SOFTCLOSE, 1, new Dictionary<uint, string>() { { 10, L10n.L("OFF") }, { 1, L10n.L("ON") } }));
        }

    }

    public class P_875_N : P_875
    {
        protected override void Configurables()
        {
            base.Configurables();
            if (G.textio.IsAdminCable)
            {
                // The N variant ids are 177–179, and the selector is not marked programmable.
                cat_product.Add(new DtVariant(this, new ushort[] { 177, 178, 179 }, true));
            }
        }
    }
    public class P_875_177 : P_875_N
    {
        public override string ShortName => "EA-L-30-500";
        protected override void Configurables()
        {
            base.Configurables();
            // The leaves add the current entries themselves because the caps differ between
            // models: 1.1 here, and 1.4 in P_875_194 and P_875_195.
            cat_param.Add(new DtAmp(Sl.SLPTR.IOPEN, 1.1, 0.5, 1.1));
            cat_param.Add(new DtAmp(Sl.SLPTR.ICLOSE, 1.1, 0.5, 1.1));
            cat_param.Add(new DtAmp(Sl.SLPTR.ISOFTCLOSE, 0.5, 0.5, 1.1));
            // The leaf sets its stroke after adding its currents, so 500 here becomes 6253
            // impulses through get_impulses.
            set_stroke(500);
        }
    }

    public class P_875_178 : P_875_N
    {
        public override string ShortName => "EA-L-30-750";
        protected override void Configurables()
        {
            base.Configurables();
            cat_param.Add(new DtAmp(Sl.SLPTR.IOPEN, 1.1, 0.5, 1.1));
            cat_param.Add(new DtAmp(Sl.SLPTR.ICLOSE, 1.1, 0.5, 1.1));
            cat_param.Add(new DtAmp(Sl.SLPTR.ISOFTCLOSE, 0.5, 0.5, 1.1));
            set_stroke(750);
        }
    }

    public class P_875_179 : P_875_N
    {
        public override string ShortName => "EA-L-30-1000";
        protected override void Configurables()
        {
            base.Configurables();
            cat_param.Add(new DtAmp(Sl.SLPTR.IOPEN, 1.1, 0.5, 1.1));
            cat_param.Add(new DtAmp(Sl.SLPTR.ICLOSE, 1.1, 0.5, 1.1));
            cat_param.Add(new DtAmp(Sl.SLPTR.ISOFTCLOSE, 0.5, 0.5, 1.1));
            set_stroke(1000);
        }
    }

    public class P_875_T : P_875
    {

        protected override void Configurables()
        {
            base.Configurables();
            if (G.textio.IsAdminCable)
            {
                // The T variant ids are 193–195.
                cat_product.Add(new DtVariant(this, new ushort[] { 193, 194, 195 }, true));
            }
        }
    }

    public class P_875_193 : P_875_T
    {
        public override string ShortName => "EA-L-30-500-T";
        protected override void Configurables()
        {
            base.Configurables();
            cat_param.Add(new DtAmp(Sl.SLPTR.IOPEN, 1.1, 0.5, 1.1));
            cat_param.Add(new DtAmp(Sl.SLPTR.ICLOSE, 1.1, 0.5, 1.1));
            cat_param.Add(new DtAmp(Sl.SLPTR.ISOFTCLOSE, 0.5, 0.5, 1.1));
            set_stroke(500);
        }

    }

    public class P_875_194 : P_875_T
    {
        public override string ShortName => "EA-L-50-750-T";
        protected override void Configurables()
        {
            base.Configurables();
            // The current cap here is 1.4, higher than the 1.1 used by the 500 models.
            cat_param.Add(new DtAmp(Sl.SLPTR.IOPEN, 1.4, 0.5, 1.4));
            cat_param.Add(new DtAmp(Sl.SLPTR.ICLOSE, 1.4, 0.5, 1.4));
            cat_param.Add(new DtAmp(Sl.SLPTR.ISOFTCLOSE, 0.5, 0.5, 1.4));
            set_stroke(750);

        }
    }

    public class P_875_195 : P_875_T
    {
        public override string ShortName => "EA-L-30-1000-T";
        protected override void Configurables()
        {
            base.Configurables();
            cat_param.Add(new DtAmp(Sl.SLPTR.IOPEN, 1.4, 0.5, 1.4));
            cat_param.Add(new DtAmp(Sl.SLPTR.ICLOSE, 1.4, 0.5, 1.4));
            cat_param.Add(new DtAmp(Sl.SLPTR.ISOFTCLOSE, 0.5, 0.5, 1.4));
            set_stroke(1000);


        }
    }

    public class P_875_181 : P_Actuator
    {
        public override int get_stroke(int x)
        {
            // Uses its own factor of 16.97, so 2800 impulses give 165, the stroke maximum.
            return (int)System.Math.Round(x / 16.97);
        }

        public override int get_impulses(int x)
        {
            // 165 gives round(2800.05) = 2800.
            return (int)System.Math.Round(x * 16.97);
        }

        public override string ShortName => "EA-L-75-165";

        public override string LongName => L10n.L("Linear Actuator") + " " + ShortName;

        protected override void Configurables()
        {
            base.Configurables();
            // Open and close currents default to 0.8 within 0.3–0.8; soft-close defaults to 0.5
            // within the same range.
            cat_param.Add(new DtAmp(Sl.SLPTR.IOPEN, 0.8, 0.3, 0.8));
            cat_param.Add(new DtAmp(Sl.SLPTR.ICLOSE, 0.8, 0.3, 0.8));
            cat_param.Add(new DtAmp(Sl.SLPTR.ISOFTCLOSE, 0.5, 0.3, 0.8));
            // The range 20–165 and the default 165 replace the base values in place of a
            // set_stroke call.
            var_strokemax.SetMinMax(20, 165);
            var_strokemax.def = 165;

        }


    }
}
