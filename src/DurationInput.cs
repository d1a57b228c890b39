using System;
using System.Windows.Forms;

namespace DranoZa
{
    /// <summary>
    /// A time field of the MR120 page: a number followed by its unit, or "OFF (unit)" for 0.
    /// </summary>
    public class DurationInput : TextBox
    {
        private string _unit = "s";

        public string unit
        {
            get { return _unit; }
            set
            {
                int v = Value;
                _unit = value;
                Value = v;
            }
        }

        /// <summary>
        /// Read from the leading digits of the text, so a typed number counts before the field is
        /// left; text without leading digits, such as "OFF (s)", reads 0.
        /// </summary>
        public int Value
        {
            get
            {
                string s = Text.Trim();
                int n = 0;
                while (n < s.Length && char.IsDigit(s[n]))
                    n++;
                int.TryParse(s.Substring(0, n), out int v);
                return v;
            }
            set
            {
                Text = value == 0 ? "OFF (" + _unit + ")" : value.ToString() + " " + _unit;
            }
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            Value = Value;
        }
    }
}
