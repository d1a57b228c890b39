/*
 * Integer setting that shows 0 as a localized word chosen by the mode (off, unlimited, none) and
 * hides its unit while such a word is shown. The hiding is a flag set as a side effect of the
 * latest TranslateVal call, so GetUnit reflects whichever value was formatted last.
 */
using System.Windows.Forms;

namespace DranoZa
{
    public class DtZerosubs : DtInt
	{
        public enum ZEROSUBST 
        {
            /// <summary>
            /// Default mode: 0 is shown as "0" and the unit stays visible.
            /// </summary>
            _INACTIVE = 0,
            OFF = 1,
            UNLIMITED = 2,
            NONE_FEM = 3
        }

        private readonly ZEROSUBST zsubst;
        private bool flUnitHidden = false;

        public DtZerosubs(Sl.SLPTR nkey, ZEROSUBST _zsubst = ZEROSUBST._INACTIVE) : base(nkey)
        {
            this.zsubst = _zsubst;
        }

        public override string GetUnit()
        {
            return flUnitHidden ? null : base.GetUnit(); 
        }

        private string TranslateVal(double val)
        {
            if (val == 0.0)
                switch (zsubst)
                {
                    case ZEROSUBST._INACTIVE:
                        flUnitHidden = false;
                        return "0";
                    case ZEROSUBST.OFF:
                        flUnitHidden = true;
                        return L10n.L("__off");
                    case ZEROSUBST.UNLIMITED:
                        flUnitHidden = true;
                        return L10n.L("unlimited");
                    case ZEROSUBST.NONE_FEM:
                        flUnitHidden = true;
                        return L10n.L("_none");
                }
            else
                flUnitHidden = false;

            // Nonzero values use plain ToString, ignoring prec.
            return val.ToString();

        }

        public override string RangeToString()
        {
            // Uses base.GetUnit so the range always shows its unit, though formatting max still
            // leaves the flag as max set it.
            return TranslateVal(min) + " ; " + TranslateVal(max) + " [" + base.GetUnit() + "]";
        }

        public override string TextValue
        {
            get
            {
                return this.TranslateVal(current_value);
            }
        }

        public override string DefaultValue
        { 
            get 
            { 
                return this.TranslateVal(def); 
            } 
        }

        /// <summary>
        /// Takes the word shown for 0 (e.g. a restored default) back as 0. Looking the word up
        /// leaves the unit's visibility as the last formatted value set it.
        /// </summary>
        public override string NewTextValue
        {
            get => base.NewTextValue;
            set
            {
                bool hidden = flUnitHidden;
                string zero = this.TranslateVal(0);
                flUnitHidden = hidden;
                // Replacing the word with "0" lets the DtNumber parser accept it; any other text
                // passes through unchanged.
                base.NewTextValue = value == zero ? "0" : value;
            }
        }
    };
}
