/*
 * Draws a variable's text value one row per newline-separated part, to the right of the name
 * column. The control grows to fit the number of rows on each paint, and shows a grey "not set"
 * placeholder when the value is unset.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DranoZa.MultiGrid
{
	public class PlainMultiline: VarBase
	{

		public const double VALUE_POS_RATIO = 0.4;
		public const uint STATUS_ICON_X = 24;
		private const int DEFAULT_HEIGHT = 40;
		private const int LINE_HEIGHT = 40;
		internal bool drawValue = true;

		public PlainMultiline(Dt _var)
			: base(_var)

		{
			this.AdjustHeight(DEFAULT_HEIGHT);
			this.BackColor = System.Drawing.Color.White;
		}

		public override void UpdateVar()
		{
			Invalidate();
		}

		private void SetLines(int nr)
		{
			// The first row fits in DEFAULT_HEIGHT, so only extra rows add LINE_HEIGHT. One row
			// gives 40 and three rows give 40 + 2 × 40 = 120; zero rows also gives 40.
			if (nr > 0) nr--;
			AdjustHeight(DEFAULT_HEIGHT + nr * LINE_HEIGHT);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			this.DrawBasics(e.Graphics);
			base.OnPaint(e);
			e.Graphics.FillRectangle(Brushes.LightGray, 0, this.Height - 1, this.Width, 1);
			// When the name is drawn, values start 10 px past 40% of the width (width 500 gives x
			// = 210); otherwise they start at 10.
			int x = (drawName ? 10 + (int)(this.Width * VALUE_POS_RATIO) : 10);
			if (myVar.IsSet)
			{
				string[] lines = myVar.TextValue.Split('\n');
				SetLines(lines.Length);
				for (int i = 0; i <= lines.Length - 1; i++)
				{
					e.Graphics.DrawString(lines[i], G.normalFont, Brushes.Black, x, 10 + LINE_HEIGHT * i);
				}
			}
			else
			{
				e.Graphics.DrawString("< " + L10n.L(myVar.notSet_string) + " >", G.italicFont, Brushes.LightGray, x, 10);
			}
		}
	}
}
