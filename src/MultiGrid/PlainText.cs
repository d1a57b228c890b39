using System.Drawing;
using System.Windows.Forms;
using MessageBox = System.Windows.Forms.MessageBox;

namespace DranoZa.MultiGrid
{
    //
    //    is used to display a text single line, with an optional note
    //    shown on its right side.
    //    Job: - display prefaced text
    //
    public class PlainText : DranoZa.MultiGrid.Grid
    {
        protected string _text;
        protected string _note = "";
        
        public PlainText(string text)
        {
            Height = 40;
            _text = text;
            BackColor = Color.White;
        }

        /// <summary>
        /// Set the text this object is showing
        /// by redrawing the item after text change.
        /// </summary>
        internal string MyText
        {
            get { return (_text); }
            set { _text = value; this.Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            System.Drawing.SolidBrush aBrush = new System.Drawing.SolidBrush(this.BackColor);
            // The fill stops one pixel short of the bottom so the separator line drawn last keeps
            // its own row of pixels.
            e.Graphics.FillRectangle(Selected ? G.BrushItemSelected : aBrush, 0, 0, this.Width, this.Height-1);

            e.Graphics.DrawString(_text, G.normalFont, Brushes.Black, 10, 10);

            // _note starts empty and only a null note is skipped. The note starts at x = 10 +
            // Width / 1.5, so a 300 pixel wide row puts it at x = 210.
            if (_note != null) {
                e.Graphics.DrawString(_note, G.italicFont, Selected ? new SolidBrush(SystemColors.HighlightText) : Brushes.DarkSlateGray,
                                      (float)(10 + (this.Width / 1.5)), 10);
            }
            // Draw line at the bottom of the item
            e.Graphics.FillRectangle(Brushes.LightGray, 0 , this.Height-1, this.Width, 1);
        }
    }
}
