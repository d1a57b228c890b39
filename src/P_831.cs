/*
 * Configures the AM831 family along the lines of AM830. Open and soft-close currents are
 * adjustable within 0.5–3.5, SCOPEN/SCCLOSE times are given in milliseconds and BRAKE_PWM takes a
 * 0–255 range. P_831_177 names the RSV/FSV 2 model and lifts the stroke ceiling.
 */
using System.Collections.Generic;

namespace DranoZa
{
    public class P_831 : P_Actuator
    {
        public override string LongName => "AM831 " + ShortName;
        protected override void PreConfigurables()
        {
            default_stroke_unit = L10n.L("impulse");
        }

        protected override void Configurables()
        {
            base.Configurables();
            ((DtAmp)cat_param.Add(new DtAmp(Sl.SLPTR.IOPEN))).SetMinMax(0.5, 3.5);

            ((DtAmp)cat_param.Add(new DtAmp(Sl.SLPTR.ISOFTCLOSE))).SetMinMax(0.5, 3.5);

            // The soft-close list uses the same encoding as P_830: the default 10 means OFF and 1
            // means ON.
            cat_param.Add(new DtList(Sl.SLPTR.BOOL_SOFTCLOSE, 10, new Dictionary<uint, string>() { { 10, L10n.L("OFF") }, { 1, L10n.L("ON") } }));
            cat_param.Add(new DtList(Sl.SLPTR.BOOL_SVUEBE, 0, new Dictionary<uint, string>() { { 0, L10n.L("OFF") }, { 1, L10n.L("ON") } }));
            cat_param.Add(new DtInt(Sl.SLPTR.SVTIME_S, 30, 10, 120, "s"));
            // Without an admin cable the maximum-stroke entry stays configured but hidden.
            if (!G.textio.IsAdminCable)
            {
                var_strokemax.Displayed = false;
            }
            // SCOPEN_MS and SCCLOSE_MS accept 0–5000 ms, with defaults of 1600 and 1000.
            cat_param.Add(new DtInt(Sl.SLPTR.SCOPEN_MS, 1600, 0, 5000, "ms"));
            cat_param.Add(new DtInt(Sl.SLPTR.SCCLOSE_MS, 1000, 0, 5000, "ms"));

            ((DtInt)cat_param.Add(new DtInt(Sl.SLPTR.BRAKE_PWM))).SetMinMax(0, 255);

        }
    }

    public class P_831_177 : P_831
    {
        public override string ShortName
        {
            get
            {
                return "RSV/FSV 2";
            }
        }
        protected override void Configurables()
        {
            base.Configurables();
            // Runs after base, so the 32757 ceiling replaces the inherited maximum.
            var_strokemax.SetMax(32757);
            var_strokemax.HasDefault = false;
        }

    }
}
