/*
 * Extends the collapsible group with an in-place editor control shown under the header. Turning
 * EditMode on binds the editor to the variable, adds it and right-aligns it, and grows the header
 * by the editor's height; Rerender then moves the children below it. Turning EditMode off removes
 * the editor and restores the header. Deselecting or expanding raises a request to leave editing.
 * While the pointer hovers, the Shift key decides whether the edit symbol is drawn.
 */
namespace DranoZa.MultiGrid
{
    /**
    GroupEditable is a {@link Group} which can be edited in place.
    */
    public class GroupEditable : Group
    {
        protected EditorGeneric editor;

        public GroupEditable(Dt _var, EditorGeneric _editor) : base(_var)
        {
            this.editor = _editor;
            this.flEditable = true;
        }

        public override bool Selected
        {
            get => base.Selected;
            set
            {
                base.Selected = value;
                if (!value)
                    RaiseWantEdit(false);
            }
        }

        public override bool Collapsed
        {
            get => m_collapsed;
            set
            {
                if (m_collapsed == value) return;

                if (value)
                {
                    m_collapsed = true;
                    this.Height = DEFAULT_GROUP_HEIGHT;
                }
                else
                {
                    RaiseWantEdit(false);
                    m_collapsed = false;
                    Rerender();
                }
                RedrawParent();
            }
        }

        public override bool EditMode
        {
            set
            {
                // Editing needs an editor and an expanded group; otherwise the request is ignored
                // and the base EditMode is left unchanged.
                if (editor is null || Collapsed)
                    return;

                base.EditMode = value;

                if (value)
                {
                    editor.DataSource = myVar;
                    this.Controls.Add(editor);
                    editor.Top = DEFAULT_GROUP_HEIGHT;
                    // Right-aligns the editor, e.g. a group width of 600 and an editor width of
                    // 250 place it at x = 350; a wider editor starts at 0.
                    editor.Left = this.Width > editor.Width ? this.Width - editor.Width : 0;
                    // Rerender places children at headerHeight, so the rows move down by the
                    // editor's height.
                    headerHeight = DEFAULT_GROUP_HEIGHT + editor.Height;
                }
                else
                {
                    headerHeight = DEFAULT_GROUP_HEIGHT;
                    this.Controls.Remove(editor);
                }
                InvalidateMeAndParents();
                Rerender();
            }
        }

        protected override void OnMouseEnter(System.EventArgs e)
        {
            base.OnMouseEnter(e);
            Microsoft.VisualBasic.Devices.Keyboard kb = new Microsoft.VisualBasic.Devices.Keyboard();
            // Just for completness
            if (!kb.ShiftKeyDown || Collapsed)
                FlDrawEditSymbol = false;
        }

        protected internal override bool HandleKeyDown(System.Windows.Forms.KeyEventArgs k)
        {
            // Key events are claimed only while hovering; otherwise they go to the base handling.
            if (!flHover)
                return base.HandleKeyDown(k);
            FlDrawEditSymbol = k.Shift && !Collapsed;
            return true;
        }

        protected internal override bool HandleKeyUp(System.Windows.Forms.KeyEventArgs k)
        {
            if (!flHover)
                return base.HandleKeyUp(k);
            FlDrawEditSymbol = k.Shift && !Collapsed;
            return true;
        }
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);
            DrawEditSymbol(e.Graphics);
        }

        protected override void OnMouseClick(System.Windows.Forms.MouseEventArgs e)
        {
            // A click while the edit symbol is flagged on a collapsed group is swallowed, so the
            // base handler neither toggles nor processes it.
            if (FlDrawEditSymbol && Collapsed)
                return;
            base.OnMouseClick(e);
        }
    }
}
