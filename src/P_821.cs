/*
 * Defines the P_821 actuator family. P_821 itself uses the same sine conversion as P_820 but
 * registers more parameters: close and soft-close currents, delay switches and times, a locking
 * port with its current, a contact mode list, direction and an open time. Each subclass calls
 * base.Configurables() first, then adds its opening current, an admin-only variant list and
 * default changes on fields P_821 created. Types 177 to 185 pass through P_821_Bx, which sets
 * degree stroke limits. Types 193 and 194 derive directly from P_821, and 195 and 196 from
 * P_821_deg.
 */
using System;
using System.Collections.Generic;

namespace DranoZa
{
	public class P_821 : P_Actuator
	{

        /// <summary>
        /// Handles to parameters created in Configurables. Subclasses change var_fkont and
        /// var_vatime, so base.Configurables() must run before they do.
        /// </summary>
        protected DtList var_fkont;
        protected DtInt var_vatime, var_vztime;
        protected DtList var_vaakt, var_direction;
        protected DtBool var_LP, var_FM, var_HM;
		protected DtInt var_ILP;
		protected DtList var_vzakt;

        protected internal override bool IsCompatibleAdapter(PortController.ADAPTER_TYPE a)
        {
            return a == PortController.ADAPTER_TYPE.UNIVERSAL || a == PortController.ADAPTER_TYPE.USB210;
        }
		/// <summary>
		/// Falls back to the bare ShortName. Each subclass here gets a localized prefix, either
		/// directly or through P_821_Bx.
		/// </summary>
		public override string LongName { 
			get { 
				return ShortName;
			}
		}
		/// <summary>
		/// Identical to P_820.get_stroke: x = 9700 yields 708, and the peak is 717 at x = 10750.
		/// </summary>
		public override int get_stroke(int x) { int y = (int) (800 * Math.Sin((0.017453292519943295 * ((0.007953488372093023 * x) + 4.5))) - 83); return y >= 0 ? y : 0; }
        /// <summary>
        /// Same inverse as P_820.get_impulses, including the zero check, which would otherwise give
        /// about 183.
        /// </summary>
        public override int get_impulses(int x)
        {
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
			// P_821 adds no opening current, so each subclass adds IOPEN itself after this call.
			cat_param    .Add(new DtAmp(Sl.SLPTR.ICLOSE, 0.5, 0.5, 0.5));
			cat_param    .Add(new DtAmp(Sl.SLPTR.ISOFTCLOSE, 0.5, 0.5, 0.5));
			cat_param    .Add(new DtList(Sl.SLPTR.BOOL_SOFTCLOSE, 10, new Dictionary<uint, string> { { 10, L10n.L("OFF") }, { 1, L10n.L("ON") } }));
			// Unlike P_820, both delay switches default to 1 (ON) and are programmable. Key 00 is
			// simply 0.
			var_vaakt = (DtList)cat_param.Add(new DtList(Sl.SLPTR.BOOL_DELAYOPEN, 1, new Dictionary<uint, string> { { 00, L10n.L("OFF") }, { 1, L10n.L("ON") } })); 
			var_vzakt = (DtList)cat_param.Add(new DtList(Sl.SLPTR.BOOL_DELAYCLOSE, 1, new Dictionary<uint, string> { { 00, L10n.L("OFF") }, { 1, L10n.L("ON") } }));
            var_vaakt.IsProgrammable = true;
			var_vzakt.IsProgrammable = true;

			var_vatime = (DtInt)cat_param.Add(new DtInt(Sl.SLPTR.DELAYOPEN_S, 0, 0, 255, "s"));
			var_vztime = (DtInt)cat_param.Add(new DtInt(Sl.SLPTR.DELAYCLOSE_S, 0, 0, 255, "s"));
			var_vatime.IsProgrammable  = true;
			var_vztime.IsProgrammable   = true;

			// Locking port switch and its current in mA, both programmable.
			var_LP       = (DtBool) cat_param  .Add(new DtBool(Sl.SLPTR.LOCKINGPORT, false));
			var_ILP      = (DtInt) cat_param   .Add(new DtInt(Sl.SLPTR.ILOCKINGPORT, 800, 100, 1500, "mA"));
			var_LP     .IsProgrammable = true;
            var_ILP    .IsProgrammable = true;

			// Contact mode: 0 is OFF, 1 is close short, 2 is open short and 3 is both. The default
			// 3 enables both, and types 193 to 196 lower it to 1.
			var_fkont    = (DtList)cat_param    .Add(new DtList (Sl.SLPTR.FCONTACT, 3, new Dictionary<uint, string> 
			{{ 0, L10n.L("OFF") },
			{ 1, L10n.L("_CLOSE_SHORT")}, 
			{ 2, L10n.L("_OPEN_SHORT")}, 
			{ 3, L10n.L("_OPEN_SHORT") + "+" + L10n.L("_CLOSE_SHORT")}}));
			var_direction 			 = (DtList) cat_param   .Add(new DtList    (Sl.SLPTR.DIRECTION, 1, new Dictionary<uint, string>
			{ { 0, L10n.L("reverse") }, { 1,  L10n.L("standard")} }));
			var_direction.IsProgrammable = true;

			// The open time is added without a stored field, so subclasses cannot adjust it by
			// reference the way they adjust the delays.
			cat_param    .Add(new DtInt    (Sl.SLPTR.EOPEN   , 8, 0, 255, "s"));
		}
	}
	//Faltarm EA-KL² T VELVEZA Specter Lockingport
	public class P_821_177 : P_821_Bx
	{
		//Faltarm EA-KL² T VELVEZA Specter Lockingport
        public override string ShortName { get { return "EA-KL²-T-30-LP-R-VELVEZA EA-KL²-T-30-LP-L-VELVEZA"; } }
		protected override void Configurables()
		{
            base.Configurables();
			// Variant group 177, 178 and 183, added only under an admin cable. The other groups
			// are 179/180/186/184 and 181/182/185, and each list is repeated in all of its member
			// classes.
			if(G.textio.IsAdminCable)
			{ 
                cat_product.Add(new DtVariant(this, new ushort[] { 177, 178, 183 }, true));
			}
			// Added after base.Configurables(), since P_821 leaves IOPEN out.
			cat_param   .Add(new DtAmp(Sl.SLPTR.IOPEN   , 1.2, 0.5, 1.6));
        }
	}

	//Faltarm EA-KL² T² VELVEZA Specter Lockingport
	public class P_821_178 : P_821_Bx
	{
		//Faltarm EA-KL² T² VELVEZA Specter Lockingport
        public override string ShortName { get { return "EA-KL²-T-50-LP-R-VELVEZA"; } }
		protected override void Configurables()
		{
            base.Configurables();
			if(G.textio.IsAdminCable)
			{ 
                cat_product.Add(new DtVariant(this, new ushort[] { 177, 178, 183 }, true));
			}
			cat_param   .Add(new DtAmp(Sl.SLPTR.IOPEN   , 1.6, 0.5, 1.6));
		}
	}
	//Faltarm T VELVEZA Specter
	public class P_821_179 : P_821_Bx
	{
		public override string ShortName { get { return "EA-KL²-T-30"; } }
		protected override void Configurables()
		{
            base.Configurables();
			if(G.textio.IsAdminCable)
			{ 
                cat_product.Add(new DtVariant(this, new ushort[] { 179, 180, 186, 184 }, true));
			}
			cat_param   .Add(new DtAmp(Sl.SLPTR.IOPEN   , 1.2, 0.5, 1.6));
		}
	}

	//Faltarm T² VELVEZA Specter
	public class P_821_180 : P_821_Bx
	{
		public override string ShortName { get { return "EA-KL²-T-50"; } }
		protected override void Configurables()
		{
            base.Configurables();
			if(G.textio.IsAdminCable)
			{ 
                cat_product.Add(new DtVariant(this, new ushort[] { 179, 180, 186, 184 }, true));
			}	
			cat_param   .Add(new DtAmp(Sl.SLPTR.IOPEN   , 1.6, 0.5, 1.6));
		}
	}
	//Faltarm T F Specter FW
	public class P_821_181 : P_821_Bx
	{
		public override string ShortName { get { return "EA-KL²-T-30-F-FW"; } }
		protected override void Configurables()
		{
            base.Configurables();
			if(G.textio.IsAdminCable)
			{ 
                cat_product.Add(new DtVariant(this, new ushort[] { 181, 182, 185 }, true));
			}	
			cat_param   .Add(new DtAmp(Sl.SLPTR.IOPEN   , 1.2, 0.5, 1.6));
		}
	}
	//Faltarm T² F Specter FW
	public class P_821_182 : P_821_Bx
	{
		public override string ShortName { get { return "EA-KL²-T-50-F-FW"; } }
		protected override void Configurables()
		{
            base.Configurables();
			if(G.textio.IsAdminCable)
			{ 
                cat_product.Add(new DtVariant(this, new ushort[] { 181, 182, 185 }, true));
			}	
			cat_param   .Add(new DtAmp(Sl.SLPTR.IOPEN   , 1.6, 0.5, 1.6));
		}
	}
	//Faltarm EA-KL²-T-K-50-LP-R-VELVEZA
	public class P_821_183 : P_821_Bx
	{

        public override string ShortName { get { return "EA-KL²-T-K-50-LP-R-VELVEZA"; } }
		protected override void Configurables()
		{
            base.Configurables();
			if(G.textio.IsAdminCable)
			{ 
                cat_product.Add(new DtVariant(this, new ushort[] { 177, 178, 183 }, true));
			}
			cat_param   .Add(new DtAmp(Sl.SLPTR.IOPEN   , 1.3, 0.5, 1.3));
		}
	}
	//Faltarm EA-KL²-T-K-50 VELVEZA Specter
	public class P_821_184 : P_821_Bx
	{

        public override string ShortName { get { return "EA-KL²-T-K-50"; } }
		protected override void Configurables()
		{
            base.Configurables();
			if(G.textio.IsAdminCable)
			{ 
                cat_product.Add(new DtVariant(this, new ushort[] { 179, 180, 186, 184 }, true));
			}
			cat_param   .Add(new DtAmp(Sl.SLPTR.IOPEN   , 1.3, 0.5, 1.3));
		}
	}
	//Faltarm EA-KL²-T²-K F VELVEZA Specter FW
	public class P_821_185 : P_821_Bx
	{

        public override string ShortName { get { return "EA-KL²-T-K-50-F-FW"; } }
		protected override void Configurables()
		{
            base.Configurables();
			if(G.textio.IsAdminCable)
			{ 
                cat_product.Add(new DtVariant(this, new ushort[] { 181, 182, 185 }, true));
			}
			cat_param   .Add(new DtAmp(Sl.SLPTR.IOPEN   , 1.3, 0.5, 1.3));
			// Only this type lowers the stroke default to 52, from the 122 set in P_821_Bx.
			var_strokemax .def = 52;
		}
	}

	//Auslösearm EA-KL²-80 100 VELVEZA Evvario Aktuator
	public class P_821_193 : P_821
	{

		public override string LongName { get { return L10n.L("Folding Arm") + "² " + ShortName;}}

        public override string ShortName { get { return "EA-KL²-80 EA-KL²-100"; } }
		protected override void Configurables()
		{
            base.Configurables();
			if(G.textio.IsAdminCable)
			{ 
                cat_product.Add(new DtVariant(this, new ushort[] { 193, 194 }, true));
			}
			
			// Lowers the contact mode default from 3 (both) to 1.
			var_fkont.def = 1;
			set_stroke(709);
			// All three currents go through Add_unique here, although P_821 has already added
			// ICLOSE and ISOFTCLOSE with Add.
			cat_param.Add_unique(new DtAmp(Sl.SLPTR.IOPEN   ,2.6, 0.5, 2.6));
			cat_param.Add_unique(new DtAmp(Sl.SLPTR.ICLOSE   , 1.7, 0.5, 2.6));
			cat_param.Add_unique(new DtAmp(Sl.SLPTR.ISOFTCLOSE, 0.5, 0.5, 2.6));
		}
	}

	//VELVEZA Evvario Aktuator EA-KL²-50D Type 194
	public class P_821_194 : P_821
	{

        public override string LongName { get { return L10n.L("Folding Arm") + "² " + ShortName; } }
        public override string ShortName { get { return "EA-KL²-50"; } }
		protected override void Configurables()
		{
            base.Configurables();
			if(G.textio.IsAdminCable)
			{ 
                cat_product.Add(new DtVariant(this, new ushort[] { 193, 194 }, true));
			}
			
			var_fkont.def = 1;
			set_stroke(709);
			cat_param.Add_unique(new DtAmp(Sl.SLPTR.IOPEN   , 2, 0.5, 2));
			cat_param.Add_unique(new DtAmp(Sl.SLPTR.ICLOSE   , 2, 0.5, 2));
			cat_param.Add_unique(new DtAmp(Sl.SLPTR.ISOFTCLOSE, 0.5, 0.5, 2));
		}
	}

	//Auslösearm EA-KL²-DF VELVEZA Evvario Aktuator
	public class P_821_195 : P_821_deg
	{

		public override string LongName { get { return L10n.L("Folding Arm") + "² " + ShortName; } }
        public override string ShortName { get { return "EA-KL²-DF"; } }
		protected override void Configurables()
		{
            base.Configurables();
			if(G.textio.IsAdminCable)
			{ 
                cat_product.Add(new DtVariant(this, new ushort[] { 195, 196 }, true));
			}
			
			var_fkont.def = 1;
			cat_param.Add_unique(new DtAmp(Sl.SLPTR.IOPEN   , 1.6, 0.5, 1.6));
			cat_param.Add_unique(new DtAmp(Sl.SLPTR.ICLOSE   , 1.6, 0.5, 1.6));
			cat_param.Add_unique(new DtAmp(Sl.SLPTR.ISOFTCLOSE, 0.5, 0.5, 1.6));
		}
	}

	//Auslösearm EA-KL²-DF-K VELVEZA Evvario Aktuator
	public class P_821_196 : P_821_deg
	{

		public override string LongName { get { return L10n.L("Folding Arm") + "² " + ShortName; } }
        public override string ShortName { get { return "EA-KL²-DF-K"; } }
		protected override void Configurables()
		{
            base.Configurables();
			if(G.textio.IsAdminCable)
			{ 
                cat_product.Add(new DtVariant(this, new ushort[] { 195, 196 }, true));
			}
			
			var_fkont.def = 1;
			cat_param.Add_unique(new DtAmp(Sl.SLPTR.IOPEN   , 1.2, 0.5, 1.2));
			cat_param.Add_unique(new DtAmp(Sl.SLPTR.ICLOSE   , 1.2, 0.5, 1.2));
			cat_param.Add_unique(new DtAmp(Sl.SLPTR.ISOFTCLOSE, 0.5, 0.5, 1.2));
		}
	}

	//VELVEZA Kompakt Drehschiebern EA-KL² Bx
	public class P_821_Bx : P_821_deg
	{
		public override string LongName {
			get {
				return L10n.L("Door Opener") + " " + ShortName;
			}
        }
		protected override void Configurables()
		{
            base.Configurables();
			// Bx types start with a 2 s opening delay. The stroke default of 122 within 1..125 is
			// then made programmable, which P_820_Bx does not do.
			var_vatime    .SetDefault(2);
			var_strokemax.def = 122;
            var_strokemax.SetMinMax(1, 125);
            var_strokemax .IsProgrammable = true;
		}

    }

}
