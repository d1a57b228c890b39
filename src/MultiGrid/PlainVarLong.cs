/*
 * Like the single-line variable row, but the value, the pending red value and the default note are
 * word-wrapped over as many lines as needed. OnPaint rebuilds the strings on every paint and draws
 * them through TryDrawString. TryDrawString advances a shared cursor (last_x and last_line) so
 * each piece continues where the previous one stopped. After painting outside edit mode, the line
 * count is stored in ExtraLines, which resizes the row and asks the parent grid to rerender.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DranoZa.MultiGrid
{
	public class PlainVarLong: VarBase
	{

		protected EditorGeneric editor;
		public const double VALUE_POS_RATIO = 0.4;
		public const uint STATUS_ICON_X = 24;
		private const int DEFAULT_HEIGHT = 40;
		private const int LINE_HEIGHT = 30;
		private int _extra_lines;
		private int last_line;
		private int last_x;

		/// <summary>
		/// Example: two extra lines give 40 + 30 × 2 = 100 px.
		/// </summary>
		private int ComputeHeight()
		{
			return DEFAULT_HEIGHT + LINE_HEIGHT * this.ExtraLines;
		}

		private int ExtraLines
		{
			get
			{
				return _extra_lines;
			}
			set
			{
				// Returning on an unchanged value matters because OnPaint sets this on every
				// paint; otherwise each paint would resize and rerender the parent again.
				if (this._extra_lines == value) return;
				this._extra_lines = value;
				this.Height = this.ComputeHeight();
				this.ParentGrid.Rerender();
			}
		}

		internal bool drawValue = true;

		public PlainVarLong(Dt _var) : base(_var)

		{
			AdjustHeight(DEFAULT_HEIGHT);
			this.BackColor = System.Drawing.Color.White;
		}

		public PlainVarLong(Dt _var, EditorGeneric _editor)
			: this(_var)

		{
			editor = _editor;
		}

		public override bool EditMode
		{
			set
			{
				base.EditMode = value;
				EditorGeneric currEditor = (myVar.resettable ? G.iSBusApp.EReset : editor);
				if (value)
				{
					Height = (currEditor.Height > DEFAULT_HEIGHT ? currEditor.Height : DEFAULT_HEIGHT);
					currEditor.DataSource = myVar;
					Controls.Add(currEditor);
					if (currEditor.LargeControl || myVar.resettable)
					{
						currEditor.Top = DEFAULT_HEIGHT;
						currEditor.Left = 0;
						currEditor.Width = Width - 48;
						Height = DEFAULT_HEIGHT + currEditor.Height;
					}
					else
					{
						currEditor.Top = 0;
						currEditor.Left = (int)(Width * VALUE_POS_RATIO);
					}
				}
				else
				{
					Controls.Remove(currEditor);
					// Leaving edit mode restores the wrapped height counted during the last
					// non-edit paint, not the bare default height.
					Height = ComputeHeight();
				}
				if (Height != lastHeight)
				{
					lastHeight = Height;
					InvalidateMeAndParents();
				}
			}
		}

		public override void UpdateVar()
		{
			Invalidate();
		}

		private int LastY
		{
			get
			{
				return 10 + last_line * LINE_HEIGHT;
			}
		}

		/// <summary>
		/// Draws str starting at the cursor, treating '\n' as a forced break, and leaves the cursor
		/// just after the last drawn text. Wrapped lines restart at DEFAULT_X_INDENT. A part that
		/// fits on the current line is drawn whole; otherwise it is split at spaces into the
		/// longest runs that still fit.
		/// </summary>
		private void TryDrawString(Graphics gr, string str, Font fnt, Brush br, int DEFAULT_X_INDENT)
		{
			string[] d_lines = str.Split('\n');
			for (int k = 0; k < d_lines.Length; k++)
			{
				var _size = gr.MeasureString(d_lines[k], fnt);
				if (_size.Width + last_x < this.Width)
				{
					gr.DrawString(d_lines[k], fnt, br, last_x, LastY);
					// After a forced break the next part starts on a new line; the last part
					// leaves x after its own width, so a following call continues on the same
					// line.
					if (k + 1 < d_lines.Length)
					{
						last_x = DEFAULT_X_INDENT;
						last_line++;
					}
					else
					{
						last_x += (int)(_size.Width);
					}
				}
				else
				{
					var d_words = d_lines[k].Split(' ');
					int start = 0;
					while (start < d_words.Length)
					{
						int end = start;
						// Grows the run one word at a time; end stops at the first word that would
						// reach the control width, so words start..end-1 fit.
						for (; end <= d_words.Length - 1; end++)
						{
							_size = gr.MeasureString(string.Join(" ", d_words, start, end - start + 1), fnt);
							if (_size.Width + last_x >= this.Width)
							{
								break;
							}
						}
						int cnt = end - start;
						// A zero count means even the first word overflows on its own. It is drawn
						// anyway, so start always advances and the loop ends.
						if (cnt <= 0)
						{
							Logger.Msg("warning: x overflow", Logger.LogLevel.NOSAVE);
							cnt = 1;
						}
						string s = string.Join(" ", d_words, start, cnt);
						gr.DrawString(s, fnt, br, last_x, LastY);
						_size = gr.MeasureString(s, fnt);

						start += cnt;
						// A new line is started if more words of this part or more '\n' parts
						// remain; otherwise the cursor stays after the chunk.
						if (k + 1 < d_lines.Length || start < d_words.Length)
						{
							last_x = DEFAULT_X_INDENT;
							last_line++;
						}
						else
						{
							last_x += (int)(_size.Width);
						}
					}
				}
			}

		}

		protected override void OnPaint(PaintEventArgs e)
		{

			DrawBasics(e.Graphics);
			base.OnPaint(e);
			// The background colour is chosen during paint here, rather than in UpdateVar.
			if (myVar.HasInvalidValue())
			{
				this.BackColor = System.Drawing.Color.Coral;
			}
			else
			{
				this.BackColor = System.Drawing.Color.White;
			}
			string _redValue = null;
			string text_note = null;
			string _value;
			if (myVar.IsProgrammable || myVar.resettable)
			{
				if (myVar.IsDirty)
				{
					_value = myVar.TextValue + " ⇒ ";
					_redValue = myVar.NewTextValue + " " + myVar.GetUnit();
				}
				else
				{
					_value = myVar.TextValue + " " + myVar.GetUnit();
				}

				if (myVar.IsProgrammable && myVar.DefaultDiffers())
				{
					text_note = L10n.L("default") + " " + (myVar.HasDefault ? myVar.DefaultValue : L10n.L(myVar.notSet_string)) + " " + myVar.GetUnit();
				}
			}
			else
			{
				_value = myVar.TextValue + " " + myVar.GetUnit();
			}

			e.Graphics.FillRectangle(Brushes.LightGray, 0, this.Height - 1, this.Width, 1);
			// The line counter restarts on every paint, so ExtraLines reflects only the current
			// text. The last_x value is reset only where value drawing starts.
			last_line = 0;
			if (fl_edit && !myVar.resettable)
			{
				if (!string.IsNullOrEmpty(editor.strRange))
				{
					e.Graphics.DrawString(editor.strRange, G.smallFont, Brushes.Black, 20, 30);
				}
			}
			else if (drawValue)
			{
				int x = 10 + (int)(Width * VALUE_POS_RATIO);
				last_x = x;
				if (myVar.IsSet)
				{
					// Both value strings share the cursor, so the red new value follows the black
					// text and wraps with it.
					TryDrawString(e.Graphics, _value, G.normalFont, Brushes.Black, 10 + (int)(Width * VALUE_POS_RATIO));
					if (_redValue != null)
					{
						TryDrawString(e.Graphics, _redValue, G.boldFont, new SolidBrush(Color.Red), 10 + (int)(Width * VALUE_POS_RATIO));
					}

				}
				else
				{
					e.Graphics.DrawString("< " + L10n.L(myVar.notSet_string) + " >", G.italicFont, G.BrushItemNotSet, x, 10);
				}
			}
			if (!fl_edit)
			{
				if (text_note != null)
				{
					Logger.Msg("last_x " + last_x + " width " + (10 + Width / 1.5), Logger.LogLevel.NOSAVE);
					// The note is aligned at 10 + two thirds of the width (width 600 gives 410).
					// If the value text already reached that point, the note moves down one line.
					if (last_x >= 10 + Width / 1.5)
					{
						last_line++;
					}
					last_x = 10 + (int)(Width / 1.5);
					TryDrawString(e.Graphics, text_note, G.italicFont, Brushes.DarkSlateGray, 10 + (int)(Width / 1.5));
				}
				// Only updated outside edit mode, where the EditMode setter owns the height.
				ExtraLines = last_line;

			}
			DrawPrgState(e.Graphics);
		}
	}
}
