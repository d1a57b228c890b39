/*
 * Drives a touch-friendly numeric entry dialog whose display label holds the typed text. Mouse
 * presses on the on-screen keys and the matching keyboard keys both end in ButtonAkt, which on a
 * press flattens the key as visual feedback and edits the text, and on a release restores the
 * key's look. The decimal separator comes from the current culture once Relocalize runs, and the
 * typed length is capped by MAX_LENGTH. Enter parses the text and closes with OK, or with Cancel
 * if it is not a number. Esc closes with Cancel, and callers read the result through NewValue or
 * NewText.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace DranoZa
{
    public partial class NumPad : RelocalizableForm
    {
        /// <summary>
        /// Separator that B_komma enters and that ButtonAkt tests for; it stays "." until
        /// Relocalize replaces it with the culture's separator.
        /// </summary>
        private string dSeparator = ".";

        public NumPad()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Keeps the comma key's label and the separator ButtonAkt inserts identical, so the typed
        /// text uses the separator that the current culture parses in NewValue and in the enter
        /// branch.
        /// </summary>
        protected override void Relocalize()
        {
            dSeparator = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
            B_komma.Text = dSeparator;
        }
        /// <summary>
        /// Cap on the displayed text length, separator included; appends stop once the text has
        /// this many characters, but the NewValue setter and deletion do not check it.
        /// </summary>
        private const int MAX_LENGTH = 6;

        public double NewValue
        {
            // Parses with the current culture; text that does not parse, including an empty label,
            // yields 0.0 because TryParse leaves result at zero on failure.
            get
            {
                double result = 0.0;
                double.TryParse(tb_input.Text, out result);
                return result;
            }
            // Writes the value's current-culture string directly, so a set value can exceed
            // MAX_LENGTH; for example, 1234567.5 gives nine characters.
            set
            {
                tb_input.Text = value.ToString();
            }
        }
        /// <summary>
        /// Raw label text without parsing; it is empty if nothing was typed and no value was set.
        /// </summary>
        public string NewText
        {
            get
            {
                return tb_input.Text;
            }
        }
        /// <summary>
        /// Set by On_KeyDown and On_KeyUp when the key is one the pad handles; On_KeyPress reads it
        /// to mark that key's character event as handled so the character is not passed on.
        /// </summary>
        private bool flKeyHandled;
        /// <summary>
        /// Each MouseDown handler below presses its key through ButtonAkt with that key's token: a
        /// digit, dSeparator, "del" or "enter".
        /// </summary>
        private void B_enter_MouseDown(object sender, MouseEventArgs e)
        {
            ButtonAkt(B_enter, true, "enter");
        }
        private void B_komma_MouseDown(object sender, MouseEventArgs e)
        {
            ButtonAkt(B_komma, true, dSeparator);
        }
        private void B_del_MouseDown(object sender, MouseEventArgs e)
        {
            ButtonAkt(B_del, true, "del");
        }
        private void B0_MouseDown(object sender, MouseEventArgs e)
        {
            ButtonAkt(B0, true, "0");
        }
        private void B1_MouseDown(object sender, MouseEventArgs e)
        {
            ButtonAkt(B1, true, "1");
        }
        private void B2_MouseDown(object sender, MouseEventArgs e)
        {
            ButtonAkt(B2, true, "2");
        }
        private void B3_MouseDown(object sender, MouseEventArgs e)
        {
            ButtonAkt(B3, true, "3");
        }
        private void B4_MouseDown(object sender, MouseEventArgs e)
        {
            ButtonAkt(B4, true, "4");
        }
        private void B5_MouseDown(object sender, MouseEventArgs e)
        {
            ButtonAkt(B5, true, "5");
        }
        private void B6_MouseDown(object sender, MouseEventArgs e)
        {
            ButtonAkt(B6, true, "6");
        }
        private void B7_MouseDown(object sender, MouseEventArgs e)
        {
            ButtonAkt(B7, true, "7");
        }
        private void B8_MouseDown(object sender, MouseEventArgs e)
        {
            ButtonAkt(B8, true, "8");
        }
        private void B9_MouseDown(object sender, MouseEventArgs e)
        {
            ButtonAkt(B9, true, "9");
        }
        /// <summary>
        /// Each MouseUp handler passes false, so ButtonAkt only restores the key's look and ignores
        /// the token.
        /// </summary>
        private void B_enter_MouseUp(object sender, MouseEventArgs e)
        {
            ButtonAkt(B_enter, false, "enter");
        }
        private void B_komma_MouseUp(object sender, MouseEventArgs e)
        {
            ButtonAkt(B_komma, false, dSeparator);
        }
        private void B_del_MouseUp(object sender, MouseEventArgs e)
        {
            ButtonAkt(B_del, false, "del");
        }
        private void B0_MouseUp(object sender, MouseEventArgs e)
        {
            ButtonAkt(B0, false, "0");
        }
        private void B1_MouseUp(object sender, MouseEventArgs e)
        {
            ButtonAkt(B1, false, "1");
        }
        private void B2_MouseUp(object sender, MouseEventArgs e)
        {
            ButtonAkt(B2, false, "2");
        }
        private void B3_MouseUp(object sender, MouseEventArgs e)
        {
            ButtonAkt(B3, false, "3");
        }
        private void B4_MouseUp(object sender, MouseEventArgs e)
        {
            ButtonAkt(B4, false, "4");
        }
        private void B5_MouseUp(object sender, MouseEventArgs e)
        {
            ButtonAkt(B5, false, "5");
        }
        private void B6_MouseUp(object sender, MouseEventArgs e)
        {
            ButtonAkt(B6, false, "6");
        }
        private void B7_MouseUp(object sender, MouseEventArgs e)
        {
            ButtonAkt(B7, false, "7");
        }
        private void B8_MouseUp(object sender, MouseEventArgs e)
        {
            ButtonAkt(B8, false, "8");
        }
        private void B9_MouseUp(object sender, MouseEventArgs e)
        {
            ButtonAkt(B9, false, "9");
        }
        /// <summary>
        /// Top-row digits and numeric-pad digits map to the same button. Period, comma and the
        /// numeric-pad decimal key all enter the culture's separator, so any of them works whatever
        /// separator is in force. Any other key clears flKeyHandled so its character event passes on.
        /// </summary>
        private void On_KeyDown(object sender, KeyEventArgs e)
        {
            // Each KeyDown runs one edit, including the repeats Windows sends while a key is held,
            // so holding a digit keeps appending it until MAX_LENGTH is reached.
            if (e.KeyCode == Keys.NumPad0 | e.KeyCode == Keys.D0)
            {
                flKeyHandled = true;
                ButtonAkt(B0, true, "0");
            }
            else if (e.KeyCode == Keys.NumPad1 | e.KeyCode == Keys.D1)
            {
                flKeyHandled = true;
                ButtonAkt(B1, true, "1");
            }
            else if (e.KeyCode == Keys.NumPad2 | e.KeyCode == Keys.D2)
            {
                flKeyHandled = true;
                ButtonAkt(B2, true, "2");
            }
            else if (e.KeyCode == Keys.NumPad3 | e.KeyCode == Keys.D3)
            {
                flKeyHandled = true;
                ButtonAkt(B3, true, "3");
            }
            else if (e.KeyCode == Keys.NumPad4 | e.KeyCode == Keys.D4)
            {
                flKeyHandled = true;
                ButtonAkt(B4, true, "4");
            }
            else if (e.KeyCode == Keys.NumPad5 | e.KeyCode == Keys.D5)
            {
                flKeyHandled = true;
                ButtonAkt(B5, true, "5");
            }
            else if (e.KeyCode == Keys.NumPad6 | e.KeyCode == Keys.D6)
            {
                flKeyHandled = true;
                ButtonAkt(B6, true, "6");
            }
            else if (e.KeyCode == Keys.NumPad7 | e.KeyCode == Keys.D7)
            {
                flKeyHandled = true;
                ButtonAkt(B7, true, "7");
            }
            else if (e.KeyCode == Keys.NumPad8 | e.KeyCode == Keys.D8)
            {
                flKeyHandled = true;
                ButtonAkt(B8, true, "8");
            }
            else if (e.KeyCode == Keys.NumPad9 | e.KeyCode == Keys.D9)
            {
                flKeyHandled = true;
                ButtonAkt(B9, true, "9");
            }
            else if (e.KeyCode == Keys.OemPeriod | e.KeyCode == Keys.Oemcomma | e.KeyCode == Keys.Decimal)
            {
                flKeyHandled = true;
                ButtonAkt(B_komma, true, dSeparator);
            }
            else if (e.KeyCode == Keys.Return | e.KeyCode == Keys.Return)
            {
                flKeyHandled = true;
                ButtonAkt(B_enter, true, "enter");
            }
            else if (e.KeyCode == Keys.Delete | e.KeyCode == Keys.Back)
            {
                flKeyHandled = true;
                ButtonAkt(B_del, true, "del");
            }
            else
            {
                flKeyHandled = false;
            }
        }
        /// <summary>
        /// Mirrors On_KeyDown with fl_down false, so a released key only regains its standard look
        /// and the text is left unchanged.
        /// </summary>
        private void On_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.NumPad0 | e.KeyCode == Keys.D0)
            {
                flKeyHandled = true;
                ButtonAkt(B0, false, "0");
            }
            else if (e.KeyCode == Keys.NumPad1 | e.KeyCode == Keys.D1)
            {
                flKeyHandled = true;
                ButtonAkt(B1, false, "1");
            }
            else if (e.KeyCode == Keys.NumPad2 | e.KeyCode == Keys.D2)
            {
                flKeyHandled = true;
                ButtonAkt(B2, false, "2");
            }
            else if (e.KeyCode == Keys.NumPad3 | e.KeyCode == Keys.D3)
            {
                flKeyHandled = true;
                ButtonAkt(B3, false, "3");
            }
            else if (e.KeyCode == Keys.NumPad4 | e.KeyCode == Keys.D4)
            {
                flKeyHandled = true;
                ButtonAkt(B4, false, "4");
            }
            else if (e.KeyCode == Keys.NumPad5 | e.KeyCode == Keys.D5)
            {
                flKeyHandled = true;
                ButtonAkt(B5, false, "5");
            }
            else if (e.KeyCode == Keys.NumPad6 | e.KeyCode == Keys.D6)
            {
                flKeyHandled = true;
                ButtonAkt(B6, false, "6");
            }
            else if (e.KeyCode == Keys.NumPad7 | e.KeyCode == Keys.D7)
            {
                flKeyHandled = true;
                ButtonAkt(B7, false, "7");
            }
            else if (e.KeyCode == Keys.NumPad8 | e.KeyCode == Keys.D8)
            {
                flKeyHandled = true;
                ButtonAkt(B8, false, "8");
            }
            else if (e.KeyCode == Keys.NumPad9 | e.KeyCode == Keys.D9)
            {
                flKeyHandled = true;
                ButtonAkt(B9, false, "9");
            }
            else if (e.KeyCode == Keys.OemPeriod | e.KeyCode == Keys.Oemcomma | e.KeyCode == Keys.Decimal)
            {
                flKeyHandled = true;
                ButtonAkt(B_komma, false, dSeparator);
            }
            else if (e.KeyCode == Keys.Return | e.KeyCode == Keys.Return)
            {
                flKeyHandled = true;
                ButtonAkt(B_enter, false, "enter");
            }
            else if (e.KeyCode == Keys.Delete | e.KeyCode == Keys.Back)
            {
                flKeyHandled = true;
                ButtonAkt(B_del, false, "del");
            }
            else
            {
                flKeyHandled = false;
            }
        }

        /// <summary>
        /// b is the key to animate, fl_down tells a press from a release, and w is the token:
        /// "del", "enter", dSeparator or a single digit. Only a press edits the text.
        /// </summary>
        private void ButtonAkt(Button b, bool fl_down, string w)
        {
            if (!fl_down)
            {
                // Release path: restores the raised look set by the press and returns before any
                // editing.
                b.FlatStyle = FlatStyle.Standard;
                return;
            }

            // Flat style shows the key as pressed until the matching release switches it back.
            b.FlatStyle = FlatStyle.Flat;
            switch (w)
            {
                case "del":
                    // Drops the last character, and a text of one character or none becomes "0";
                    // for example, "12" becomes "1" and then "0", so the display never goes blank.
                    if (tb_input.Text.Length > 1) tb_input.Text = tb_input.Text.Substring(0, tb_input.Text.Length - 1); else tb_input.Text = "0";
                    return;
                case "enter":
                    // Überprüfen, ob der Wert eine gültige Zahl ist
                    try
                    {
                        NewValue = Convert.ToDouble(tb_input.Text);
                        DialogResult = DialogResult.OK;
                    }
                    catch (Exception)
                    {
                        DialogResult = DialogResult.Cancel;
                    }
                    break;
                default:
                    // The separator is tested before the digit cases, so it is appended even when
                    // the text is "0", giving "0,". It is refused if the text already has one or
                    // is already full.
                    if (w == dSeparator)
                    {
                        if (tb_input.Text.Contains(dSeparator)) return; // ist bereits ein Komma vorhanden
                        if (!(tb_input.Text.Length < NumPad.MAX_LENGTH)) return; // Maximale Länge
                        tb_input.Text += w;
                    }
                    else if (tb_input.Text == "0") // Stehen noch 0en vorne: überschreiben
                    {
                        // A lone "0" is replaced rather than extended, so "0" followed by "7"
                        // gives "7", not "07".
                        tb_input.Text = w;
                    }
                    else if (tb_input.Text.Length < NumPad.MAX_LENGTH)
                    {
                        // Digits are appended only while the text is shorter than MAX_LENGTH:
                        // "12345" plus "6" gives "123456", and a further digit is ignored.
                        tb_input.Text += w;
                    }
                    break;
            }

        }
        private void On_Load(object sender, EventArgs e)
        {
            // Starts each showing with no key marked as handled, so On_KeyPress lets characters
            // through until a pad key is pressed.
            flKeyHandled = false;
        }

        private void BEsc_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void B_enter_Click(object sender, EventArgs e)
        {
            // Sets OK without parsing the text; the parsing and the Cancel case are in ButtonAkt's
            // enter branch.
            DialogResult = DialogResult.OK;
        }

        private void On_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only characters from keys that On_KeyDown recognized are marked handled; a typed
            // letter clears the flag and its character goes on to normal processing.
            if (flKeyHandled) e.Handled = true;
        }
    }
}
