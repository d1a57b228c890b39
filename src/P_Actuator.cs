using System.Collections.Generic;

namespace DranoZa
{
    /// <summary>
    /// Base of the text-protocol actuators. The device counts the stroke in pulses; get_stroke and
    /// get_impulses convert to and from the stroke unit and are the identity here, so a product
    /// that does not override them shows raw pulses. It declares the keys the text readout
    /// carries for every actuator.
    /// </summary>
    public class P_Actuator : TProduct
    {
        protected DtInt var_strokemax;
        protected string default_stroke_unit;

        public virtual int get_stroke(int impulses) => impulses;

        public virtual int get_impulses(int stroke) => stroke;

        /// <summary>Sets the maximum stroke, and its default, to s in the stroke unit.</summary>
        protected void set_stroke(int s)
        {
            var_strokemax.SetMax(s);
            var_strokemax.SetDefault(s);
        }

        protected override void PreConfigurables()
        {
            base.PreConfigurables();
            default_stroke_unit = "mm";
        }

        protected override void Configurables()
        {
            base.Configurables();
            var_strokemax = (DtInt)cat_param.Add(new DtInt(Sl.SLPTR.STROKEMAX, 0, 0, 0xFFFF, x => get_stroke((int)x), x => get_impulses((int)x), default_stroke_unit));
            foreach (var k in new[] { Sl.SLPTR.STROKESOFTCLOSE, Sl.SLPTR.RPMOPEN, Sl.SLPTR.RPMCLOSE, Sl.SLPTR.RPMSOFTCLOSE })
                cat_param.Add(new DtInt(k)).IsProgrammable = false;

            cat_status.Add(new DtInt(Sl.SLPTR.STROKECURRENT, 0, 0, 0xFFFF, x => get_stroke((int)x), x => get_impulses((int)x), default_stroke_unit));
            cat_status.Add(new DtList(Sl.SLPTR.LASTOP, new Dictionary<uint, string>()
            {
                { (uint)Sl.SLCONF_LOP.OPEN, L10n.L("open") },
                { (uint)Sl.SLCONF_LOP.CLOSE, L10n.L("close") }
            }));

            foreach (var k in new[] { Sl.SLPTR.STAT_OPEN, Sl.SLPTR.STAT_CLOSE, Sl.SLPTR.STAT_OPEN_STOP, Sl.SLPTR.STAT_CLOSE_STOP,
                Sl.SLPTR.STAT_STOP_UNDERVOLTAGE, Sl.SLPTR.STAT_OPEN_END_SWITCH, Sl.SLPTR.STAT_CLOSE_END_SWITCH,
                Sl.SLPTR.STAT_STOP_INTERRUPT, Sl.SLPTR.STAT_HALL_FAIL, Sl.SLPTR.STAT_RPM_DEVIATION, Sl.SLPTR.STAT_STOP_OVERLOAD,
                Sl.SLPTR.STAT_STOP_TANDEM, Sl.SLPTR.STAT_OPEN_OVERLOAD, Sl.SLPTR.STAT_CLOSE_OVERLOAD,
                Sl.SLPTR.STAT_OPEN_STROKELIMIT, Sl.SLPTR.STAT_CLOSE_STROKELIMIT })
                cat_counters.Add(new DtInt(k));
        }
    }
}
