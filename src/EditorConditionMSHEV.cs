/*
 * Edits a condition expression as free text in one text box, with buttons that insert NOT, AND, OR
 * and brackets at the caret, and two combo boxes that build a "prefix:flag" term. Setting
 * DataSource stores the variable, rebuilds the prefix list from the scanned bus nodes and loads
 * the current text. Choosing a prefix fills the flag list from a dictionary on the dtCondMSHEV
 * object, and choosing a flag inserts the term and resets both lists. The apply button writes the
 * text back as the new value and raises the user-changed notification.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DranoZa
{
	public partial class EditorConditionMSHEV : EditorGeneric
	{

		/// <summary>
		/// Set when a variable is loaded so that the next Paint moves focus into the text box. It
		/// is cleared after one use, so later repaints leave focus alone.
		/// </summary>
		private bool flForceFocus;
		private void FixFocus(object sender, EventArgs args)
		{
			if (flForceFocus)
			{
				flForceFocus = false;
				cb_input.Focus();
			}
		}

		private void KbHandler(object s, KeyEventArgs k)
		{
			if (k.KeyCode == Keys.Return)
			{
				BApply_Click(null, null);
			}
		}

		protected override void Relocalize()
		{
			ToolTip1.SetToolTip(bNot, "NOT");
			ToolTip1.SetToolTip(bAnd, "AND");
			ToolTip1.SetToolTip(bOr, "OR");
			bRestoreDefault.Text = L10n.L("set default");
		}

		internal override bool LargeControl => true;

		internal override Dt DataSource
		{
			set
			{
				// The value is stored before the null check, so a null value leaves the editor
				// with no variable and disabled.
				current_var = value;
				InitCBs();
				if (value is null)
				{
					cb_input.Text = "";
					cb_input.Enabled = false;
					this.Enabled = false;
					return;
				}
				this.Enabled = true;
				cb_input.Enabled = true;

				flForceFocus = true;

				cb_input.Text = value.TextValue;
				// The whole loaded text is selected, so typing replaces it.
				cb_input.Select(0, cb_input.Text.Length);
				BringToTop();
			}
		}

		private void BApply_Click(object sender, EventArgs e)
		{
			current_var.NewTextValue = cb_input.Text;
			current_var.RaiseUserChanged();
			InitCBs();
		}

		private void BSetDefault_Click(object sender, EventArgs e)
		{
			cb_input.Text = current_var.DefaultValue;
		}

		/// <summary>
		/// Inserts at the caret, not at the end, and then moves the caret past the insert. Example:
		/// "A B" with the caret at 3 and the token "OR" gives "A B OR ", with the caret at 7.
		/// </summary>
		private void AppendText(string t)
		{
			string padded = " " + t + " ";

			var caret = cb_input.SelectionStart;
			cb_input.Text = cb_input.Text.Insert(caret, padded);
			cb_input.SelectionStart = caret + padded.Length;
			cb_input.Select();
		}

		private void BKeyboard_Click(object sender, EventArgs e)
		{
			AppendText(((Button)sender).Text);
		}

		private void BKeyboard_Click_not(object sender, EventArgs e)
		{
			AppendText("NOT(");
		}

		private void Cb_input_TextChanged(object sender, EventArgs e)
		{
			current_var.NewTextValue = cb_input.Text;
			cb_input.Text = current_var.NewTextValue;
		}

		private void CbFlags_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			// A term is inserted only when both boxes have text. InitCBs then empties and disables
			// the flag list, so the next term needs a fresh prefix choice.
			if (!(cbPrefix.Text.Equals("") | cbFlags.Text.Equals("")))
			{
				AppendText(cbPrefix.Text + ":" + cbFlags.Text);
				InitCBs();
			}
		}

		private void AddFlags(Dictionary<uint, string> d)
		{
			cbFlags.Items.Clear();
			foreach (var k in d.Keys)
				cbFlags.Items.Add(d[k]);
		}

		/// <summary>
		/// Holds each listed module's Minor byte in the same order as the prefix entries that
		/// follow the three fixed ones, so prefix index n maps to entry n - 3.
		/// </summary>
		private readonly List<byte> minorLookup = new List<byte>();

		private void CbPrefix_SelectedIndexChanged(object sender, EventArgs e)
		{
			dtCondMSHEV dt = (dtCondMSHEV)current_var;

			switch (cbPrefix.SelectedIndex)
			{
				case 0:
					AddFlags(dt.flags_generic);
					break;
				case 1:
					AddFlags(dt.flags_si);
					break;
				case 2:
					AddFlags(dt.flags_mr);
					break;
				default:
					// Example: selecting index 4 reads entry 1, the second listed module. Past the
					// end of the list, the flags are cleared.
					int i = cbPrefix.SelectedIndex - 3;
					if (i < minorLookup.Count)
					{
						switch (minorLookup[i])
						{
							case productIDs.SHORTIRTO:
								AddFlags(dt.flags_si);
								break;
							case productIDs.MRANGE:
								AddFlags(dt.flags_mr);
								break;
							case productIDs.MOTOR_I:
								AddFlags(dt.flags_mi);
								break;
							default:
								cbFlags.Items.Clear();
								break;
						}
					}
					else
					{
						cbFlags.Items.Clear();
					}
					break;
			}
			cbFlags.Enabled = true;
		}

		private void InitCBs()
		{
			minorLookup.Clear();
			cbPrefix.Items.Clear();
			cbPrefix.Items.Add("*");
			cbPrefix.Items.Add("SI*");
			cbPrefix.Items.Add("MR*");
			cbFlags.Items.Clear();

			cbFlags.Enabled = false;
			// Lists only scanned addresses that are also present in working_nodes, in scan order.
			foreach (byte adr in G.iSbusBasic.scan_addresses)
			{
				if (G.iSbusBasic.working_nodes.ContainsKey(adr))
				{
					var P = (P_4_base)G.iSbusBasic.working_nodes[adr];
					minorLookup.Add((byte)P.Minor);
					cbPrefix.Items.Add(P.ModuleName());
				}
			}

		}

		private void BRestoreDefault_Click(object sender, EventArgs e)
		{
			// Without a default this does nothing. Otherwise it loads the default and puts the
			// caret at the end.
			if (current_var.HasDefault)
			{
				cb_input.Text = current_var.DefaultValue;
				cb_input.SelectionStart = cb_input.Text.Length;
				cb_input.Select();
			}
		}

		public EditorConditionMSHEV() : base()
		{
			this.Paint += new PaintEventHandler(FixFocus);
			InitializeComponent();
		}
	}
}
