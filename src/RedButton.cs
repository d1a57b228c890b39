/*
 * A button whose colours follow its enabled state: red when enabled, gray when disabled, with
 * white text in both cases.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DranoZa
{
    public class RedButton : Button
    {
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // The colours set here replace any designer values once the control is created.
            SuspendLayout();
            BackColor = Color.Red;
            ForeColor = Color.White;
            UseVisualStyleBackColor = false;
            FixBColor();

            ResumeLayout(false);
        }

        void FixBColor()
        {
            BackColor = Enabled ? Color.Red : Color.Gray;
        }

        protected override void OnEnabledChanged(System.EventArgs e)
        {
            base.OnEnabledChanged(e);
            // Keeps the colour in step with every later Enabled change.
            FixBColor(); ;
        }
    }
}
