using System;
using System.Windows.Forms;

namespace DranoZa.MultiGrid
{
    /// <summary>
    /// This grid is a scrolling grid that will be the root of all others.
    /// Keyboard handling apply here.
    /// </summary>
    public class RootGrid : Grid
    {
        /// <summary>
        /// When false, arrows, Home, End and paging all go to the base handler.
        /// </summary>
        protected internal bool flKeyboardMovement = true;

        // page step used by PageUp / PageDown.
        const int DEFAULT_PAGE_STEP = 5;

        internal void MakeRowVisible(Grid sr)
        {
            int visible_height;
            int new_y;

            if (sr == null)
                return;

            // new_y is compared with the scroll value, so RootY is taken relative to the visible
            // area and adding the scroll value gives a content offset.
            new_y = sr.RootY + VerticalScroll.Value;
            visible_height = sr.Height;
            // A group counts as 50 pixels whatever its real height, so an expanded group taller
            // than the view is scrolled only far enough to show its top part.
            if (sr is Group)
                visible_height = 50;

            if (new_y < VerticalScroll.Value) {
                // Clamped so the scroll position never goes negative.
                AutoScrollPosition = new System.Drawing.Point(0, (new_y < 0) ? 0 : new_y);
            }
            else
            if (new_y + visible_height > VerticalScroll.Value + Height - 0) {
                // Aligns the row's bottom with the view's bottom: new_y 400, row height 40, view
                // height 300 scrolls to 140.
                AutoScrollPosition = new System.Drawing.Point(0, new_y + visible_height - Height);
            }
        }
        /// <summary>
        /// Find the first grid that belongs to same parent.
        /// </summary>
        /// <param name="gg">The current grid</param>
        /// <returns>The previous element that belongs to same parent</returns>
        /// <remarks>We have to take into account the filter of visibility when going into nested groups</remarks>
        private Grid FindPrevSame(Grid gg)
        {
            for (int i = gg.Index - 1; i >= 0; i--) {

                if (gg.ParentGrid.Rows[i].Visible) {

                    gg = gg.ParentGrid.Rows[i];
                    // Stepping up onto a visible sibling group lands on the row its
                    // GetLastVisibleRow returns instead of the group itself.
                    if ((gg is Group) && (gg.ParentGrid != this.SelectedRow)) {
                        gg = ((Group)gg).GetLastVisibleRow();
                    }

                    return gg;
                }
            }
            // With no visible earlier sibling, the step up is the parent itself.
            return (gg.ParentGrid.ParentGrid == null) ? null : gg.ParentGrid;
        }
        /// <summary>
        /// Find the first grid with higher parent
        /// </summary>
        /// <param name="gg">The current grid</param>
        /// <returns>The previous element that is higher</returns>
        private Grid FindPrevHigher(Grid gg)
        {
            // Example : if gg.ParentGrid.ParentGrid == null => gg's parent is the root grid : no row above it
            if (gg.ParentGrid.ParentGrid != null) { 
                
                gg = gg.ParentGrid;

                if (gg is Group)
                    gg = ((Group)gg).GetLastVisibleRow();

                return gg;
            } else
                return null;
        }
        protected void SelectPrevious()
        {
            if (SelectedRow == null) {
                SelectInitialRow();
                return;
            }

            if (SelectedRow == Rows[0])
                return;

            Grid cand;

            cand = FindPrevSame(SelectedRow);

            if (cand == null) {
                cand = FindPrevHigher(SelectedRow);
            }

            if (cand != null) {  
                SelectedRow = cand;
                MakeRowVisible(cand);
            } 

        }
        /// <summary>
        /// Find the first visible child of an expanded group
        /// </summary>
        /// <param name="gg">The group</param>
        /// <returns>The first visible child if available</returns>
        private Grid FindNextNested(Group gg)
        {
            // A collapsed or empty group gives null, so Down continues with the next sibling
            // instead of entering it.
            if ((!gg.Collapsed) && (gg.Rows.Count > 0)) {
                // This group has childs and is not collapsed
                // so we may find a visible child

                for (int i = 0; i < (gg).Rows.Count;i++) {
                    if ((gg).Rows[i].Visible)
                        return ((gg).Rows[i]);
                }
            }
            return (null);
        }
        /// <summary>
        /// Find the next grid element with the same parent
        /// </summary>
        /// <param name="gg">The grid</param>
        /// <returns>The next element if available</returns>
        private Grid FindNextSame(Grid gg)
        {
            for (int i = gg.Index + 1; i < gg.ParentGrid.Rows.Count; i++) {
                if (gg.ParentGrid.Rows[i].Visible)
                    return gg.ParentGrid.Rows[i];
            }
            return (null);
        }
        /// <summary>
        /// Find the first grid with higher parent
        /// </summary>
        /// <param name="gg">The grid</param>
        /// <returns>The next element that is higher</returns>
        private Grid FindNextHigher(Grid gg)
        {
            // Climbs one ancestor at a time and looks for the first visible sibling after each
            // ancestor; the loop stops below the top level, so null means nothing follows.
            while (gg.ParentGrid.ParentGrid != null) {
                gg = gg.ParentGrid;

                for (int i = gg.Index + 1; i < gg.ParentGrid.Rows.Count; i++) {
                    if (gg.ParentGrid.Rows[i].Visible)
                        return (gg.ParentGrid.Rows[i]);
                }
            }
            return (null);
        }
        protected void SelectNext()
        {
            if (SelectedRow == null) {
                SelectInitialRow();
                return;
            }

            Grid cand = null;

            // Handle group first out of a collapsed or containing element
            if (SelectedRow is Group)
                cand = FindNextNested((Group)SelectedRow);

            if (cand == null) {
                cand = FindNextSame(SelectedRow);
            }

            if (cand == null) {
                cand = FindNextHigher(SelectedRow);
            }

            // A null candidate leaves the selection unchanged, so Down on the last row does
            // nothing.
            SetSelectedRow(cand);
        }

        private void SelectInitialRow()
        {
            // Takes Rows[0] even when it is hidden, unlike SelectFirst, which skips hidden rows.
            if (SelectedRow == null && Rows.Count > 0) {
                SelectedRow = Rows[0];
            }
        }

        private void SetSelectedRow(Grid cand)
        {
            if (cand != null) {
                SelectedRow = cand;
                MakeRowVisible(cand);
            }
        }

        private void SelectFirst()
        {
            Grid cand = null;

            for (int i = 0; i < Rows.Count; i++) {
                if (Rows[i].Visible) {
                    cand = Rows[i];
                    break;
                }
            }
            SetSelectedRow(cand);
        }

        private void SelectLast()
        {
            Grid cand = null;

            for (int i = Rows.Count - 1; i >= 0; i--) {
                if (Rows[i].Visible) {
                    // End enters an expanded last group one level only.
                    if (Rows[i] is Group && !((Group)Rows[i]).Collapsed) {
                        cand = ((Group)Rows[i]).GetLastVisibleRow();
                        break;
                    } else {
                        cand = (Rows[i]);
                        break;
                    }
                }
            }

            SetSelectedRow(cand);
        }

        private void SelectPrevGroup()
        {
            // PageUp is five single Up steps, each scrolled into view; at the top the remaining
            // steps do nothing.
            for (int i = 1; i <= DEFAULT_PAGE_STEP; i++)
                SelectPrevious();
        }

        private void SelectNextGroup()
        {
            for (int i = 1;i <= DEFAULT_PAGE_STEP;i++)
                SelectNext();
        }

        #region EventHandler

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);

            // Only the top grid, the one without a parent, picks and shows an initial row on
            // focus.
            if (ParentGrid != null)
                return;

            SelectInitialRow();
            MakeRowVisible(SelectedRow);

        }

        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message m, Keys keyData)
        {
            // Return true if the key was processed

            // procCmdKey only occur when parent has focus or a subcontrol of parent has focus.
            if ((customProcessCmdKey != null) && customProcessCmdKey(keyData)) {
                return (true);
            }

            if (flKeyboardMovement) {
                switch (keyData) {
                    case Keys.Up:
                        SelectPrevious();
                        return (true);

                    case Keys.Down:
                        SelectNext();
                        return (true);

                    case Keys.Left:
                        // Left and Right on a row that is not a group fall through to the base
                        // handler.
                        if (SelectedRow != null && SelectedRow is Group) {
                            ((Group)SelectedRow).Collapsed = true;
                            return (true);
                        }
                        break;

                    case Keys.Right:
                        if (SelectedRow != null && SelectedRow is Group) {
                            ((Group)SelectedRow).Collapsed = false;
                            return (true);
                        }
                        break;

                    case Keys.Home:
                        SelectFirst();
                        return (true);

                    case Keys.End:
                        SelectLast();
                        return (true);

                    case Keys.PageUp:
                        SelectPrevGroup();
                        return (true);

                    case Keys.PageDown:
                        SelectNextGroup();
                        return (true);
                }
            }
            return base.ProcessCmdKey(ref m, keyData);
        }

        #endregion
    }
}
