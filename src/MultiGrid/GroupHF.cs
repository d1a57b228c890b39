/*
 * Adds a "show hidden values" checkbox to the group header for categories that hide false
 * booleans. The checkbox is visible only while the group is expanded and the category has
 * hide_false set. Toggling it feeds ForceShowAll, which relayouts the children. While the edit
 * symbol shows, a click requests editing instead of reaching the group's toggle.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DranoZa.MultiGrid
{
    /**
     * Group "HF" with support of the "hide_false" extension
     */
    public class GroupHF : Group
    {
        private readonly CheckBox cbHide = new System.Windows.Forms.CheckBox();

        protected override void Relocalize()
        {
            base.Relocalize();
            cbHide.Text = L10n.L("show hidden values");
        }

        public GroupHF(Dt _var) : base(_var)
        {
            cbHide.Font = new Font("Helvetica", 10);
            cbHide.BackColor = Color.Transparent;
            cbHide.Visible = false;
            cbHide.AutoSize = true;
            this.Controls.Add(cbHide);
            cbHide.CheckedChanged += new System.EventHandler(this.CbCheckedChanged);
        }

        protected override void OnResize(System.EventArgs e)
        {
            if (cbHide != null)
            {
                // Places the checkbox at 10 pixels plus 40% of the width, the same x that DIP uses
                // for its strip.
                cbHide.Left = 10 + (int)(this.Width * 0.4f);
                cbHide.Top = 15;
            }
            base.OnResize(e);
        }

        public override bool Collapsed
        {
            get => base.Collapsed;
            set
            {
                base.Collapsed = value;

                // The cast requires a DtCatHF variable; without hide_false the checkbox stays
                // hidden.
                if (cbHide != null && ((DtCatHF)myVar).hide_false)
                    cbHide.Visible = !Collapsed;
            }
        }
        private void CbCheckedChanged(object sender, System.EventArgs args)
        {
            ForceShowAll = cbHide.Checked; 
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            // With the edit symbol showing, a click requests edit mode and skips the base
            // handling, so the group does not toggle.
            if (FlDrawEditSymbol)
            {
                RaiseWantEdit(true);
                return;
            }
            base.OnMouseClick(e);
        }
    }
}
