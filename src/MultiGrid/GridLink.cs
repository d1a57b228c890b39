/*
 * Shows a clickable row for a document variable: the document name drawn red and underlined,
 * followed by whether it is a local file or an internet link. UpdateVar composes a value text and
 * a default note, and for numbers with a default it tints the background when the value differs.
 * OnPaint uses that BackColor unless the row is selected. Clicking casts the variable to DtDoc and
 * runs it, and the cursor becomes a hand while over the row.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DranoZa.MultiGrid
{
    /**
     * Link visble in tree
     */
    public class GridLink : VarBase
    {
        protected string _value;
        protected string _note;

        public GridLink(Dt _var) : base(_var)
        {
            this.Height = 40;
            this.BackColor = Color.White;
        }

        public override void UpdateVar()
        {
            _note = "";
            if (myVar.IsProgrammable)
            {
                // A pending edit shows as old → new, e.g. "5 → 7" followed by the unit when the
                // variable is dirty.
                _value = myVar.TextValue + (myVar.IsDirty ? " → " + myVar.NewTextValue : "") + " " + myVar.GetUnit();
                DtNumber num = myVar as DtNumber;
                if (num != null && num.HasDefault)
                {
                    _note = L10n.L("default") + " " + myVar.DefaultValue + " " + myVar.GetUnit();
                    // Light blue marks a current text that differs from the default and white one
                    // that matches; the comparison is on strings.
                    BackColor = myVar.TextValue.Equals(myVar.DefaultValue) ? Color.White : Color.LightBlue;
                }

            }
            else
            {
                _value = myVar.TextValue + " " + myVar.GetUnit();
            }

            this.Invalidate();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            Cursor = Cursors.Hand;
        }
        
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            Cursor = Cursors.Default;
        }

        protected override void OnClick(EventArgs e)
        {
            // Base click handling runs first; the cast that follows requires the variable to be a
            // DtDoc.
            base.OnClick(e);
            ((DtDoc)myVar).Run();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            SolidBrush backGroundBrush = new SolidBrush(this.BackColor);

            // Height - 1 leaves the bottom pixel for the light-gray separator drawn last.
            e.Graphics.FillRectangle(Selected ? SystemBrushes.MenuHighlight : backGroundBrush, 0, 0, this.Width, this.Height - 1);

            var dtdoc = (DtDoc)myVar;
            // download link is red underscored
            e.Graphics.DrawString(dtdoc.docName, G.underlineFont, Selected ? new SolidBrush(SystemColors.HighlightText) : Brushes.Red, 10, 10);
            // The measured name width places the type suffix right after the name on the same
            // line.
            SizeF textSize = e.Graphics.MeasureString(dtdoc.docName, G.underlineFont);
            // type is local / internet between ()
            e.Graphics.DrawString(" (" + (dtdoc.fl_local? L10n.L("local file") : L10n.L("internet link")) + ")", G.normalFont, Selected ? new SolidBrush(SystemColors.HighlightText) : Brushes.Black, 10 + textSize.Width, 10);

            e.Graphics.FillRectangle(Brushes.LightGray, 0, this.Height - 1, this.Width, 1);
        }
    }
}
