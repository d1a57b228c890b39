using System.Collections.Generic;
using System.Windows.Forms;

namespace DranoZa
{
    /// <summary>
    /// Picks the function of one ZI100 digital input. The codes follow the DIN function list of
    /// P_4_1: 0 is off, 1 to 4 open or close vent groups 1 and 2, and 17 to 21 are signals 1 to 5.
    /// </summary>
    public class ComboPrio : ComboBox
    {
        private static readonly byte[] functions = { 0, 1, 2, 3, 4, 17, 18, 19, 20, 21 };
        private readonly List<byte> codes = new List<byte>();

        public ComboPrio()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (byte f in functions)
            {
                codes.Add(f);
                Items.Add(Din2str(f));
            }
        }

        public static string Din2str(byte din)
        {
            switch (din)
            {
                case 0:
                    return L10n.L("OFF");
                case 1:
                    return L10n.L("VB") + "1 " + L10n.L("open") + " A1";
                case 2:
                    return L10n.L("VB") + "1 " + L10n.L("close") + " Z1";
                case 3:
                    return L10n.L("VB") + "2 " + L10n.L("open") + " A2";
                case 4:
                    return L10n.L("VB") + "2 " + L10n.L("close") + " Z2";
            }
            if (din >= 17 && din <= 21)
                return L10n.L("signal") + " " + (din - 16).ToString();
            return din.ToString() + " (" + L10n.L("unknown") + ")";
        }

        /// <summary>
        /// A code not in the list gets its own entry, so an Apply writes back what was read.
        /// </summary>
        public byte Value
        {
            get { return SelectedIndex < 0 ? (byte)0 : codes[SelectedIndex]; }
            set
            {
                int i = codes.IndexOf(value);
                if (i < 0)
                {
                    codes.Add(value);
                    i = Items.Add(Din2str(value));
                }
                SelectedIndex = i;
            }
        }
    }
}
