/*
 * A modal string picker. The caller must run Prepare before the form loads, so that Load has the
 * title, description, items and initial index. The public selectedIndex follows the list
 * selection, and OK or a double-click sets DialogResult.OK. The caller then reads selectedIndex.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace DranoZa
{
    [DesignerGenerated()]
    public class StringSelector : RelocalizableForm
    {
        private string _title = "";
        private string _descr = "";
        private List<string>_items;
        /// <summary>
        /// Output read by the caller. It stays -1 until the list selection changes.
        /// </summary>
        public int selectedIndex = -1;
        /// <summary>
        /// Initial selection requested through Prepare. It is 0 if Prepare is never called.
        /// </summary>
        private int _si;

        internal Label Label1;
        internal ListBox ListBox1;
        internal Button Button1;

        /// <summary>
        /// The parameter hides the public field, so this stores into _si only. A null list leaves
        /// the list box empty.
        /// </summary>
        public void Prepare(string title, string descr, List<string> items, int selectedIndex)
        {
            _title = title;
            _descr = descr;
            _items = items;
            _si = selectedIndex;
        }

        public StringSelector()
        {
            InitializeComponent();
        }

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.Label1 = new Label();
            this.ListBox1 = new ListBox();
            this.Button1 = new Button();
            this.SuspendLayout();
            // 
            // Label1
            // 
            this.Label1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.Label1.Location = new Point(12, 15);
            this.Label1.Name = "Label1";
            this.Label1.Size = new Size(335, 86);
            this.Label1.TabIndex = 0;
            this.Label1.Text = "Label1";
            // 
            // ListBox1
            // 
            this.ListBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.ListBox1.ItemHeight = 20;
            this.ListBox1.Location = new Point(12, 114);
            this.ListBox1.Name = "ListBox1";
            this.ListBox1.Size = new Size(339, 204);
            this.ListBox1.TabIndex = 1;
            this.ListBox1.SelectedIndexChanged += new System.EventHandler(this.ListBox1_SelectedIndexChanged);
            this.ListBox1.DoubleClick += new System.EventHandler(this.Button1_Click);
            // 
            // Button1
            // 
            this.Button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.Button1.BackColor = Color.Red;
            this.Button1.Enabled = false;
            this.Button1.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.Button1.ForeColor = Color.White;
            this.Button1.Location = new Point(275, 328);
            this.Button1.Name = "Button1";
            this.Button1.Size = new Size(75, 41);
            this.Button1.TabIndex = 2;
            this.Button1.Text = "OK";
            this.Button1.UseVisualStyleBackColor = false;
            this.Button1.Click += new System.EventHandler(this.Button1_Click);
            // 
            // StringSelector
            // 
            this.AutoScaleDimensions = new SizeF(9F, 20F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(362, 381);
            this.Controls.Add(this.Button1);
            this.Controls.Add(this.ListBox1);
            this.Controls.Add(this.Label1);
            this.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StringSelector";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.StringSelector_Load);
            this.ResumeLayout(false);
        }

        private void StringSelector_Load(object sender, EventArgs e)
        {
            Text = _title;
            Label1.Text = _descr;

            if (_items != null) 
            {
                foreach(string s in _items)
                    ListBox1.Items.Add(s);
            }
            try
            {
                Logger.Msg("selecting " + _si.ToString(), Logger.LogLevel.NOSAVE);
                // An index outside the list makes the ListBox throw, and the empty catch swallows
                // that, leaving nothing selected. An index of -1 clears the selection.
                ListBox1.SelectedIndex = _si;
            }
            catch(Exception)
            {
            }
        }

        private void ListBox1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // OK is enabled only while an item is selected.
            Button1.Enabled = (ListBox1.SelectedItem != null);
            selectedIndex = ListBox1.SelectedIndex;
        }

        private void Button1_Click(object sender, System.EventArgs e)
        {
            Logger.Msg("returning " + selectedIndex.ToString(), Logger.LogLevel.NOSAVE);
            // Setting DialogResult ends a modal dialog opened with ShowDialog.
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }
    }
}
