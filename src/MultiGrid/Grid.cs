using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic.Devices;

namespace DranoZa.MultiGrid
{
    /// <summary>
    /// Tree node. The root has no ParentGrid and alone stores the selection. Every child is kept
    /// both in Rows and in Controls.
    /// </summary>
    public class Grid : RelocalizableUserControl
    {
        internal Grid ParentGrid;
        private int prio;
        protected int leftMargin;
        protected int yMargin;
        //TCRIgnorePublicNew (managed by derived classes)
        protected int rightMargin = 32;
        //TCRIgnorePublicNew (managed by derived classes)
        protected internal List<Grid> Rows = new List<Grid>();
        protected internal SortMethod defaultSort = SortMethod.ALPHA;
        private bool _selected;
        // ...plus all the stuff from Control
        public delegate void SelectionChangedEventHandler(bool flImperative);


        public event SelectionChangedEventHandler SelectionChanged;

        public delegate void OnItemClickEventHandler();


        public event OnItemClickEventHandler OnItemClick;

        public delegate void OnItemDoubleClickEventHandler();


        public event OnItemDoubleClickEventHandler OnItemDoubleClick;

        public enum SortMethod
        {
            NONE = 0,
            ALPHA = 1
        }

        // put this 'public int' before the first use of it! (FXCop nit)
        // CURRENT NUMBER OF ROWS, PLUS ACCESSORS
        public int Count
        {
            get { return Rows.Count; }
        }

        // W A L K   T H E   H I E R A R C H Y
        public int Index
        {
            // Index and Sibling need a parent, so on the root they throw NullReferenceException.
            // Index is -1 for a grid that is missing from its parent's Rows.
            get { return ParentGrid.Rows.IndexOf(this); }
        }

        public Grid Sibling(int pos)
        {
            return ParentGrid.Rows[pos];
        }

        public virtual string SortName
        {
            get { return ""; }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // The click is raised on every ancestor up to the root, not on the clicked grid
            // itself.
            for (Grid gr = ParentGrid; gr != null; gr = gr.ParentGrid)
            {
                gr.Raise_OnItemClick();
            }
        }

        protected void Raise_OnItemClick()
        {
            if (OnItemClick != null)
            {
                OnItemClick();
            }
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            for (Grid gr = ParentGrid; gr != null; gr = gr.ParentGrid)
            {
                gr.Raise_OnItemDoubleClick();
            }
        }

        protected void Raise_OnItemDoubleClick()
        {
            if (OnItemDoubleClick != null)
            {
                OnItemDoubleClick();
            }
        }

        // Some rows are "selectable"; all rows can be queried "selected"
        protected internal virtual void OnSelectedChanged()
        {
        }

        public virtual bool Selected
        {
            get { return _selected; }

            set
            {
                // The early return keeps OnSelectedChanged and Invalidate from running when
                // nothing changes.
                if (value == _selected)
                {
                    return;
                }

                _selected = value;
                OnSelectedChanged();
                Invalidate();
            }
        }

        private Grid GetRoot()
        {
            Grid g = this;
            while (g.ParentGrid != null)
            {
                g = g.ParentGrid;
            }

            return g;
        }

        public delegate bool fnProcessCmdKey(Keys keyData);
        protected internal fnProcessCmdKey customProcessCmdKey;
        protected override bool ProcessCmdKey(ref Message m, Keys keyData)
        {
            return base.ProcessCmdKey(ref m, keyData);
        }

        /// <summary>
        /// Drops the selection without raising SelectionChanged. Removed rows keep their
        /// ParentGrid.
        /// </summary>
        public void Clear()
        {
            Rows.Clear();
            Controls.Clear();
            _selectedRow = null;
            _selected = false;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e); //TCRIgnoreUntested

            // Resizing a child makes the parent lay out again, and that climbs on to the root.
            if (ParentGrid != null)
            {
                ParentGrid.RecomputeGrid();
            }

            // also, lay the grid out
            foreach (Grid r in Rows)
            {
                r.Width = Width - leftMargin - rightMargin;
                r.Invalidate();
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (ParentGrid == null)
            {
                return;
            }

            Keyboard kb = new Keyboard();
            // Ctrl-click on the already selected row clears the selection, and any other click
            // selects this row. Either way the value is stored on the root.
            ParentGrid.SelectedRow = ParentGrid.SelectedRow == this && kb.CtrlKeyDown ? null : this;
        }

        /// <summary>
        /// Adds the Top of g and its ancestors, stopping before the root, whose own offset is left
        /// out. A row at Top 50 inside a group at Top 100 under the root gives RootY 150.
        /// </summary>
        private int ComputeYOffset(Grid g, int ret)
        {
            if (g == null)
            {
                return ret;
            }

            if (g.ParentGrid == null)
            {
                return ret; //TCRIgnoreDebug
            }

            return ComputeYOffset(g.ParentGrid, ret + g.Top);
        }

        protected internal int RootY
        {
            get { return ComputeYOffset(ParentGrid, 0) + Top; }
        }

        // N O T I F Y   T H E   T O P   M O S T   F O R M   W H E N   X   I S   C L I C K E D
        // IF X IS A ROW, WE'LL NOTIFY THE MOST TOP ITEM
        // normally, only leaf nodes will be selectable. groups won't.
        // careful not to recurse
        private void SetSelectedRow(Grid value, bool flImperative = false)
        {
            // On a child the call is forwarded to the root. The root deselects the old row before
            // selecting the new one, so this path leaves only the new row selected.
            // SelectionChanged is raised only on a real change, and through the setter
            // flImperative is always false.
            if (ParentGrid == null && _selectedRow == value)
            {
                return;
            }

            if (ParentGrid != null)
            {
                GetRoot().SelectedRow = value;
                return;
            }

            if (_selectedRow != null)
            {
                _selectedRow.Selected = false;
            }

            _selectedRow = value;
            if (_selectedRow != null)
            {
                _selectedRow.Selected = true;
            }

            if (SelectionChanged != null)
            {
                SelectionChanged(flImperative);
            }
        }

        // knowledge of my parent / knowledge of my selection 
        private Grid _selectedRow;

        //TCRIgnorePublicNew: communication between mgForm and its kids
        internal Grid SelectedRow
        {
            get
            {
                return ParentGrid != null ? GetRoot()._selectedRow : _selectedRow;
            }

            set
            {
                SetSelectedRow(value);
            }
        }

        // ya can't remove the top level
        internal virtual void Remove()
        {
            if (ParentGrid == null)
            {
                return;
            }

            // If you delete a row, that destroys the object, which causes all the child controls to be released.
            // You must be sure to de-select yourself before bailing; otherwise, you may make a selected row invisible and break many things.
            if (ParentGrid.SelectedRow == this)
            {
                // Deselect before removal, while this grid still reaches the root through
                // ParentGrid.
                ParentGrid.SelectedRow = null;
            }

            ParentGrid.Controls.Remove(this);
            ParentGrid.Rows.Remove(this);
            ParentGrid.RecomputeGrid();
            ParentGrid = null;
        }

        /// <summary>
        /// pos1 is read before this is removed and pos2 after, which makes both inserts land right.
        /// For Rows A,B,C, A.SwapWith(C) gives pos1 0 and pos2 1, then B,A and finally C,B,A. Both
        /// grids must share the same parent. Controls order is not changed.
        /// </summary>
        internal virtual void SwapWith(Grid sib)
        {
            // find current position
            int pos1 = Index;
            ParentGrid.Rows.Remove(this);

            // find current position
            int pos2 = sib.Index;
            ParentGrid.Rows.Remove(sib);

            // do the actual swap
            ParentGrid.Rows.Insert(pos2, this);
            ParentGrid.Rows.Insert(pos1, sib);
            ParentGrid.RecomputeGrid();
        }

        /// <summary>
        /// Non-Group rows stay ahead of all Group rows. A positive prio goes before the first row
        /// with prio 0 or a larger prio, after equal ones. Prio 0 under ALPHA goes before the first
        /// prio-0 row with a greater SortName, passing over prioritised rows. A negative prio or
        /// SortMethod.NONE appends at the very end, past any Group rows.
        /// </summary>
        internal virtual void Add(Grid row, int _prio = 0)
        {
            row.TabStop = false; // In any event, TabStop=false (saves us from having to set it for 1000's of controls)
            row.ParentGrid = this;

            // Figure out where to put the new row. There are two groups:
            // 1) Grids then 2) Groups
            // We will normally bias towards 1)
            // constants
            var flIsGroup = row is Group;

            // candidates for insertation sort ,
            // see http://en.wikipedia.org/wiki/Insertion_sort
            int i, count;
            // Number of leading non-Group rows, which is the index where the Group rows begin.
            int secondGrp = 0;
            foreach (Grid r in Rows)
            {
                if (r is Group)
                {
                    break;
                }

                secondGrp++;
            }

            if (flIsGroup)
            {
                i = secondGrp;
                count = Rows.Count;
            }
            else
            {
                i = 0;
                count = secondGrp;
            }

            if (_prio > 0)
            {
                for (; i < count; i++)
                {
                    var g = Rows[i];
                    if (g.prio == 0 || g.prio > _prio)
                    {
                        break;
                    }
                }
            }
            else
            {
                if (defaultSort == SortMethod.NONE || _prio < 0)
                {
                    i = Rows.Count;
                }
                else
                {
                    while (i < count)
                    {
                        var g = Rows[i];
                        if (g.prio == 0)
                        {
                            if (string.Compare(g.SortName, row.SortName) > 0)
                            {
                                break;
                            }
                        }

                        i++;
                    }
                }
            }

            // didn't find it; we'll insert so the list is sorted by prio
            Rows.Insert(i, row);
            row.prio = _prio;
            row.ParentGrid = this;
            Controls.Add(row);

            // RECOMPUTE ALL YS
            var yPos = 0;
            // Unlike RecomputeGrid, this stacks every row, invisible ones included, without any
            // scroll offset.
            foreach (Grid r in Rows)
            {
                r.Top = yPos + yMargin;
                r.Left = leftMargin;
                r.Width = Width - leftMargin - rightMargin;
                yPos += r.Height;
            }

            if (this is Group && !((Group)this).Collapsed)
            {
                RecomputeGrid();
            }
        }

        protected override Point ScrollToControl(Control activeControl)
        { 
            // Returning the current location prevents the panel from
            // scrolling to the active control when the panel loses and regains focus
            return DisplayRectangle.Location; //TCRIgnoreDebug
        }

        internal void RecomputeGrid()
        {
            int yIncrement;
            var height = 0;
            if (ParentGrid == null)
            {
                // The root places rows relative to AutoScrollPosition.Y, which is 0 or negative
                // once scrolled, so the rows follow the scrolled view. Children start at 50 and
                // end up 50 pixels taller than their visible rows: two rows of 30 sit at 50 and
                // 80, with height 110.
                yIncrement = GetRoot().AutoScrollPosition.Y;
            }
            else
            {
                yIncrement = 50;
            }

            foreach (Grid r in Rows)
            {
                if (r.Visible == false)
                {
                    continue;
                }

                height += r.Height;
                r.Width = Width - leftMargin - rightMargin;
                r.Top = yIncrement;
                yIncrement += r.Height;
            }

            if (ParentGrid != null)
            {
                // resize parent grid
                if (Rows.Count > 0)
                {
                    // With no rows the height stays as it was.
                    Height = height + 50; // we need 50 pixels per grid
                }

                ParentGrid.RecomputeGrid();
            }
        }

        // necessary to fix display if mgForm is not the selected window
        internal void InvalidateMeAndParents()
        {
            // Walks up the parent chain so every ancestor repaints too.
            Invalidate();
            if (ParentGrid != null)
            {
                ParentGrid.InvalidateMeAndParents();
            }
        }

        // This function is called after a change to ourself or our rows
        // Normally, the control will just repaint itself like normal, but if you want a nicer look you can put the gradient calc here
        // NOTE: IF YOUR CHANGE CHANGED THE WIDTH, IT IS YOUR RESPONSIBILITY TO RECOMPUTE THE GRID!!
        protected internal virtual void Rerender()
        {
        }
    }
}
