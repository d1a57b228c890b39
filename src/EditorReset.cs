/*
 * A one-button editor that resets the bound variable to its default value. The button is enabled
 * only while the value differs from that default.
 */
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace DranoZa
{
    [DesignerGenerated()]
    public class EditorReset : EditorGeneric
    {
        internal RedButton bReset;

        public EditorReset()
        {
            InitializeComponent();
        }

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.bReset = new RedButton();
            this.SuspendLayout();
            // 
            // bReset
            // 
            this.bReset.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.bReset.BackColor = Color.Red;
            this.bReset.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.bReset.ForeColor = Color.White;
            this.bReset.Location = new Point(97, 3);
            this.bReset.Name = "bReset";
            this.bReset.Size = new Size(138, 40);
            this.bReset.TabIndex = 0;
            this.bReset.Text = "bReset";
            this.bReset.UseVisualStyleBackColor = false;
            this.bReset.Click += new System.EventHandler(this.BReset_Click);
            // 
            // EditorReset
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.bReset);
            this.Name = "EditorReset";
            this.Size = new Size(306, 46);
            this.ResumeLayout(false);
        }

        protected override void Relocalize()
        {
            bReset.Text = L10n.L("Reset");
        }

        internal override Dt DataSource
        {
            set
            {
                base.DataSource = value;
                // Reads current_var just after the base stores it. For example, text "5" with
                // default "5" disables the button.
                bReset.Enabled = current_var.TextValue != current_var.DefaultValue;
            }
        }

        private void BReset_Click(object sender, System.EventArgs e)
        {
            // The default is staged as the new text, and the change is announced just like a user
            // edit.
            current_var.NewTextValue = current_var.DefaultValue;
            current_var.RaiseUserChanged();
        }
    }
}
