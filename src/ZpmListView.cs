/*
 * A list view of named bit masks, where each row cycles through three states (none, "high", "low")
 * when clicked. Each row keeps its mask and state in a MaskState object in its Tag. Rerender sets
 * every state from a pair of bitfields, and GetResult folds the states back into such a pair.
 * After each click, the parent module given through ParentModule is asked to recompute its relay
 * status, so it must be set before the user can click.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace DranoZa
{
    public class ZpmListView : ListView
    {
        /// <summary>
        /// Stays null until ParentModule is assigned, and OnClick calls into it.
        /// </summary>
        private Mi100UI par;

        public void Relocalize()
        {
            Columns[0].Text = L10n.L("Flag");
            Columns[1].Text = L10n.L("Event");
        }

        /// <summary>
        /// Parent Module of the Participation
        /// </summary>
        public Mi100UI ParentModule
        {
            set { par = value; }
        }

        /// <summary>
        /// Relocalize indexes Columns[0] and Columns[1], so it only works after these two columns
        /// have been added.
        /// </summary>
        protected override void InitLayout()
        {
            base.InitLayout();
            this.FullRowSelect = true;
            this.View = View.Details;
            this.GridLines = true;
            Columns.Add("");
            Columns.Add("");
            Relocalize();
        }


        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (Columns.Count < 2)
            {
                return;
            }
            // Splits the width left of the scrollbar into sixths, 4 for the flag name and 2 for
            // the event. Example: W = 600 gives i = 100, so the columns are 400 and 200. If W / 6
            // is zero, i falls back to 1.
            var W = Width - SystemInformation.VerticalScrollBarWidth;
            var i = W / 6 == 0 ? 1 : W / 6;
            Columns[0].Width = i * 4;
            Columns[1].Width = i * 2;
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (SelectedItems.Count > 0)
            {
                var lvi = SelectedItems[0];
                // Deselecting the row lets a later click on the same row select it again and
                // advance it once more.
                lvi.Selected = false;
                if (lvi.Tag == null) return;
                MaskState ff = (MaskState)lvi.Tag;
                // Cycles 0 → 1 → 2 → 0.
                if (++ff.state > 2) ff.state = 0;
                UpdateLVI(lvi);

                par.UpdateRelayStatus(); // recalculate relay states after we changed the masks for this zpm
            }
        }

        protected void UpdateLVI(ListViewItem si)
        {
            switch (((MaskState)si.Tag).state)
            {
                case 0:
                    {
                        si.BackColor = SystemColors.Window;
                        si.SubItems[1].Text = "";
                        break;
                    }
                case 1:
                    {
                        si.BackColor = Color.Coral;
                        si.SubItems[1].Text = "high";
                        break;
                    }
                case 2:
                    {
                        si.BackColor = Color.SkyBlue;
                        si.SubItems[1].Text = "low";
                        break;
                    }
                default:
                    return;
            }
        }

        public void Add(string name, UInt32 mask)
        {
            var item = new ListViewItem(name);
            item.SubItems.Add("");
            // MaskState is a reference type, so changes made through Tag stay with the item.
            item.Tag = new MaskState(mask);
            Items.Add(item);
        }

        public void Rerender(UInt32 source, UInt32 negsource)
        {
            foreach (ListViewItem si in Items)
            {
                if (si.Tag != null)
                {
                    var ff = (MaskState)si.Tag;
                    // Example: with mask 0x4 and source 0x4, the state is 2 if negsource also has
                    // 0x4 and 1 if it doesn't. If source lacks 0x4, the state is 0 whatever
                    // negsource holds.
                    if ((ff.mask & source) != 0)
                    {
                        ff.state = (ff.mask & negsource) != 0 ? 2 : 1;
                    }
                    else
                    {
                        ff.state = 0;
                    }
                    UpdateLVI(si);
                }
            }
        }

        public void GetResult(ref UInt32 flags, ref UInt32 flagsneg)
        {
            // The inverse of Rerender: state 1 sets the bit in flags only, state 2 sets it in
            // both, and state 0 in neither.
            flags = flagsneg = 0;
            foreach (ListViewItem si in Items)
            {
                if (si.Tag != null)
                {
                    var ff = (MaskState)si.Tag;

                    switch (ff.state)
                    {
                        case 1:
                            flags |= ff.mask;
                            break;
                        case 2:
                            flags |= ff.mask;
                            flagsneg |= ff.mask;
                            break;
                        default: break;
                    }
                }
            }
        }

        private class MaskState
        {
            public uint mask;
            public int state;

            public MaskState(uint m)
            {
                mask = m;
                state = 0;
            }
        }
    }


}
