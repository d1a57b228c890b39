/*
 * Edits one scalar value through an editable combo box that is filled with the variable's
 * suggestions, with a numeric keypad for DtNumber values that are not DtList. Loading a variable
 * builds a range/default text and decides whether the default button shows and what it says.
 * Applying writes the text as the new value and shows back what the variable kept. It then sets
 * prgstate to PENDING when the variable is dirty and to IDLE otherwise, raises the user-changed
 * notification and refreshes the button.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace DranoZa
{
	public partial class EditorScalar : EditorGeneric
	{

		private bool flForceFocus;

		protected override void Relocalize()
		{
			bSetDefault.Text = L10n.L("set default");
			ToolTip1.SetToolTip(bKeyboard, L10n.L("show the virtual keyboard"));
			ToolTip1.SetToolTip(bSetDefault, L10n.L("use the standard/previous value"));
			ToolTip1.SetToolTip(bApply, L10n.L("apply the new value"));
		}

		internal override Dt DataSource
		{
			set
			{
				base.DataSource = value;
				if (value is null)
				{
					cb_input.Text = "";
					this.Enabled = false;
					return;
				}
				this.Enabled = true;
				flForceFocus = true;

				cb_input.Items.Clear();
				value.SetupEditSuggestions(cb_input);
				if (cb_input.Items.Count <= 0)
				{
					// Without suggestions, the box switches to Simple style, so no drop-down list
					// opens.
					cb_input.DropDownStyle = ComboBoxStyle.Simple;
				}

				bool flNumPad = false;
				// Ends up as the Range and default lines joined by CRLF. It stays empty when
				// neither applies or the value is not a DtNumber.
				strRange = "";
				if (value is DtNumber)
				{
					if (!(value is DtList))
					{
						flNumPad = true;
					}
					var numvar = (DtNumber)value;
					var rl = new System.Collections.Generic.List<string>();
					if (numvar.has_minmax)
					{
						rl.Add(L10n.L("Range") + "  " + numvar.RangeToString());
					}
					if (numvar.HasDefault)
					{
						rl.Add(L10n.L("default") + " " + numvar.DefaultValue + " " + numvar.GetUnit());
					}
					if (rl.Count > 0)
					{
						strRange = String.Join("\r\n", rl.ToArray());
					}
					else
					{
						strRange = "";
					}

				}

				UpdateSetDefault(value);

				bKeyboard.Visible = flNumPad;
				BringToTop();
			}
		}


		/// <summary>
		/// Example: a clean variable holding "5" with default "10" shows "set default". A dirty
		/// variable whose pending value differs from the stored one shows "restore". Every other
		/// case hides the button.
		/// </summary>
		private void UpdateSetDefault(Dt @var)
		{
			if (@var.HasDefault)
			{
				// if not dirty, check if text is same as file default
				if (!@var.IsDirty && (@var.TextValue != @var.DefaultValue))
				{
					bSetDefault.Text = L10n.L("set default");
					bSetDefault.Visible = true;
				}
				// if dirty, check if text is same as file default
				else if (@var.IsDirty && (@var.TextValue != @var.NewTextValue))
				{
					bSetDefault.Text = L10n.L("restore");
					bSetDefault.Visible = true;
				}
				else
				{
					bSetDefault.Visible = false;
				}
			}
			else
			{
				bSetDefault.Visible = false;
			}
		}

		private void BApply_Click(object sender, EventArgs args)
		{
			current_var.NewTextValue = cb_input.Text;
			cb_input.Text = current_var.NewTextValue;
			current_var.prgstate = current_var.IsDirty ? ProductIO.PRGSTATE.PENDING : ProductIO.PRGSTATE.IDLE;
			current_var.RaiseUserChanged();
			UpdateSetDefault(current_var);
		}

		private void BSetDefault_Click(object sender, EventArgs e)
		{
			// Uses the same test as the "restore" label: it puts back the stored value, and
			// otherwise falls back to the default.
			if (current_var.IsDirty && (current_var.TextValue != current_var.NewTextValue))
			{
				cb_input.Text = current_var.TextValue;
			}
			else
			{
				cb_input.Text = current_var.DefaultValue;
			}
		}

		private void BKeyboard_Click(object sender, EventArgs e)
		{
			var numpad = new NumPad();
			numpad.ShowDialog();
			if (numpad.DialogResult == DialogResult.OK)
			{
				cb_input.Text = numpad.NewText;
			}
		}

		private void FixFocus(object sender, PaintEventArgs pargs)
		{
			if (flForceFocus)
			{
				flForceFocus = false;
				cb_input.Focus();
				// Places the caret at the end without selecting any text. DropDownList style is
				// skipped.
				if (cb_input.DropDownStyle != ComboBoxStyle.DropDownList)
				{
					cb_input.Select(cb_input.Text.Length, 0);
				}
			}
		}

		private void KbHandler(object s, KeyEventArgs k)
		{
			if (k.KeyCode == Keys.Return)
			{
				BApply_Click(null, null);
			}
		}


		public EditorScalar() : base()
		{
			this.Paint += new PaintEventHandler(FixFocus);
			InitializeComponent();
		}
	}
}
