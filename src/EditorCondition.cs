/*
 * A user-control editor for a text condition built from flag names joined by NOT, AND, OR and
 * parentheses. Binding a variable fills a hint list with the product's flag names, loads the
 * variable's text and brings this editor in front of its disabled siblings. Button captions and
 * chosen hints are spliced into the text at the caret. The apply button writes the text back and
 * raises a change.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace DranoZa
{
    [DesignerGenerated()]
    public class EditorCondition : EditorGeneric
    {
        private System.ComponentModel.IContainer components;
        internal RedButton bApply;
        internal RedButton bNot;
        internal RedButton bAnd;
        internal RedButton bOr;
        internal RedButton bLeftBrace;
        internal RedButton bRightBrace;
        internal ComboBox cb_hints;
        internal GroupBox GroupBox1;
        internal TextBox cb_input;
        internal ToolTip ToolTip1;

        public EditorCondition()
        {
            // The handler is attached before InitializeComponent, so focus is handled from the
            // first paint.
            Paint += FixFocus;
            // This call is required by the designer.
            InitializeComponent();
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                    components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cb_hints = new ComboBox();
            this.bRightBrace = new RedButton();
            this.bLeftBrace = new RedButton();
            this.bOr = new RedButton();
            this.bAnd = new RedButton();
            this.bNot = new RedButton();
            this.bApply = new RedButton();
            this.GroupBox1 = new GroupBox();
            this.cb_input = new TextBox();
            this.ToolTip1 = new ToolTip(this.components);
            this.GroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cb_hints
            // 
            this.cb_hints.CausesValidation = false;
            this.cb_hints.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cb_hints.DropDownWidth = 200;
            this.cb_hints.FlatStyle = FlatStyle.Popup;
            this.cb_hints.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.cb_hints.Location = new Point(6, 15);
            this.cb_hints.Name = "cb_hints";
            this.cb_hints.Size = new Size(243, 24);
            this.cb_hints.TabIndex = 12;
            this.cb_hints.SelectedIndexChanged += new System.EventHandler(this.Cb_hints_SelectedIndexChanged);
            // 
            // bRightBrace
            // 
            this.bRightBrace.BackColor = Color.Red;
            this.bRightBrace.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.bRightBrace.ForeColor = Color.White;
            this.bRightBrace.Location = new Point(107, 82);
            this.bRightBrace.Name = "bRightBrace";
            this.bRightBrace.Size = new Size(45, 42);
            this.bRightBrace.TabIndex = 11;
            this.bRightBrace.Text = ")";
            this.bRightBrace.UseVisualStyleBackColor = false;
            this.bRightBrace.Click += new System.EventHandler(this.BKeyboard_Click);
            // 
            // bLeftBrace
            // 
            this.bLeftBrace.BackColor = Color.Red;
            this.bLeftBrace.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.bLeftBrace.ForeColor = Color.White;
            this.bLeftBrace.Location = new Point(56, 82);
            this.bLeftBrace.Name = "bLeftBrace";
            this.bLeftBrace.Size = new Size(45, 42);
            this.bLeftBrace.TabIndex = 10;
            this.bLeftBrace.Text = "(";
            this.bLeftBrace.UseVisualStyleBackColor = false;
            this.bLeftBrace.Click += new System.EventHandler(this.BKeyboard_Click);
            // 
            // bOr
            // 
            this.bOr.BackColor = Color.Red;
            this.bOr.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.bOr.ForeColor = Color.White;
            this.bOr.Location = new Point(158, 82);
            this.bOr.Name = "bOr";
            this.bOr.Size = new Size(45, 42);
            this.bOr.TabIndex = 9;
            this.bOr.Text = "OR";
            this.bOr.UseVisualStyleBackColor = false;
            this.bOr.Click += new System.EventHandler(this.BKeyboard_Click);
            // 
            // bAnd
            // 
            this.bAnd.BackColor = Color.Red;
            this.bAnd.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.bAnd.ForeColor = Color.White;
            this.bAnd.Location = new Point(209, 82);
            this.bAnd.Name = "bAnd";
            this.bAnd.Size = new Size(45, 42);
            this.bAnd.TabIndex = 8;
            this.bAnd.Text = "AND";
            this.bAnd.UseVisualStyleBackColor = false;
            this.bAnd.Click += new System.EventHandler(this.BKeyboard_Click);
            // 
            // bNot
            // 
            this.bNot.BackColor = Color.Red;
            this.bNot.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.bNot.ForeColor = Color.White;
            this.bNot.Location = new Point(5, 82);
            this.bNot.Name = "bNot";
            this.bNot.Size = new Size(45, 42);
            this.bNot.TabIndex = 7;
            this.bNot.Text = "NOT";
            this.bNot.UseVisualStyleBackColor = false;
            this.bNot.Click += new System.EventHandler(this.BKeyboard_Click);
            // 
            // bApply
            // 
            this.bApply.BackColor = Color.Red;
            this.bApply.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.bApply.ForeColor = Color.White;
            this.bApply.Location = new Point(356, 0);
            this.bApply.Name = "bApply";
            this.bApply.Size = new Size(75, 70);
            this.bApply.TabIndex = 3;
            this.bApply.Text = "✔";
            this.bApply.UseVisualStyleBackColor = false;
            this.bApply.Click += new System.EventHandler(this.BApply_Click);
            // 
            // GroupBox1
            // 
            this.GroupBox1.Controls.Add(this.cb_hints);
            this.GroupBox1.Location = new Point(5, 130);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new Size(258, 47);
            this.GroupBox1.TabIndex = 14;
            this.GroupBox1.TabStop = false;
            // 
            // cb_input
            // 
            this.cb_input.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cb_input.Location = new Point(5, 3);
            this.cb_input.Multiline = true;
            this.cb_input.Name = "cb_input";
            this.cb_input.ScrollBars = ScrollBars.Vertical;
            this.cb_input.Size = new Size(345, 72);
            this.cb_input.TabIndex = 15;
            // 
            // EditorCondition
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.cb_input);
            this.Controls.Add(this.GroupBox1);
            this.Controls.Add(this.bRightBrace);
            this.Controls.Add(this.bLeftBrace);
            this.Controls.Add(this.bOr);
            this.Controls.Add(this.bAnd);
            this.Controls.Add(this.bNot);
            this.Controls.Add(this.bApply);
            this.Name = "EditorCondition";
            this.Size = new Size(434, 180);
            this.GroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Set by DataSource, so that focus moves to cb_input on the next Paint rather than during
        /// binding.
        /// </summary>
        bool flForceFocus;
        private void FixFocus(System.Object sender, EventArgs args)
        {
            if (flForceFocus)
            {
                // Cleared first, so later repaints don't keep pulling focus back.
                flForceFocus = false;
                cb_input.Focus();
            }
        }

        private void KbHandler(System.Object s, KeyEventArgs k)
        {
            if (k.KeyCode == Keys.Return)
                BApply_Click(null, null);
        }

        protected override void Relocalize()
        {
            ToolTip1.SetToolTip(bNot, ("NOT"));
            ToolTip1.SetToolTip(bAnd, ("AND"));
            ToolTip1.SetToolTip(bOr, ("OR"));
        }

        internal override Dt DataSource
        {
            set
            {
                current_var = value;
                // A null binding blanks and disables the editor and skips the hint list entirely.
                if (value is null)
                {
                    cb_input.Text = "";
                    cb_input.Enabled = false;
                    Enabled = false;
                    return;
                }
                Enabled = true;
                cb_input.Enabled = true;
                flForceFocus = true;
                cb_hints.Items.Clear();
                // Each descriptor index is tried as a bit number, and only non-null names are
                // listed. For example, with Length 3 where bit 1 gives null, two hints appear.
                for (int i = 0; i <= G.iSBusApp.current_product.FlagsDescriptors.Length - 1; i++)
                {
                    string s = G.iSBusApp.current_product.BitNumberToFlag((ushort)i);
                    if (s != null)
                        cb_hints.Items.Add(s);
                }
                cb_input.Text = value.TextValue;
                // Selects all of the text, so typing replaces the old condition.
                cb_input.Select(0, cb_input.Text.Length);
                BringToTop();
            }
        }

        private void BApply_Click(object sender, EventArgs e)
        {
            current_var.NewTextValue = cb_input.Text;
            current_var.RaiseUserChanged();
        }

        /// <summary>
        /// Inserts the token with a space on each side at the caret and puts the caret after it.
        /// For example, text "A" with caret 1 and token "AND" gives "A AND " with caret 6.
        /// </summary>
        private void AppendText(string t)
        {
            string _t = " " + t + " ";
            int cp = cb_input.SelectionStart;
            cb_input.Text = cb_input.Text.Insert(cp, _t);
            cb_input.SelectionStart = (cp + _t.Length);
            cb_input.Select();
        }

        private void BKeyboard_Click(object sender, EventArgs e)
        {
            // The button's caption is the inserted token, so the NOT/AND/OR/brace captions must
            // stay literal. Relocalize changes only their tooltips.
            Button b = (Button)sender;
            AppendText(b.Text);
        }

        private void Cb_input_TextChanged(object sender, EventArgs e)
        {
            current_var.NewTextValue = cb_input.Text;
            cb_input.Text = current_var.NewTextValue;
        }

        private void Cb_hints_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An empty selection text inserts nothing.
            if (cb_hints.Text.Equals("") == false)
            {
                AppendText(cb_hints.Text);
            }
        }
    }
}
