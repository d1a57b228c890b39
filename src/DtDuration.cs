/*
 * Shows an integer duration in seconds as text in the largest whole unit (h, min or s) and parses
 * typed text back into seconds. TranslateVal formats the current, new, default and range texts.
 * The NewTextValue setter picks a factor from the unit in the text, or from the minimum when the
 * text has no unit, and passes the rounded seconds to the base setter. SetupEditSuggestions fills
 * a combo box with values between min and max, rounding those above a minute to whole minutes or
 * hours.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace DranoZa
{
    public class DtDuration : DtInt
    {
        /// <summary>
        /// Number of intervals the min–max range is split into for suggestions.
        /// </summary>
        private const int DEFAULT_STEPS = 8;

        /// <summary>
        /// Chooses the text shown for zero: _INACTIVE shows "0 s" and the others show a localized
        /// word.
        /// </summary>
        public enum ZEROSUBST : int
        {
            _INACTIVE = 0,
            OFF = 1,
            UNLIMITED = 2
        }
        private readonly ZEROSUBST zsubst;

        public DtDuration(Sl.SLPTR nkey, ZEROSUBST _zsubst = ZEROSUBST._INACTIVE) : base(nkey)
        {
            this.zsubst = _zsubst;
        }

        private string TranslateVal(double val)
        {
            if (val == 0.0)
            {
                switch (this.zsubst)
                {
                    case ZEROSUBST._INACTIVE:
                        return "0 s";
                    case ZEROSUBST.OFF:
                        return L10n.L("__off");
                    case ZEROSUBST.UNLIMITED:
                        return L10n.L("unlimited");
                }
            }
            // Units are tried largest first, so 7200 gives "2 h", 120 gives "2 min" and 90 gives
            // "90 s".
            if ((val % 3600.0) == 0.0)
            {
                return (val / 3600.0).ToString() + " h";
            }
            if ((val % 60.0) == 0.0)
            {
                return (val / 60.0).ToString() + " min";
            }
            return val.ToString() + " s";
        }

        /// <summary>
        /// Returns the smallest value of the form 10^k / n, with n from 6 down to 2, that lies
        /// above the step, or the power of ten itself. For example, 450 gives Log10 2.65 and
        /// dezbase 1000, so the candidates are 166.7, 200, 250, 333.3 and 500, and the result is
        /// 500.
        /// </summary>
        private double GetANicerStepsize(double stepsize)
        {
            double dezbase = Math.Pow(10, Math.Truncate(Math.Log10(stepsize) + 1));
            int[] fracnum = new int[5] { 6, 5, 4, 3, 2 };
            foreach (int val in fracnum)
            {
                if (stepsize < (dezbase / val))
                {
                    return (dezbase / val);
                }
            }
            return dezbase;
        }

        public override void SetupEditSuggestions(ComboBox cb)
        {
            cb.DropDownStyle = ComboBoxStyle.DropDown;
            cb.Text = this.IsDirty
                ? this.NewTextValue
                : this.TextValue;

            if (!this.has_minmax)
                return;

            cb.Items.Add(this.TranslateVal(this.min));
            // For example, min 0 and max 3600 give a raw step of 450, which GetANicerStepsize
            // turns into 500.
            double stepsize = (this.max - this.min) / DEFAULT_STEPS;
            int maxres = 60;
            if (stepsize < (1 / maxres))
            {
                stepsize = 1 / maxres;
            } else if (stepsize > (1 / maxres))
            {
                stepsize = this.GetANicerStepsize(stepsize);    
            }

            int rounding = 1;
            double val = this.min;
            if (stepsize > 0.0)
            {
                for (int i = 0; i < DEFAULT_STEPS; i++)
                {
                    val += stepsize;
                    // The unit only grows, and each value builds on the rounded one before it.
                    // Convert.ToInt32 rounds to nearest, so with step 500: 500 becomes (559/60 =
                    // 9.32 → 9) × 60 = 540, then 1080, 1620, 2160, 2700 and 3240. Next comes 3740,
                    // which is hourly rounded to 7200 and stops the loop. The list is therefore 0
                    // s, 9 to 54 min, and then 1 h.
                    if (val > 60.0)
                    {
                        if (rounding < 60)
                            rounding = 60;
                        if ((val > 3600.0) && (rounding < 3600))
                            rounding = 3600;
                        val = Convert.ToInt32((val + rounding - 1) / rounding) * rounding;
                    }
                    // Stops before max because max is always added after the loop.
                    if (val >= this.max)
                        break;
                    cb.Items.Add(this.TranslateVal(val));
                }
            }

            cb.Items.Add(this.TranslateVal(this.max));
        }

        public override string RangeToString()
        {
            return this.TranslateVal(this.min) + " ; "
                + this.TranslateVal(this.max);
        }

        public override string TextValue
        {
            get
            {
                return this.TranslateVal(this.current_value);
            }
        }

        /// <summary>
        /// Gives a bare number the unit of the minimum: a min of 7200 makes "2" mean 2 h, a min of
        /// 120 makes it 2 min, and anything else means seconds.
        /// </summary>
        private int GetAutoFac()
        {
            if (this.has_minmax)
            {
                if ((this.min >= 3600.0) && ((this.min % 3600.0) == 0.0))
                {
                    return 3600;
                }
                if ((this.min >= 60.0) && ((this.min % 60.0) == 0.0))
                {
                    return 60;
                }
            }
            return 1;
        }

        public override string NewTextValue
        {
            get
            {
                return this.TranslateVal(this.new_current_value);
            }
            set
            {
                int factor;
                // The unit is found by substring in the order h, min, s, so "5 min" gives 60, "5
                // s" gives 1 and "5" falls back to GetAutoFac.
                if (value.Contains("h"))
                {
                    factor = 3600;
                }
                else if (value.Contains("min"))
                {
                    factor = 60;
                }
                else if (value.Contains("s"))
                {
                    factor = 1;
                }
                else
                {
                    factor = this.GetAutoFac();
                }
                string digits = "";
                // All digits and decimal points are concatenated: "1.5 h" and "1,5 h" are read as
                // 1.5 h.
                for (int i = 0; i <= (value.Length - 1); i++)
                {
                    if (char.IsDigit(value[i]) || value[i] == '.' || value[i] == ',')
                    {
                        digits += (value[i] == ',') ? "." : value[i].ToString();
                    }
                }
                // If parsing fails, val stays 0 and "0" is stored. For example, "1,5 h" gives 1.5
                // × 3600 = 5400, while "1.2.3" does not parse and gives 0.
                Double.TryParse(digits, NumberStyles.Float, CultureInfo.InvariantCulture, out double val);
                base.NewTextValue = ((int)Math.Round(val * factor)).ToString();
            }
        }

        public override string DefaultValue
        {
            get
            {
                return this.TranslateVal(this.def);
            }
        }

    }
}
