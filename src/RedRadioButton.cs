/*
 * A radio button styled in red that changes its colours on check and on hover. When checked it
 * shows red text on light gray, and when unchecked it shows white on red. An unchecked button
 * shows a white-background preview while the mouse is over it. Hover changes are skipped for a
 * checked button, so its checked colours stay as they are.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DranoZa
{
    public class RedRadioButton : RadioButton
    {
        protected override void OnCheckedChanged(System.EventArgs eventargs)
        {
            // selected: red fg
            // unselected: red bg

            if (Checked)
            {
                // The colours are set before the base call, so CheckedChanged handlers already see
                // them.
                BackColor = Color.LightGray;
                ForeColor = Color.Red;
            }
            else
            {
                BackColor = Color.Red;
                ForeColor = Color.White;
            }
            base.OnCheckedChanged(eventargs);
        }

        protected override void OnMouseEnter(System.EventArgs eventargs)
        {
            if (Checked == false)
            {
                // Hover preview: red on white, shown only while unchecked.
                BackColor = Color.White;
                ForeColor = Color.Red;
            }
            base.OnMouseEnter(eventargs);
        }

        protected override void OnMouseLeave(System.EventArgs eventargs)
        {
            if (Checked == false)
            {
                // Restores the unchecked red look on leave. A checked button is left untouched.
                BackColor = Color.Red;
                ForeColor = Color.White;
            }
            base.OnMouseLeave(eventargs);
        }
    }
}
