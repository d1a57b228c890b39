/*
 * Degree variant of P_821. It shows stroke in °, converts between impulses and degrees with one
 * fixed ratio in both directions, and narrows the stroke range.
 */
using System;
using System.Diagnostics.Eventing;
using System.Diagnostics.Tracing;

namespace DranoZa
{
    public class P_821_deg : P_821
    {
        protected override void PreConfigurables()
        {
            base.PreConfigurables();
            default_stroke_unit = "°";
        }
        public override int get_stroke(int x)
        {
            // Because 169*360 = 60840, stroke = round(x*60840/3792096), which is about x/62.33.
            // For example, 8726 impulses give 140, and get_impulses(140) gives 8726 back.
            return Convert.ToInt32(Math.Round(Convert.ToInt64(x) * 169.0 * 360.0 / 3792096.0));
        }
        public override int get_impulses(int x)
        {
            return Convert.ToInt32(Math.Round(Convert.ToInt64(x) * 3792096.0 / 60840));
        }
        protected override void Configurables()
        {
            base.Configurables();
            var_strokemax.def = 140;
            var_strokemax.SetMinMax(1,  145);

        }
    }
}
