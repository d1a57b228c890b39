/*
 * Edits an ordered list of button assignments stored in MachineValue as three bytes per slot:
 * index, address, then a byte with the priority in its low three bits and the thermo flag in bit
 * 7. UpdateVar rebuilds the available list (gSource) from fixed entries plus the indexes reported
 * by each working node, then rebuilds the assigned list (gAssigned) from the stored slots. The
 * arrow buttons move rows between the two grids and reorder or reprioritise assigned rows. BApply
 * packs gAssigned back into NewMachineValue and marks the variable pending when it differs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace DranoZa.MultiGrid
{
	[DesignerGenerated()]
	public partial class VentButtons : VarBase
	{
		/// <summary>
		/// Priorities range from 0 to 7, the values the three-bit mask in UpdateVar can hold.
		/// </summary>
		private const int MIN_PRIO = 0;
		private const int MAX_PRIO = 7;
		private int nr_buttons;
		private void UpdateCountAssigned()
		{
			var mx = ((DtVentButtons)this.myVar).MaxButtons;
			// Example: three rows with MaxButtons 8 give "assigned buttons (3/8)"; with MaxButtons
			// 0 no count is shown.
			this.lCButtons.Text = L10n.L("assigned buttons") + (mx > 0 ? " (" + nr_buttons + "/" + mx + ")" : "");
		}

		protected override void Relocalize()
		{
			this.lAButtons.Text = L10n.L("available buttons");
			this.UpdateCountAssigned();
			this.ToolTip1.SetToolTip(this.rbThermo, L10n.L("thermostat"));
		}

		public VentButtons(Dt _var) : base(_var)
		{
			this.BackColor = Color.White;

			// This call is required by the designer.
			InitializeComponent();

			// Add any initialization after the InitializeComponent() call.
			bApply.Visible = this.fl_edit;
			Height = this.Panel1.Height + 35;
		}
		public override bool EditMode
		{
			set
			{
				base.EditMode = value;
				Panel1.Enabled = value;
				bApply.Visible = value;
			}
		}

		public override bool Selected
		{
			get
			{
				return base.Selected;
			}
			set
			{
				base.Selected = value;
				this.BackColor = value ? G.ColorItemSelected : G.ColorItemNormal;
			}
		}

		/// <summary>
		/// Returns the available row with this address and index. If none exists, it adds one with
		/// those values, so a stored assignment still gets a matching source row.
		/// </summary>
		private VB FindSource(byte addr, byte index)
		{
			foreach (VB vb in this.gSource.Rows)
			{
				if (vb.bAddr == addr && vb.bIndex == index)
				{
					return vb;
				}
			}
			VB vb2 = new VB(index, addr, 0);
			this.gSource.Add(vb2, 0);
			return vb2;
		}

		public override void UpdateVar()
		{
			this.gSource.Clear();
			this.gAssigned.Clear();
			// The byte.MaxValue index entry is offered only when CanWildcards is set: once with
			// address 0, and once per node with that node's address.
			if (((DtVentButtons)this.myVar).CanWildcards)
			{
				this.gSource.Add(new VB(byte.MaxValue, 0, 0), 0);
			}
			this.gSource.Add(new VB(1, 0, 0), 0);
			this.gSource.Add(new VB(2, 0, 0), 0);
			foreach (TProduct tprod in G.iSbusBasic.working_nodes.Values)
			{
				var res = ((P_4_base)tprod).GetVentIndexes();
				if (res != null)
				{
					// Nodes reporting an empty index list are skipped entirely, including their
					// byte.MaxValue entry.
					if (res.Length == 0) continue;

					if (((DtVentButtons)this.myVar).CanWildcards)
					{
						this.gSource.Add(new VB(byte.MaxValue, tprod.address, 0), 0);
					}
					foreach (var vi in res)
					{
						this.gSource.Add(new VB(vi, tprod.address, 0), 0);
					}
				}
			}
			// A zero index ends the stored list, so slots after the first empty one are ignored.
			for (uint slot = 0U; slot < ((DtVentButtons)this.myVar).MaxButtons; slot += 1U)
			{
				byte index = this.myVar.MachineValue[(int)slot * 3];
				if (index == 0)
				{
					break;
				}
				byte addr = this.myVar.MachineValue[(int)slot * 3 + 1];
				// Example: a third byte of 0x83 gives priority 3 with thermo on.
				byte prio = (byte)(this.myVar.MachineValue[(int)slot * 3 + 2] & 7);
				var row = new VB(this.FindSource(addr, index), (int)prio)
				{
					bThermo = ((this.myVar.MachineValue[(int)slot * 3 + 2] & 128) > 0),
					flShowPrio = true
				};
				this.gAssigned.Add(row, 0);
			}
			this.nr_buttons = this.gAssigned.Count;
			this.UpdateCountAssigned();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			this.Panel1.Top = 35;
			this.Panel1.Left = 35;
			this.DrawBasics(e.Graphics);
			base.OnPaint(e);
			e.Graphics.FillRectangle(Brushes.LightGray, 0, this.Height - 1, this.Width, 1);
			this.DrawDefaultDiffers(e.Graphics, this.myVar);
			this.DrawPrgState(e.Graphics);
		}

		private void BApply_Click(object sender, EventArgs e)
		{
			// Sized for MaxButtons slots; unused slots stay zero, which UpdateVar reads as the end
			// of the list.
			byte[] newv = new byte[((DtVentButtons)this.myVar).MaxButtons * 3];
			int slot = 0;
			foreach (VB vb in this.gAssigned.Rows)
			{
				newv[slot * 3] = vb.bIndex;
				newv[slot * 3 + 1] = vb.bAddr;
				newv[slot * 3 + 2] = (byte)(vb.bPrio | (vb.bThermo ? 128 : 0));
				slot++;
			}
			((DtBA)myVar).NewMachineValue = newv;
			// Marked pending only when the new bytes differ from the current value; otherwise the
			// state goes back to idle.
			myVar.prgstate = (myVar.IsDirty ? ProductIO.PRGSTATE.PENDING : ProductIO.PRGSTATE.IDLE);
			myVar.RaiseUserChanged();
		}

		private void GroupSelect_Load(object sender, EventArgs e)
		{
			EditMode = false;
			this.gSource.defaultSort = Grid.SortMethod.NONE;
			this.gAssigned.defaultSort = Grid.SortMethod.NONE;
		}


		private void BRight_Click(object sender, EventArgs e)
		{
			if (this.gSource.SelectedRow == null) return;
			if (this.gAssigned.Count >= ((DtVentButtons)this.myVar).MaxButtons)
			{
				return;
			}
			VB vb = (VB)this.gSource.SelectedRow;
			// FlOverline marks a source row as already assigned, which stops the same button being
			// added twice.
			if (vb.FlOverline) return;
			vb.FlOverline = true;
			int prio = 0;
			// A new row gets the last row's priority plus one, capped at MAX_PRIO; the first row
			// gets 0.
			if (this.gAssigned.Count > 0)
			{
				prio = ((VB)this.gAssigned.Rows[this.gAssigned.Count - 1]).bPrio;
				if (prio < MAX_PRIO) prio++;
			}
			var vb2 = new VB(vb, prio);
			this.gAssigned.Add(vb2, 0);
			this.gAssigned.MakeRowVisible(vb2);
			this.nr_buttons = this.gAssigned.Count;
			this.UpdateCountAssigned();
		}

		private void BLeft_Click(object sender, EventArgs e)
		{
			if (this.gAssigned.SelectedRow == null) return;
			VB vb = (VB)this.gAssigned.SelectedRow;
			// Clears the mark on the source row, when there is one, so the button can be assigned
			// again.
			if (vb.origin != null) vb.origin.FlOverline = false;
			vb.Remove();
			nr_buttons = gAssigned.Count;
			this.UpdateCountAssigned();
		}

		private void BUp_Click(object sender, EventArgs e)
		{
			if (this.gAssigned.SelectedRow == null) return;
			VB vb = (VB)this.gAssigned.SelectedRow;
			VB vb2 = (VB)((vb.Index > 0) ? vb.Sibling(vb.Index - 1) : null);

			// At the top, or below a row of lower priority, the row keeps its place and its
			// priority drops by one, down to MIN_PRIO. Otherwise it swaps upward. Example:
			// priorities 0 and 2 make the second row 1; equal priorities swap.
			if (vb.Index == 0 || ( vb2 != null && vb2.bPrio < vb.bPrio ))
			{
				if (vb.bPrio > MIN_PRIO)
				{
					vb.bPrio--;
					vb.Invalidate();
				}
				return;
			}
			if (vb2 != null) vb.SwapWith(vb2);
			this.gAssigned.MakeRowVisible(vb);
		}

		private void BDown_Click(object sender, EventArgs e)
		{
			if (this.gAssigned.SelectedRow == null) return;
			VB vb = (VB)this.gAssigned.SelectedRow;
			VB vb2 = (VB)((vb.Index < this.gAssigned.Count - 1) ? vb.Sibling(vb.Index + 1) : null);

			// Mirror of the up case: at the bottom, or above a row of higher priority, the
			// priority rises, up to MAX_PRIO; otherwise the rows swap.
			if (vb.Index >= this.gAssigned.Count - 1 || (vb2 != null && vb2.bPrio > vb.bPrio))
			{
				if (vb.bPrio < MAX_PRIO)
				{
					vb.bPrio++;
					vb.Invalidate();
				}
				return;
			}
			if (vb2 != null) vb.SwapWith(vb2);
			this.gAssigned.MakeRowVisible(vb);
		}

		private void RbThermo_Click(object sender, EventArgs e)
		{
			if (this.gAssigned.SelectedRow == null) return;
			((VB)this.gAssigned.SelectedRow).ToggleThermo();
		}

		private void OnSourceSelectionChanged(bool flImperative)
		{
			// Only one grid keeps a selection, so the arrow buttons always act on the grid the
			// user touched last.
			if (this.gSource.SelectedRow != null)
			{
				this.gAssigned.SelectedRow = null;
			}
		}

		private void OnDestSelectionChanged(bool flImperative)
		{
			if (this.gAssigned.SelectedRow != null)
			{
				this.gSource.SelectedRow = null;
			}
		}

	}
}
