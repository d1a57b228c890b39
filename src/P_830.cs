/*
 * Configures the AM830 actuator family with an impulse stroke unit, fixed current limits,
 * soft-close and SVUEBE switches and an SVTIME setting. The maximum-stroke entry is hidden unless
 * an admin cable is attached. P_830_177 names the RSV/FSV model and raises the stroke ceiling.
 */
using System.Collections.Generic;

namespace DranoZa
{
    public class P_830 : P_Actuator
    {
        public override string LongName => "AM830 " + ShortName;
        protected override void PreConfigurables()
        {
            default_stroke_unit = L10n.L("impulse");
        }

        protected override void Configurables()
        {
            base.Configurables();
            // Open and close currents default to 1.4 within 0.5–3.0 and are marked not
            // programmable.
            cat_param.Add(new DtAmp(Sl.SLPTR.IOPEN, 1.4, 0.5, 3.0)).IsProgrammable = false;
            cat_param.Add(new DtAmp(Sl.SLPTR.ICLOSE, 1.4, 0.5, 3.0)).IsProgrammable = false;
            cat_param.Add(new DtAmp(Sl.SLPTR.ISOFTCLOSE, 0.5, 0.5, 1.4)).IsProgrammable = false;

            // OFF is stored as 10, not 0, and is the default; ON is stored as 1.
            cat_param.Add(new DtList(Sl.SLPTR.BOOL_SOFTCLOSE, 10, new Dictionary<uint, string>() { { 10, L10n.L("OFF") }, { 1, L10n.L("ON") } }));
            cat_param.Add(new DtList(Sl.SLPTR.BOOL_SVUEBE, 0, new Dictionary<uint, string>() { { 0, L10n.L("OFF") }, { 1, L10n.L("ON") } }));
            cat_param.Add(new DtInt(Sl.SLPTR.SVTIME_S, 30, 10, 120, "s"));
            // Without an admin cable the maximum-stroke entry is still configured but not shown.
            if(!G.textio.IsAdminCable)
            {
                var_strokemax.Displayed = false;
            }
        }
    }

    public class P_830_177 : P_830
    {
        public override string ShortName
        {
            get
            {
                return "RSV/FSV";
            }
        }
        protected override void Configurables()
        {
            base.Configurables();
            // Runs after base, so the 32757 ceiling replaces the inherited one; HasDefault is
            // cleared for this model only.
            var_strokemax.SetMax(32757);
            var_strokemax.HasDefault = false;
        }

    }
}
