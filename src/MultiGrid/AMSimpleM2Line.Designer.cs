using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic.CompilerServices;
using System.Windows.Forms;
using DranoZa;

namespace DranoZa.MultiGrid
{
    [DesignerGenerated]
    public class AMSimpleM2Line : Grid
    {
        private int _nr = 0;

        [AccessedThroughProperty("pBox")]
        private PictureBox _pBox;

        [AccessedThroughProperty("cbClose")]
        private CheckBox _cbClose;

        public AMSimpleM2Line() : base()
        {
            this.InitializeComponent();
            this.BackColor = Color.White;
        }

        private void CbOperation_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.FlClose = this.cbClose.Checked;
            this.UpdateOpText();
        }

        private void UpdateOpText()
        {

            if (this.cbClose.Checked)
            {
                this.cbClose.Text = L10n.L("_CLOSE_SHORT");
            }
            else
            {
                this.cbClose.Text = L10n.L("_OPEN_SHORT");
            }
        }

        protected internal bool FlClose
        {
            get => this.cbClose.Checked;
            set
            {
                this.cbClose.Checked = value;
                this.UpdateOpText();
            }
        }

        protected internal int Nr
        {
            get => this._nr;
            set
            {
                this._nr = value;
                switch (value)
                {
                    case 1:
                        {
                            this.pBox.Image = (Image)Resources.mshev_a1;
                            break;
                        }
                    case 2:
                        {
                            this.pBox.Image = (Image)Resources.mshev_a2;
                            break;
                        }
                    case 3:
                        {
                            this.pBox.Image = (Image)Resources.mshev_a3;
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            SolidBrush backBrush = new SolidBrush(this.BackColor);
            e.Graphics.FillRectangle(this.Selected ? SystemBrushes.MenuHighlight : backBrush, 0, 0, this.Width, this.Height - 1);
            base.OnPaint(e);
        }

        internal PictureBox pBox
        {
            [DebuggerNonUserCode]
            get => this._pBox;
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode]
            set
            {
                this._pBox = value;
            }
        }

        internal CheckBox cbClose
        {
            [DebuggerNonUserCode]
            get => this._cbClose;
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode]
            set
            {
                EventHandler value2 = new EventHandler(this.CbOperation_SelectedIndexChanged);
                if (this._cbClose != null)
                {
                    this._cbClose.CheckedChanged -= value2;
                }
                this._cbClose = value;
                if (this._cbClose != null)
                {
                    this._cbClose.CheckedChanged += value2;
                }
            }
        }

        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.cbClose = new System.Windows.Forms.CheckBox();
            this.pBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pBox)).BeginInit();
            this.SuspendLayout();
            // 
            // cbClose
            // 
            this.cbClose.Appearance = System.Windows.Forms.Appearance.Button;
            this.cbClose.BackColor = System.Drawing.Color.Red;
            this.cbClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbClose.ForeColor = System.Drawing.Color.White;
            this.cbClose.Location = new System.Drawing.Point(55, 3);
            this.cbClose.Name = "cbClose";
            this.cbClose.Size = new System.Drawing.Size(76, 32);
            this.cbClose.TabIndex = 5;
            this.cbClose.Text = "OP";
            this.cbClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbClose.UseVisualStyleBackColor = false;
            // 
            // pBox
            // 
            this.pBox.Location = new System.Drawing.Point(3, 3);
            this.pBox.Name = "pBox";
            this.pBox.Size = new System.Drawing.Size(32, 32);
            this.pBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pBox.TabIndex = 2;
            this.pBox.TabStop = false;
            // 
            // AMSimpleM2Line
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.cbClose);
            this.Controls.Add(this.pBox);
            this.Name = "AMSimpleM2Line";
            this.Size = new System.Drawing.Size(153, 39);
            ((System.ComponentModel.ISupportInitialize)(this.pBox)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
