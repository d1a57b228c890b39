/*
 * Defines the EA-KS-30 chain actuator with a 47.4 impulse factor, fixed current limits and a 480
 * stroke. Its normal and T variants share these settings and only add names.
 */
using System.Collections.Generic;

namespace DranoZa
{
    public class P_860 : P_Actuator
    {
        public override int get_stroke(int x)
        {
            // Rounds x/47.4, so 22752 impulses give 480 and get_impulses(480) gives 22752.
            return (int)System.Math.Round(x / 47.4);
        }

        public override int get_impulses(int x)
        {
            return (int)System.Math.Round(x * 47.4);
        }

        public override string LongName => L10n.L("Chain Actuator") + " " + ShortName;

        protected override void Configurables()
        {
            base.Configurables();
            cat_param.Add(new DtAmp(Sl.SLPTR.IOPEN, 1.0, 0.5, 1.0));
            cat_param.Add(new DtAmp(Sl.SLPTR.ICLOSE, 1.0, 0.5, 1.0));
            cat_param.Add(new DtAmp(Sl.SLPTR.ISOFTCLOSE, 0.5, 0.5, 1.0));
            cat_param.Add(new DtList(Sl.SLPTR.BOOL_SOFTCLOSE, 10, new Dictionary<uint, string>() { { 10, L10n.L("OFF") }, { 1, L10n.L("ON") } }));
            // Set in the base class, so both variants get a stroke of 480 without overriding
            // Configurables.
            set_stroke(480);

        }
    }

    public class P_860_177 : P_860
    {
        public override string ShortName => "EA-KS-30/480";
    }

    public class P_860_193 : P_860
    {
        public override string ShortName => "EA-KS-30/480-T";
    }
}
