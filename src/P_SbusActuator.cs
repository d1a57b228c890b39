using System.Collections.Generic;

namespace DranoZa
{
    /// <summary>
    /// Base of the bus actuators. GetStroke and GetImpulses convert between the device's pulses
    /// and the stroke unit; the identity here.
    /// </summary>
    public class P_SbusActuator : ProductSbus
    {
        protected DtInt var_strokemax;
        protected DtInt var_strokecurrent;
        protected string default_stroke_unit = "mm";

        public virtual int GetStroke(int x) => x;

        public virtual int GetImpulses(int x) => x;

        /// <summary>Sets the maximum stroke, and its default, to s in the stroke unit.</summary>
        protected void SetStroke(int s)
        {
            var_strokemax.SetMax(s);
            var_strokemax.SetDefault(s);
        }

        /// <summary>State of the end-position locking.</summary>
        protected Dt get_lp_state_list()
        {
            return new DtList(Sl.SLPTR.LOCKING_PORT_STATE, new Dictionary<uint, string>()
            {
                { 0, L10n.L("OFF") },
                { 1, L10n.L("ON") }
            });
        }

        protected override void Configurables()
        {
            base.Configurables();
            var_strokemax = (DtInt)cat_param.AddPrio(new DtInt(Sl.SLPTR.STROKEMAX, 0, 0, 0xFFFF, x => GetStroke((int)x), x => GetImpulses((int)x), default_stroke_unit), -1);
            var_strokecurrent = (DtInt)cat_status.AddPrio(new DtInt(Sl.SLPTR.STROKECURRENT, 0, 0, 0xFFFF, x => GetStroke((int)x), x => GetImpulses((int)x), default_stroke_unit), -1);
        }
    }
}
