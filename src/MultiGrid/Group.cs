/*
 * Implements a collapsible row for a category variable: a header with the name, an expand/collapse
 * icon and an optional read-only note, with child rows stacked below it at the left indent.
 * Collapsed state drives layout: Add hides new children while collapsed, and Rerender lays out
 * displayed children under the header and resizes the group. Any height change is pushed to the
 * parent grid through RedrawParent. For categories with hide_false set, boolean children whose
 * value is false are hidden unless ForceShowAll is set. Hovering the top-left 32×50 corner arms a
 * flag that lets a click toggle the group even when it is not selected.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DranoZa.MultiGrid
{
    /**
    Group is an item of MultiGrid, that presents all variables in that group.
    In collapsed mode only the name of the group is drawn, otherwise all variables are drawn.
    */
    public class Group : VarBase
    {
        public const int DEFAULT_GROUP_HEIGHT = 50;
        public const int DEFAULT_INDENT = 32;


        public DtCat cat;
        protected int headerHeight;
        /// <summary>
        /// Groups start collapsed at DEFAULT_GROUP_HEIGHT until expanded.
        /// </summary>
        protected bool m_collapsed = true;
        /// <summary>
        /// True while the pointer is over the icon corner; it picks the hover icon and allows a
        /// click to toggle the group.
        /// </summary>
        protected bool flCSHover = false;

        /** if set and group hide flase items, show it */
        private bool _force_show_all = false;

        /// <summary>
        /// Children are indented by DEFAULT_INDENT and laid out below the 50-pixel header.
        /// </summary>
        public Group(Dt _var) : base(_var)
        {
            this.Height = DEFAULT_GROUP_HEIGHT;
            headerHeight = Group.DEFAULT_GROUP_HEIGHT;
            leftMargin = DEFAULT_INDENT;
            rightMargin = 1;
            yMargin = this.Height;
        }

        public void ChildUpdated()
        {
            if (myVar == null)
            {
                Logger.Msg("panic", Logger.LogLevel.NOSAVE);
                return;
            }
            // Only categories that hide false booleans need a relayout when a child changes,
            // because a child's value decides whether it is shown.
            if (((DtCat)myVar).hide_false)
                Rerender();
        }


        /** tries to cancel hover mode */
        private void TryCancelHover()
        {
            if (flCSHover)
            {
                flCSHover = false;
                this.Invalidate();
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            Microsoft.VisualBasic.Devices.Keyboard kb = new Microsoft.VisualBasic.Devices.Keyboard();

            // on shift -- do not expand / compress anything
            if (!kb.ShiftKeyDown)
            {
                // click on expand / compress is allowed also if it's not selected
                if (flCSHover || Selected == true)
                {
                    Collapsed = !Collapsed;
                }
            }
            // Base click handling runs whether or not the group toggled or Shift was held.
            base.OnMouseClick(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // The hover zone is the icon column left of the indent inside the header: x below 32
            // and y below 50.
            if (e.X < DEFAULT_INDENT && e.Y < DEFAULT_GROUP_HEIGHT)
            {
                // +- image hover
                if (!flCSHover)
                {
                    flCSHover = true;
                    this.Invalidate();
                }
            }
            else
            {
                TryCancelHover();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            TryCancelHover();
        }

        internal override void Add(Grid row, int prio = 0)
        {
            // While collapsed the new row is hidden and the height unchanged; when open the group
            // grows by the row's height here, without repositioning the row.
            if (Collapsed == true)
            {
                row.Visible = false;
            }
            else
            {
                this.Height = this.Height + row.Height;
                this.Invalidate();
            }
            base.Add(row, prio);
        }

        /** force showing all items */
        protected bool ForceShowAll
        {
            set
            {
                _force_show_all = value;
                Rerender();
            }
        }

        /// <summary>Recalculates all children according to Collapsed and resizes the rows.</summary>
        protected internal override void Rerender()
        {
            // A collapsed group keeps its fixed header height, so no child layout is done.
            if (m_collapsed == true)
                return;

            Int32 hgSave = this.Height;
            int y = 0;

            // Children stack in Rows order and y accumulates the heights of displayed rows; e.g.
            // three rows of 40 with the default header give 50 + 120 = 170.
            foreach (VarBase _child in Rows)
            {
                if (_child.myVar != null)
                {
                    if (_child.myVar.cat.hide_false)
                    {
                        if (_force_show_all)
                        {
                            if (_child is PlainVar)
                                ((PlainVar)_child).drawValue = true;
                        }
                        else
                        {
                            if (_child.myVar is DtBool)
                            {
                                // A false boolean under hide_false is hidden and skipped, so it
                                // takes no space; a true one stays, but a plain row stops drawing
                                // its value.
                                if (((DtBool)_child.myVar).native_value == false)
                                {
                                    _child.Visible = false;
                                    continue;
                                }

                                /* draw only value symbol */
                                if (_child is PlainVar)
                                    ((PlainVar)_child).drawValue = false;
                            }
                        }
                    }
                }


                // Rows whose variable is not Displayed keep their current Visible state and take
                // no space in the layout.
                if (_child.myVar.Displayed == true)
                {
                    _child.Visible = true;
                    _child.Left = leftMargin;
                    _child.Top = headerHeight + y;
                    y += _child.Height;
                }
            }
            this.Height = headerHeight + y;
            // The parent grid is recomputed only when the height actually changed.
            if (hgSave != this.Height)
            {
                RedrawParent();
            }
        }


        public virtual bool Collapsed
        {
            get
            {
                return m_collapsed;
            }
            set
            {
                // Setting the same value does nothing, so RedrawParent runs only on real changes.
                if (m_collapsed == value) return;

                if (value == true)
                {
                    m_collapsed = true;
                    // Collapsing shrinks the group to header height; children keep their positions
                    // but fall outside the shrunken area.
                    this.Height = DEFAULT_GROUP_HEIGHT;
                }
                else
                {
                    // Edit mode is turned off before expanding; Rerender then sizes the group from
                    // its children.
                    EditMode = false;
                    m_collapsed = false;
                    Rerender();
                }

                RedrawParent();

            }
        }

        protected void RedrawParent()
        {
            // Layout is suspended while the grid recomputes row positions; then this control and
            // its parents are invalidated.
            ParentGrid.SuspendLayout();
            ParentGrid.RecomputeGrid();
            InvalidateMeAndParents();
            ParentGrid.ResumeLayout();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.FillRectangle((Selected == true ? G.BrushItemSelected : new SolidBrush(this.BackColor)), 0, 0, this.Width, headerHeight - 1);
            e.Graphics.DrawString(SortName, G.headingFont, Brushes.Black, 40, 10);

            // draw ReadOnly in not programable and in programable group
            string readOnlyKey = null;
            // The note appears when the variable itself is not programmable but its category is.
            if (myVar != null && !myVar.IsProgrammable && (myVar).cat != null && ((myVar).cat.IsProgrammable))
                readOnlyKey = "read-only";

            if (readOnlyKey != null)
                e.Graphics.DrawString(L10n.L(readOnlyKey), G.smallItalicFont, Brushes.DarkSlateGray, 45, 30);

            // One of four icons is chosen by collapsed state and hover.
            e.Graphics.DrawImage(Collapsed == true ? (flCSHover == true ? Resources.af_closed : Resources.ae_closed) : (flCSHover == true ? Resources.af_open : Resources.ae_open), 6, 10, 24, 24);
            e.Graphics.FillRectangle(Brushes.LightGray, 0, this.Height - 1, this.Width, 1);

            if (!Collapsed)
            {
                // When open, a light-gray strip fills the indent column beside the children, and a
                // line runs under the header.
                e.Graphics.FillRectangle(Brushes.LightGray, 31, headerHeight, 31, this.Height - headerHeight - 1);
                e.Graphics.FillRectangle(Brushes.LightGray, DEFAULT_INDENT, headerHeight - 1, this.Width - 1, headerHeight - 1);
            }
            e.Graphics.FillRectangle(Brushes.LightGray, this.Width - 1, 0, this.Width - 1, this.Height);
            base.OnPaint(e);

            DrawPrgState(e.Graphics);
        }

        /** returns last visible row, could be group! */
        protected internal Grid GetLastVisibleRow()
        {
            // collapsed group
            if (Collapsed)
                return this;

            // group is open -> find last visible row
            if (Rows.Count > 0)
            {
                int nr = Rows.Count;
                // Rows are scanned from the end and the first visible one wins; a visible nested
                // group is searched the same way, so the result is the deepest last visible row.
                while (nr > 0)
                {
                    nr -= 1;
                    Grid _child = Rows[nr];
                    if (_child.Visible == true)
                    {
                        if (_child is Group)
                        {
                            return ((Group)_child).GetLastVisibleRow();
                        }
                        else
                        {
                            return _child;
                        }
                    }
                }
            }
            // With no visible children, the open group itself is returned.
            return this;
        }

    }
}
