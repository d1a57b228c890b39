/*
 * Renders one variable as a grid row. UpdateVar precomputes the display strings and background
 * colour, and OnPaint draws them. For a dirty programmable or resettable variable, the current
 * value and an arrow are drawn in black, followed by the new value in bold red. An optional
 * default note is drawn at two thirds of the width. Setting EditMode hosts an editor inside the
 * row and resizes it, then restores the single-line height when leaving edit mode.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DranoZa.MultiGrid
{
	public class PlainVar: VarBase
	{
		protected string _value;
		protected string _redValue;
		protected string _note;

		protected EditorGeneric editor;

		public const float VALUE_POS_RATIO = 0.4f;
		public const int STATUS_ICON_X = 24;
		private const int DEFAULT_HEIGHT = 40;

		internal bool drawValue = true;

		public PlainVar(Dt _var) : base(_var)

		{
			AdjustHeight(DEFAULT_HEIGHT);
			this.BackColor = System.Drawing.Color.White;
		}

		public PlainVar(Dt _var, EditorGeneric _editor)
			: this(_var)

		{
			editor = _editor;
		}

		public override bool EditMode
		{
			set
			{
				base.EditMode = value;
				// Resettable variables always use the shared EReset editor in place of the one
				// passed to the constructor.
				EditorGeneric currEditor = (myVar.resettable ? G.iSBusApp.EReset : editor);
				if (value)
				{
					Height = (currEditor.Height > DEFAULT_HEIGHT ? currEditor.Height : DEFAULT_HEIGHT);
					currEditor.DataSource = myVar;
					Controls.Add(currEditor);
					// Large editors and the reset editor go below the 40 px header at full width
					// minus 48, and the row grows by the editor height. Small editors sit in the
					// value column on the header row.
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
					Height = DEFAULT_HEIGHT;
					Controls.Remove(currEditor);
				}
				// Parents are invalidated only when the height really changed, using the
				// lastHeight kept by the base class.
				if (Height != lastHeight)
				{
					lastHeight = Height;
					InvalidateMeAndParents();
				}
			}
		}

		public override void UpdateVar()
		{
			// Cleared first so a note or red value from an earlier update does not survive once
			// the variable is clean or equal to its default.
			_note = null;
			_redValue = null;
			if (myVar.HasInvalidValue())
			{
				this.BackColor = System.Drawing.Color.Coral;
			}
			else
			{
				this.BackColor = System.Drawing.Color.White;
			}

			if (myVar.IsProgrammable || myVar.resettable)
			{
				if (myVar.IsDirty)
				{
					// Example: current "12" and new "15" give black "12 ⇒ " followed by red "15"
					// plus the unit.
					_value = myVar.TextValue + " ⇒ ";
					_redValue = myVar.NewTextValue + " " + myVar.GetUnit();
				}
				else
				{
					_value = myVar.TextValue + " " + myVar.GetUnit();
				}

				if (myVar.IsProgrammable && myVar.DefaultDiffers())
				{
					_note = L10n.L("default") + " " + (myVar.HasDefault ? myVar.DefaultValue : L10n.L(myVar.notSet_string)) + " " + myVar.GetDefaultUnit();
				}
			}
			else
			{
				_value = myVar.TextValue + " " + myVar.GetUnit();
			}

			Invalidate();

		}

		protected override void OnPaint(PaintEventArgs e)
		{

			DrawBasics(e.Graphics);
			base.OnPaint(e);
			// The default note is hidden while editing, because the editor occupies the row.
			if (_note != null && !fl_edit)
			{
				e.Graphics.DrawString(_note, G.italicFont, Brushes.DarkSlateGray, 10 + (int)(Width / 1.5), 10);
			}
			e.Graphics.FillRectangle(Brushes.LightGray, 0, this.Height - 1, this.Width, 1);
			if (fl_edit && !myVar.resettable)
			{
				// In edit mode, only the editor's range text is drawn below the header, not the
				// value.
				if (!string.IsNullOrEmpty(editor.strRange))
				{
					e.Graphics.DrawString(editor.strRange, G.smallFont, Brushes.Black, 20, 40);
				}
			}
			else if (drawValue)
			{
				int x = 10 + (int)(Width * VALUE_POS_RATIO);
				if (myVar.IsSet)
				{
					e.Graphics.DrawString(_value, G.normalFont, Brushes.Black, x, 10);
					// The black part is measured so the red new value starts exactly where it
					// ends.
					SizeF _size = e.Graphics.MeasureString(_value, G.normalFont);
					if (_redValue != null)
					{
						e.Graphics.DrawString(_redValue, G.boldFont, new SolidBrush(Color.Red), x + _size.Width, 10);
					}

				}
				else
				{
					e.Graphics.DrawString("< " + L10n.L(myVar.notSet_string) + " >", G.italicFont, G.BrushItemNotSet, x, 10);
				}
			}
			DrawPrgState(e.Graphics);
		}
	}
}
