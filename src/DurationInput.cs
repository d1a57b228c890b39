using System;
using System.Windows.Forms;

namespace DranoZa
{
    /// <summary>
    /// A time field of the MR120 page.
    /// </summary>
    public class DurationInput : TextBox
    {
        public string unit = "s";
        public int Value { get; set; }
    }
}
