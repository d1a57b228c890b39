using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace DranoZa.MultiGrid
{
    /// <summary>
    /// Row that sets a current with a slider. The slider moves in steps of the last shown digit
    /// (prec 1 gives 0.1 A) between the value's min and max and is enabled only while the value is
    /// programmable. Releasing it applies the value the way an editor's apply does.
    /// </summary>
    public class Slider : VarBase
    {
        public const float VALUE_POS_RATIO = 0.4f;
        public const float SLIDER_POS_RATIO = 0.6f;
        private const int DEFAULT_HEIGHT = 40;

        internal TrackBar track;
        protected string _value;
        protected string _redValue;

        public Slider(Dt _var) : base(_var)
        {
            AdjustHeight(DEFAULT_HEIGHT);
            this.BackColor = Color.White;
            // The slider is the editor, so the row offers no edit symbol.
            flEditable = false;
            track = new TrackBar();
            track.AutoSize = false;
            track.Height = DEFAULT_HEIGHT - 4;
            track.Top = 2;
            track.TickStyle = TickStyle.None;
            track.MouseUp += (s, e) => Apply();
            track.KeyUp += (s, e) => Apply();
            Controls.Add(track);
        }

        private DtNumber Num
        {
            get { return (DtNumber)myVar; }
        }

        private double Steps
        {
            get { return Math.Pow(10, Num.prec); }
        }

        public override void UpdateVar()
        {
            double v = myVar.IsDirty ? Num.new_current_value : Num.current_value;
            if (Num.has_minmax)
            {
                track.SetRange((int)Math.Round(Num.Min * Steps), (int)Math.Round(Num.Max * Steps));
            }
            track.Value = Math.Min(track.Maximum, Math.Max(track.Minimum, (int)Math.Round(v * Steps)));
            track.Enabled = myVar.IsProgrammable;

            _redValue = null;
            if (myVar.IsDirty)
            {
                _value = myVar.TextValue + " ⇒ ";
                _redValue = myVar.NewTextValue + " " + myVar.GetUnit();
            }
            else
            {
                _value = myVar.TextValue + " " + myVar.GetUnit();
            }
            Invalidate();
        }

        /// <summary>
        /// Sets the slider's value as the new one; the state is set before RaiseUserChanged, as in
        /// EditorScalar, so listeners see the matching state.
        /// </summary>
        private void Apply()
        {
            if (!myVar.IsProgrammable)
            {
                return;
            }
            myVar.NewTextValue = (track.Value / Steps).ToString(CultureInfo.InvariantCulture);
            myVar.prgstate = myVar.IsDirty ? ProductIO.PRGSTATE.PENDING : ProductIO.PRGSTATE.IDLE;
            myVar.RaiseUserChanged();
            UpdateVar();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (track != null)
            {
                // The slider takes the space between 60% of the width and the state icon.
                track.Left = (int)(Width * SLIDER_POS_RATIO);
                track.Width = Math.Max(0, Width - track.Left - 40);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            DrawBasics(e.Graphics);
            base.OnPaint(e);
            e.Graphics.FillRectangle(Brushes.LightGray, 0, this.Height - 1, this.Width, 1);
            int x = 10 + (int)(Width * VALUE_POS_RATIO);
            if (myVar.IsSet)
            {
                e.Graphics.DrawString(_value, G.normalFont, Brushes.Black, x, 10);
                if (_redValue != null)
                {
                    SizeF _size = e.Graphics.MeasureString(_value, G.normalFont);
                    e.Graphics.DrawString(_redValue, G.boldFont, new SolidBrush(Color.Red), x + _size.Width, 10);
                }
            }
            else
            {
                e.Graphics.DrawString("< " + L10n.L(myVar.notSet_string) + " >", G.italicFont, G.BrushItemNotSet, x, 10);
            }
            DrawPrgState(e.Graphics);
        }
    }
}
