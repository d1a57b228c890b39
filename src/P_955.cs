/*
 * Configures the EA230 chain actuator with the 4.084 factor also used by P_850. It uses
 * slider-based current entries with custom labels, a soft-close switch that warns when set to ON,
 * delay times, FCONTACT and a variant selector added only when an admin cable is attached.
 * P_955_177 adds the name and a stroke of 300.
 */
using System;
using System.Collections.Generic;

namespace DranoZa
{
    public class P_955 : P_Actuator
    {
        protected DtInt vatime;
        protected DtInt vztime;
        public override int get_stroke(int x)
        {
            // Rounds x/4.084, so 1225 impulses give 300, and get_impulses(300) = round(1225.2) =
            // 1225.
            return Convert.ToInt32(Math.Round(x / 4.084));
        }

        public override int get_impulses(int x)
        {
            return Convert.ToInt32(Math.Round(x * 4.084));
        }
        public override string LongName => L10n.L("Chain Actuator") + " " + ShortName;

        protected override void Configurables()
        {
            base.Configurables();

            if (G.textio.IsAdminCable)
            {
                // The variant ids are 177–180; the selector is marked programmable.
                cat_product.Add(new DtVariant(this, new ushort[] { 177, 178, 179, 180 }, true)).IsProgrammable = true;
            }
            // Each slider gets its label, a 0.5–1.4 range and a default after creation. Open and
            // close default to the upper limit and soft-close to the lower limit.
            DtAmpSlider ampIope = (DtAmpSlider)cat_param.AddPrio(new DtAmpSlider(Sl.SLPTR.IOPEN), -1);
            ampIope.customName = L10n.L("SL_IOPEN_PERC");
            ampIope.SetMinMax(0.5, 1.4);
            ampIope.SetDefault(1.4);
            DtAmpSlider ampClo = (DtAmpSlider)cat_param.AddPrio(new DtAmpSlider(Sl.SLPTR.ICLOSE), -1);
            ampClo.customName = L10n.L("SL_ICLOSE_PERC");
            ampClo.SetMinMax(0.5, 1.4);
            ampClo.SetDefault(1.4);
            DtAmpSlider ampIsc = (DtAmpSlider)cat_param.AddPrio(new DtAmpSlider(Sl.SLPTR.ISOFTCLOSE), -1);
            ampIsc.customName = L10n.L("SL_ISOFTCLOSE_PERC");
            ampIsc.SetMinMax(0.5, 1.4);
            ampIsc.SetDefault(0.5);

            Dt scakt = cat_param.Add(new DtList(Sl.SLPTR.BOOL_SOFTCLOSE, 1, new Dictionary<uint, string>() { { 10, L10n.L("OFF") }, { 1, L10n.L("ON") } }));
            // Compares the localized text, so the modal warning appears only when ON is picked in
            // the UI; no value is changed.
            scakt.onUIUpdate = (p, v) => { if (v.NewTextValue == L10n.L("ON")) AlertBox.WriteModal(L10n.L("warning_scakt")); };
            vatime = (DtInt)cat_param.Add(new DtInt(Sl.SLPTR.DELAYOPEN_S, 0, 0, 255, "s"));
            vztime = (DtInt)cat_param.Add(new DtInt(Sl.SLPTR.DELAYCLOSE_S, 0, 0, 255, "s"));
            vatime.IsProgrammable = true;
            vztime.IsProgrammable = true;


            // The default 3 means both open and close contacts; 1 is close only and 2 is open
            // only.
            cat_param.Add(new DtList(Sl.SLPTR.FCONTACT, 3, new Dictionary<uint, string>() { { 0, L10n.L("OFF") }, { 1, L10n.L("_CLOSE_SHORT") }, { 2, L10n.L("_OPEN_SHORT") }, { 3, L10n.L("_OPEN_SHORT") + "+" + L10n.L("_CLOSE_SHORT") } }));

        }

    }

    public class P_955_177 : P_955
    {
        public override string ShortName => "EA230-K50/300";
        protected override void Configurables()
        {
            base.Configurables();
            set_stroke(300);
        }
    }
}
