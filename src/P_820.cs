/*
 * Defines the P_820 actuator family. P_820 registers direction and delayed open/close parameters,
 * and each small subclass adds currents, stroke limits and defaults for one type number. Every
 * Configurables override calls base.Configurables() first, so the var_* fields that P_820 creates
 * exist before a subclass changes them. Each branch converts between impulse counts and stroke
 * with its own get_stroke/get_impulses pair: a sine curve in P_820, the same curve scaled in
 * P_820_198, a half-angle sine in P_820_199_200 and a linear degree conversion in P_820_Bx.
 * Several stroke limits and defaults are computed from these curves, so changing a formula also
 * shifts them.
 */
using System;
using System.Collections.Generic;

namespace DranoZa
{
    //Türöffner VELVEZA
	public class P_820 : P_Actuator
    {
        /// <summary>
        /// Delay times and their on/off switches. They stay null until P_820.Configurables assigns
        /// them, so any subclass touching them must call base.Configurables() first.
        /// </summary>
        protected DtInt var_vatime, var_vztime;
        protected DtList var_vaakt,var_direction, var_vzakt;
        /// <summary>
        /// Only the UNIVERSAL and USB210 adapter types pass; every other adapter type returns
        /// false.
        /// </summary>
        protected internal override bool IsCompatibleAdapter(PortController.ADAPTER_TYPE a)
        {
            return a == PortController.ADAPTER_TYPE.UNIVERSAL || a == PortController.ADAPTER_TYPE.USB210;
        }

        /// <summary>
        /// The angle in degrees is 171·x/21500 + 4.5, since the constant equals 171/21500. It is
        /// converted to radians, and the stroke is 800·sin − 83, truncated toward zero and clamped
        /// at 0. For x = 9700 the angle is 81.65° and 800·0.9894 − 83 ≈ 708.5, giving 708. For x =
        /// 0 the result is about −20, clamped to 0. The curve peaks at 717 when x = 10750 and falls
        /// again for larger x.
        /// </summary>
        public override int get_stroke(int x) { int y = (int) (800 * Math.Sin((0.017453292519943295 * ((0.007953488372093023 * x) + 4.5))) - 83); return y >= 0 ? y : 0; }
        /// <summary>
        /// Inverse of get_stroke: the arcsine of (x + 83)/800 in degrees, minus 4.5, scaled by
        /// 21500/171 and clamped at 0. Arcsine reaches at most 90°, so the results stay on the
        /// rising branch, up to 10750. Truncation loses a little on a round trip: stroke 708 maps
        /// back to about 9668, not 9700.
        /// </summary>
        public override int get_impulses(int x)
        {
            // Without this check, stroke 0 would give asin(83/800) ≈ 5.96°, which is about 183
            // impulses. Zero stroke is pinned to zero impulses instead.
            if (x == 0)
            {
                return 0;
            }
            int y = (int) ((((Misc.SafeAsin(((x + 83) / ((double) 800))) * 57.29577951308232) - 4.5) / 171) * 21500);
            return y >= 0 ? y : 0;
        }

        protected override void Configurables()
		{
            base.Configurables();
            // Key 0 is reverse and key 1, the default, is standard.
            var_direction 			 = (DtList) cat_param   .Add(new DtList    (Sl.SLPTR.DIRECTION, 1, new Dictionary<uint, string>
			{ { 0, L10n.L("reverse") }, { 1,  L10n.L("Standard")} }));
            var_direction.IsProgrammable = true;

            // Both delay switches default to 0 (OFF) and are not programmable here. P_820_180 and
            // P_820_181 make them programmable, and several subclasses raise the default to 1.
            var_vaakt = (DtList)cat_param.Add(new DtList(Sl.SLPTR.BOOL_DELAYOPEN, 0, new Dictionary<uint, string> { { 0, L10n.L("OFF") }, { 1, L10n.L("ON") } })); 
            var_vzakt = (DtList)cat_param.Add(new DtList(Sl.SLPTR.BOOL_DELAYCLOSE, 0, new Dictionary<uint, string> { { 0, L10n.L("OFF") }, { 1, L10n.L("ON") } }));
            var_vaakt.IsProgrammable = false;
            var_vzakt.IsProgrammable = false;

			// Subclasses change these defaults through SetDefault or def, so both fields must be
			// assigned here before any subclass code runs.
			var_vatime 		= (DtInt) cat_param    .Add(new DtInt(Sl.SLPTR.DELAYOPEN_S, 0, 0, 255, "s"));
			var_vztime 		= (DtInt) cat_param    .Add(new DtInt(Sl.SLPTR.DELAYCLOSE_S, 0, 0, 255, "s"));
            var_vatime.IsProgrammable  = true;
            var_vztime.IsProgrammable = true;

		}
    }
    //Türöffner VELVEZA Kompakt
    public class P_820C : P_820
    {
        /// <summary>
        /// Adds nothing over P_820. It is the base for the Evvario types 193 to 198 and for
        /// P_820_199_200.
        /// </summary>
        protected override void Configurables()
		{
            base.Configurables();
        }
	}
    //Türöffner VELVEZA Kompakt EA-KL´-T
    public class P_820_177 : P_820_Bx
	{
		public override string ShortName { get{ return "EA-KL²-T";}}
		public override string LongName { get { return L10n.L("Door Opener") + " " + ShortName; } }
		protected override void Configurables()
		{
            // Must come first, because it creates var_vatime and var_vaakt, which are changed
            // further down. Calling it later would leave them null.
            base.Configurables();
			// The DtVariant over types 177, 178, 179 and 182 is added only when
			// G.textio.IsAdminCable is true. The same list is repeated in each of those four
			// classes, so edit them together.
			if(G.textio.IsAdminCable)
			{ 
                cat_product.Add(new DtVariant(this, new ushort[] { 177, 178, 179, 182 }, true));
			}
			cat_param   .Add(new DtAmp(Sl.SLPTR.IOPEN   , 1.2, 0.5, 1.2));
			cat_param   .Add(new DtAmp(Sl.SLPTR.ICLOSE   , 0.5, 0.5, 0.5));
			cat_param   .Add(new DtAmp(Sl.SLPTR.ISOFTCLOSE, 0.5, 0.5, 0.5));
            // The soft-close switch uses 10 for OFF and 1 for ON, with 10 as the default, so it
            // starts OFF.
            cat_param    .Add(new DtList (Sl.SLPTR.BOOL_SOFTCLOSE, 10, new Dictionary<uint, string> { { 10, L10n.L("OFF") }, { 1, L10n.L("ON") } }));
            // Unlike P_820, this type starts with delayed opening ON and a 2 s delay.
            var_vatime    .SetDefault(2);
            var_vaakt    .SetDefault(1);
		}

    }
    //Türöffner VELVEZA Kompakt American Standard EA-KL² B²
    public class P_820_178 : P_820_Bx
	{

		public override string ShortName { get{ return "EA-KL²-T (B2)";}}
		public override string LongName { get { return L10n.L("Door Opener") + " " + ShortName; } }
		protected override void Configurables()
		{
            base.Configurables();
			if(G.textio.IsAdminCable)
			{ 
                cat_product.Add(new DtVariant(this, new ushort[] { 177, 178, 179, 182 }, true));
			}	
			cat_param   .Add(new DtAmp(Sl.SLPTR.IOPEN   , 1.2, 0.5, 1.2));
			cat_param   .Add(new DtAmp(Sl.SLPTR.ICLOSE   , 0.5, 0.5, 0.5));
			cat_param   .Add(new DtAmp(Sl.SLPTR.ISOFTCLOSE, 0.5, 0.5, 1.2));
            cat_param    .Add(new DtList (Sl.SLPTR.BOOL_SOFTCLOSE, 10, new Dictionary<uint, string> { { 10, L10n.L("OFF") }, { 1, L10n.L("ON") } }));
            var_vatime    .SetDefault(2);
            var_vaakt    .SetDefault(1);
            // Replaces the 1..125 stroke range set in P_820_Bx with 0..180 for this variant only.
            var_strokemax .SetMinMax(0d, 180d);
        }
    }
    //Türöffner VELVEZA Kompakt 50kg EA-KL² 50 T
    public class P_820_179 : P_820_Bx
	{

		public override string ShortName { get{ return "EA-KL²-T-50";}}
		public override string LongName { get { return L10n.L("Door Opener") + " " + ShortName; } }
		protected override void Configurables()
		{
            base.Configurables();
			if(G.textio.IsAdminCable)
			{ 
                cat_product.Add(new DtVariant(this, new ushort[] { 177, 178, 179, 182 }, true));
			}
			// Opening current values of 1.6, where 177 and 178 use 1.2.
			cat_param   .Add(new DtAmp(Sl.SLPTR.IOPEN   , 1.6, 0.5, 1.6));
			cat_param   .Add(new DtAmp(Sl.SLPTR.ICLOSE   , 0.5, 0.5, 0.5));
			cat_param   .Add(new DtAmp(Sl.SLPTR.ISOFTCLOSE, 0.5, 0.5, 1.6));
            cat_param    .Add(new DtList (Sl.SLPTR.BOOL_SOFTCLOSE, 10, new Dictionary<uint, string> { { 10, L10n.L("OFF") }, { 1, L10n.L("ON") } }));
            var_vatime    .SetDefault(2);
            var_vaakt    .SetDefault(1);
        }
    }
    //VELVEZA Kompakt Auslösearm EA-KL² D
    public class P_820_180 : P_820_Bx
	{

        public override string ShortName { get { return "EA-KL²-DF"; } }
		public override string LongName { get { return L10n.L("Folding Arm") + "² " + ShortName; } }
		protected override void Configurables()
		{
            base.Configurables();
			if(G.textio.IsAdminCable)
			{ 
                // This group's variant list is 180, 186 and 181, separate from the 177/178/179/182
                // group.
                cat_product.Add(new DtVariant(this, new ushort[] { 180, 186, 181 }, true));
			}
			// onUIUpdate shows the warning_df modal whenever the new value is above 1.6. Entries
			// between 1.6 and the 2.0 passed last are therefore flagged.
			cat_param   .Add(new DtAmp(Sl.SLPTR.IOPEN   , 1.6, 0.5, 2.0)).onUIUpdate = (p, v) => {if (((DtAmp)v).new_current_value > 1.6) {AlertBox.WriteModal(L10n.L("warning_df"));}};
			cat_param   .Add(new DtAmp(Sl.SLPTR.ICLOSE   , 1.6, 0.5, 1.6));
			cat_param   .Add(new DtAmp(Sl.SLPTR.ISOFTCLOSE, 0.5, 0.5, 1.6));
			set_stroke(140);
			// Unlike the base, both delay switches are programmable here and default to ON with 3
			// s delays.
			var_vaakt    .IsProgrammable = true;
            var_vzakt    .IsProgrammable = true;
			var_vatime    .SetDefault(3);
			var_vztime    .SetDefault(3);
            var_vaakt.SetDefault(1);
            var_vzakt.SetDefault(1);
        }
    }
    //VELVEZA Kompakt Auslösearm EA-KL² DK
    public class P_820_181 : P_820_Bx
	{

        public override string ShortName { get { return "EA-KL²-DF-K"; } }
		public override string LongName { get { return L10n.L("Folding Arm") + "² " + ShortName; } }
		protected override void Configurables()
		{
            base.Configurables();
			if(G.textio.IsAdminCable)
			{ 
                cat_product.Add(new DtVariant(this, new ushort[] { 180, 186, 181 }, true));
			}
			cat_param   .Add(new DtAmp(Sl.SLPTR.IOPEN   , 1.2, 0.5, 1.2));
			cat_param   .Add(new DtAmp(Sl.SLPTR.ICLOSE   , 1.2, 0.5, 1.2));
			cat_param   .Add(new DtAmp(Sl.SLPTR.ISOFTCLOSE, 0.5, 0.5, 1.2));
			set_stroke(140);
			var_vaakt    .IsProgrammable = true;
			var_vzakt    .IsProgrammable = true;
			var_vatime   .SetDefault(3);
			var_vztime   .SetDefault(3);
            var_vaakt.SetDefault(1);
            var_vzakt.SetDefault(1);
        }
    }
    //VELVEZA Compact Drehschieber T
    public class P_820_182 : P_820_Bx
	{

        public override string ShortName { get { return "EA-KL²-T-K"; } }
		public override string LongName { get { return L10n.L("Folding Arm") + "² " + ShortName; } }
		protected override void Configurables()
		{
            base.Configurables();
			if(G.textio.IsAdminCable)
			{ 
                cat_product.Add(new DtVariant(this, new ushort[] { 177, 178, 179, 182 }, true));
			}
			cat_param   .Add(new DtAmp(Sl.SLPTR.IOPEN   , 1.3, 0.5, 1.3));
			cat_param   .Add(new DtAmp(Sl.SLPTR.ICLOSE   , 1.3, 0.5, 1.3));
			cat_param   .Add(new DtAmp(Sl.SLPTR.ISOFTCLOSE, 0.5, 0.5, 1.3));
			var_vatime.SetDefault(2);
			// Assigns def directly instead of calling SetDefault, the same way the Evvario
			// subclasses below do.
			var_vztime.def = 3;
            var_vaakt.def = 1;
            var_vzakt.def = 1;
        }
    }

    //VELVEZA Evvario Aktuator EA-KL²-80 Type 193
    public class P_820_193 : P_820C
	{
		public override string ShortName { get{ return "EA-KL²-80";}}
		public override string LongName { get { return L10n.L("Folding Arm") + "² " + ShortName;} }
		protected override void Configurables()
		{
            base.Configurables();
			cat_param.Add(new DtAmp(Sl.SLPTR.IOPEN   , 2.6, 0.5, 2.6));
			cat_param.Add(new DtAmp(Sl.SLPTR.ICLOSE   , 1.7, 0.5, 2.6));
			cat_param.Add(new DtAmp(Sl.SLPTR.ISOFTCLOSE, 0.5, 0.5, 1.5));
			// The 717 upper bound is the peak of P_820.get_stroke at x = 10750, so no impulse
			// count yields a larger stroke.
			var_strokemax.SetMinMax(143 , 717);
			// get_stroke(9700) = 708, as traced at P_820.get_stroke.
			var_strokemax.def = get_stroke(9700);
			var_vatime.def = 3;
			var_vztime.def = 3;
            var_vaakt.def = 1;
            var_vzakt.def = 1;
        }
    }
    //VELVEZA Evvario Aktuator EA-KL²-50 Type 194
    public class P_820_194 : P_820C
	{
        public override string ShortName { get { return "EA-KL²-50"; } }
		public override string LongName { get { return L10n.L("Folding Arm") + "² " + ShortName; } }
		protected override void Configurables()
		{
            base.Configurables();
			cat_param   .Add(new DtAmp(Sl.SLPTR.IOPEN, 2  , 0.5, 2));
			cat_param   .Add(new DtAmp(Sl.SLPTR.ICLOSE, 2  , 0.5, 2));
			cat_param   .Add(new DtAmp(Sl.SLPTR.ISOFTCLOSE, 0.5, 0.5, 1.5));
			var_strokemax.SetMinMax(143, 717);
			var_strokemax.def = get_stroke(9700);
        }
    }
    //VELVEZA Evvario Aktuator EA-KL²-100 Type 195
    public class P_820_195 : P_820C
	{

        public override string ShortName { get { return "EA-KL²-100"; } }
		public override string LongName { get { return L10n.L("Folding Arm") + "² " + ShortName; } }
		protected override void Configurables()
		{
            base.Configurables();
			cat_param   .Add(new DtAmp(Sl.SLPTR.IOPEN , 3  , 0.5, 3));
			cat_param   .Add(new DtAmp(Sl.SLPTR.ICLOSE , 1.7, 0.5, 3));
			cat_param   .Add(new DtAmp(Sl.SLPTR.ISOFTCLOSE, 0.5, 0.5, 1.5));
			var_strokemax.SetMinMax(143, 717);
			var_strokemax.def = get_stroke(9700);
        }
    }
    //VELVEZA Evvario Aktuator EA-KL²-DL
    public class P_820_196 : P_820C
	{

        public override string ShortName { get { return "EA-KL²-DL"; } }
		public override string LongName { get { return L10n.L("Domelift") + " " + ShortName; } }
		protected override void Configurables()
		{
            base.Configurables();
			cat_param   .Add(new DtAmp(Sl.SLPTR.IOPEN , 3  , 0.5, 3));
			cat_param   .Add(new DtAmp(Sl.SLPTR.ICLOSE , 1.7, 0.5, 3));
			cat_param   .Add(new DtAmp(Sl.SLPTR.ISOFTCLOSE, 0.5, 0.5, 1.5));
			var_strokemax.SetMinMax(143, 717);
			// get_stroke(8850): the angle is 74.89° and 800·0.9654 − 83 ≈ 689.3, giving 689.
			var_strokemax.def = get_stroke(8850);
        }
    }
    //VELVEZA Evvario Aktuator EA-KL²-FL
    public class P_820_197 : P_820C
	{

        public override string ShortName { get { return "EA-KL²-FL"; } }
		public override string LongName { get { return L10n.L("Flatlift") + " " + ShortName; } }
		protected override void Configurables()
		{
            base.Configurables();
			cat_param   .Add(new DtAmp(Sl.SLPTR.IOPEN , 2.6, 0.5, 2.6));
			cat_param   .Add(new DtAmp(Sl.SLPTR.ICLOSE , 1.7, 0.5, 2.6));
			cat_param   .Add(new DtAmp(Sl.SLPTR.ISOFTCLOSE, 1.7, 0.5, 2.6));
			var_strokemax.SetMinMax(143, 717);
			var_strokemax.def = get_stroke(9700);
        }
    }
    //VELVEZA Evvario Aktuator EA-KL²-L
    public class P_820_198 : P_820C
	{

        public override string ShortName { get { return "EA-KL²-L"; } }
		public override string LongName { get { return L10n.L("Folding Arm") + "² " + ShortName; } }
		/// <summary>
		/// The same curve as P_820, scaled by 1.68 before truncation. The peak becomes 717·1.68 ≈
		/// 1204.6, so 1204, and the 1200 upper bound and 1190 default below fit under it.
		/// </summary>
		public override int get_stroke(int x) { int y = (int) ((800 * Math.Sin((0.017453292519943295 * ((0.007953488372093023 * x) + 4.5))) - 83) * 1.68); return y >= 0? y:0; }
        public override int get_impulses(int x)
        {
            if (x == 0)
            {
                return 0;
            }
            // Removes the 1.68 scale before the arcsine. Multiplying by 21500 before dividing by
            // 171 gives the same value as P_820's order, apart from floating-point rounding.
            int y = (int) ((((Misc.SafeAsin((((x/1.68) + 83) / ((double) 800))) * 57.29577951308232) - 4.5) * 21500) / 171);
            return y >= 0 ? y : 0;
        }
        protected override void Configurables()
		{
            base.Configurables();
			cat_param   .Add(new DtAmp(Sl.SLPTR.IOPEN , 3  , 0.5, 3));
			cat_param   .Add(new DtAmp(Sl.SLPTR.ICLOSE , 1.7, 0.5, 3));
			cat_param   .Add(new DtAmp(Sl.SLPTR.ISOFTCLOSE, 0.5, 0.5, 1.5));
			var_strokemax.SetMinMax(143, 1200);
			var_strokemax.def = 1190;
        }
    }
    //Schnellkipparm EA-KL²-K-50 Type 199
    public class P_820_199 : P_820_199_200
	{

        public override string ShortName { get { return "EA-KL²-K-50"; } }
		public override string LongName { get { return L10n.L("Folding Arm") + "² " + ShortName; } }
		protected override void Configurables()
		{
            base.Configurables();
			cat_param   .Add(new DtAmp(Sl.SLPTR.IOPEN , 1.4, 0.5, 1.4));
			cat_param   .Add(new DtAmp(Sl.SLPTR.ICLOSE , 1.4, 0.5, 1.4));
			cat_param   .Add(new DtAmp(Sl.SLPTR.ISOFTCLOSE, 0.5, 0.5, 1.4));
			// Both bounds come from the curve: get_stroke(1250) = 100 and get_stroke(9575) = 530,
			// and 530 is also the default.
			var_strokemax.SetMinMax(get_stroke(1250), get_stroke(9575));
			var_strokemax.def = get_stroke(9575);
        }

    }
    //Schnellkipparm EA-KL²-K US equivalent
    public class P_820_199_200 : P_820C
	{
		/// <summary>
		/// Half-angle sine: the angle is ((x − 70)·152.6/9700 + 15.7)/2 degrees and the stroke is
		/// 617.4·sin − 81.8, truncated and clamped at 0. For x = 9575 the angle is 82.62° and
		/// 617.4·0.9917 − 81.8 ≈ 530.5, giving 530. For x = 1250 the angle is 17.13° and the result
		/// is about 100.07, giving 100.
		/// </summary>
		public override int get_stroke(int x) { int y = (int) ((Math.Sin((0.017453292519943295 * (((x - 70 ) * 152.6 / 9700d + 15.7)/2d))) * 617.4) - 81.8); if (y < 0) {return 0;} return y; }
        public override int get_impulses(int x)
		{
			if (x == 0)
			{
				return 0;
			}
            // Inverse: doubles the arcsine of (x + 81.8)/617.4 in degrees, subtracts 15.7,
            // rescales by 9700/152.6 and adds back the 70 offset. The zero check above exists
            // because stroke 0 would otherwise give about 40 impulses.
            int y = (int) ((2d * (Misc.SafeAsin(((x + 81.8) / 617.4)) * 57.29577951308232) - 15.7) * 9700 / 152.6 + 70);
			if (y < 0) {return 0;} return y;
		}
        }
    //Schnellkipparm EA-KL²-K-80 Type 200
    public class P_820_200 : P_820_199_200
	{
		public override string ShortName { get{ return "EA-KL²-K-80";}}
		public override string LongName { get { return L10n.L("Folding Arm") + "² " + ShortName; } }
		protected override void Configurables()
		{
            base.Configurables();
			cat_param   .Add(new DtAmp(Sl.SLPTR.IOPEN   , 2  , 0.5, 2));
			cat_param   .Add(new DtAmp(Sl.SLPTR.ICLOSE   , 2  , 0.5, 2));
			cat_param   .Add(new DtAmp(Sl.SLPTR.ISOFTCLOSE, 0.5, 0.5, 1.5));
			var_strokemax.SetMinMax(get_stroke(1250), get_stroke(9575));
			var_strokemax.def = get_stroke(9575);
        }
    }
    //Schnellkipparm EA-KL²-K-Triplo-Q Special Type 201
    public class P_820_201 : P_820_199_200
	{
		public override string ShortName { get{ return "EA-KL²-K-Triplo-Q";}}
		public override string LongName { get { return L10n.L("Folding Arm") + "² " + ShortName; } }
		protected override void Configurables()
		{
            base.Configurables();
			cat_param   .Add(new DtAmp(Sl.SLPTR.IOPEN   , 1  , 0.6, 1));
			cat_param   .Add(new DtAmp(Sl.SLPTR.ICLOSE   , 0.6, 0.6, 1));
			// Soft-close current is not programmable for this type.
			cat_param   .Add(new DtAmp(Sl.SLPTR.ISOFTCLOSE, 0.6, 0.6, 1)).IsProgrammable = false;
			// A fixed 50..530 range with default 515. The 530 matches get_stroke(9575) on the
			// inherited curve.
			var_strokemax.SetMinMax(50, 530);
			var_strokemax.SetDefault(515);
        }
    }

    //Türöffner EA-KL²-Bx
    public class P_820_Bx : P_820
	{

        protected override void PreConfigurables()
		{
            base.PreConfigurables();
            // Stroke for the Bx family carries the unit "°", matching the degree conversion below.
            default_stroke_unit = "°";
        }
        /// <summary>
        /// Linear conversion: x·169·360/3792096, rounded. The product starts from
        /// Convert.ToInt64(x), so x·60840 is computed in 64 bits and cannot overflow int for large
        /// counts. One degree is about 62.33 impulses, so x = 7604 gives 122.
        /// </summary>
        public override int get_stroke(int x) { return (int) Math.Round(Convert.ToInt64(x) * 169 * 360 / 3792096d, 0); }
        /// <summary>
        /// Inverse of get_stroke: 122° gives 122·62.33 ≈ 7604 impulses. Zero maps to zero without a
        /// special case.
        /// </summary>
        public override int get_impulses(int x) { return (int) Math.Round(Convert.ToInt64(x) * 3792096d / (169 * 360), 0); }

        protected override void Configurables()
		{
            base.Configurables();
			// The default of 122° sits inside 1..125. Subclasses such as P_820_178 may replace
			// this range after this call.
			var_strokemax.def = 122;
            var_strokemax.SetMinMax(1, 125);
        }
    }
}
