using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MessageBox = System.Windows.Forms.MessageBox;

namespace DranoZa.MultiGrid
{
    // AlarmMatrix is a grid that is used to monitor and edit the alarm matrix
    // content.
    //
    [DesignerGenerated()]
    public class AlarmMatrix : VarBase
    {
        internal Panel Panel1;
        internal AlarmMatrixLine AlarmMatrixLine3;
        internal AlarmMatrixLine AlarmMatrixLine2;
        internal AlarmMatrixLine AlarmMatrixLine1;
        internal RedButton bApply;
        private readonly List<AlarmMatrixLine> myLines = new List<AlarmMatrixLine>();

        public AlarmMatrix(Dt _var) : base(_var)
        {
            BackColor = Color.White;
            InitializeComponent();
            myLines.Add(AlarmMatrixLine1);
            myLines.Add(AlarmMatrixLine2);
            myLines.Add(AlarmMatrixLine3);
            AlarmMatrixLine1.prio = 1;
            AlarmMatrixLine2.prio = 2;
            AlarmMatrixLine3.prio = 3;
            EditMode = false;
        }

        public override bool EditMode
        {
            set
            {
                base.EditMode = value;
                foreach (var line in myLines) {
                    line.editMode = value;
                }
                bApply.Visible = value;
                Panel1.Enabled = value;
            }
        }
        public override bool Selected
        {
            get { return base.Selected; }
            set
            {
                base.Selected = value;
                foreach (var line in myLines) {
                    line.itemSelected = value;
                }
                BackColor = value ? G.ColorItemSelected : G.ColorItemNormal;
            }
        }
        public override void UpdateVar()
        {
            ba_config = myVar.MachineValue;
        }
        public byte[] ba_config
        {
            get
            {
                byte[] rv = new byte[3];
                for (int i = 0; i <= 2; i++) {
                    rv[i] = myLines[i].ba_config;
                    Logger.Msg("got " + i + " " + rv[i].ToString("x"), Logger.LogLevel.NOSAVE);
                }
                return rv;
            }
            set
            {
                for (int i = 0; i <= 2; i++) {
                    myLines[i].ba_config = value[i];
                }
            }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            Panel1.Left = 10 + (int)(Width * .4f);
            Panel1.Width = this.Width - Panel1.Left - 24;
            DrawBasics(e.Graphics);
            base.OnPaint(e);
            // Draw line at the bottom of the item
            e.Graphics.FillRectangle(Brushes.LightGray, 0, Height - 1, this.Width, 1);
            // display prg state if what needs to be
            DrawPrgState(e.Graphics);

        }

        private void bApply_Click(object sender, EventArgs e)
        {
            ((DtAlarmSimple)myVar).NewMachineValue = ba_config;
            myVar.prgstate = myVar.IsDirty ? ProductIO.PRGSTATE.PENDING : ProductIO.PRGSTATE.IDLE;
            myVar.RaiseUserChanged();
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeComponent()
        {
            this.Panel1 = new System.Windows.Forms.Panel();
            this.bApply = new DranoZa.RedButton();
            this.AlarmMatrixLine3 = new DranoZa.MultiGrid.AlarmMatrixLine();
            this.AlarmMatrixLine2 = new DranoZa.MultiGrid.AlarmMatrixLine();
            this.AlarmMatrixLine1 = new DranoZa.MultiGrid.AlarmMatrixLine();
            this.Panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Panel1
            // 
            this.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.Panel1.Controls.Add(this.bApply);
            this.Panel1.Controls.Add(this.AlarmMatrixLine3);
            this.Panel1.Controls.Add(this.AlarmMatrixLine2);
            this.Panel1.Controls.Add(this.AlarmMatrixLine1);
            this.Panel1.Location = new System.Drawing.Point(3, 3);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new System.Drawing.Size(329, 137);
            this.Panel1.TabIndex = 0;
            // 
            // bApply
            // 
            this.bApply.BackColor = System.Drawing.Color.Red;
            this.bApply.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bApply.ForeColor = System.Drawing.Color.White;
            this.bApply.Location = new System.Drawing.Point(250, 2);
            this.bApply.Name = "bApply";
            this.bApply.Size = new System.Drawing.Size(75, 132);
            this.bApply.TabIndex = 4;
            this.bApply.Text = "✔";
            this.bApply.UseVisualStyleBackColor = false;
            // 
            // AlarmMatrixLine3
            // 
            this.AlarmMatrixLine3.ba_config = ((byte)(0));
            this.AlarmMatrixLine3.BackColor = System.Drawing.Color.White;
            this.AlarmMatrixLine3.Location = new System.Drawing.Point(3, 93);
            this.AlarmMatrixLine3.Name = "AlarmMatrixLine3";
            this.AlarmMatrixLine3.Selected = false;
            this.AlarmMatrixLine3.Size = new System.Drawing.Size(241, 39);
            this.AlarmMatrixLine3.TabIndex = 2;
            // 
            // AlarmMatrixLine2
            // 
            this.AlarmMatrixLine2.ba_config = ((byte)(0));
            this.AlarmMatrixLine2.BackColor = System.Drawing.Color.White;
            this.AlarmMatrixLine2.Location = new System.Drawing.Point(3, 48);
            this.AlarmMatrixLine2.Name = "AlarmMatrixLine2";
            this.AlarmMatrixLine2.Selected = false;
            this.AlarmMatrixLine2.Size = new System.Drawing.Size(241, 39);
            this.AlarmMatrixLine2.TabIndex = 1;
            // 
            // AlarmMatrixLine1
            // 
            this.AlarmMatrixLine1.ba_config = ((byte)(0));
            this.AlarmMatrixLine1.BackColor = System.Drawing.Color.White;
            this.AlarmMatrixLine1.Location = new System.Drawing.Point(3, 3);
            this.AlarmMatrixLine1.Name = "AlarmMatrixLine1";
            this.AlarmMatrixLine1.Selected = false;
            this.AlarmMatrixLine1.Size = new System.Drawing.Size(241, 39);
            this.AlarmMatrixLine1.TabIndex = 0;
            this.bApply.Click += new System.EventHandler(this.bApply_Click);
            // 
            // AlarmMatrix
            // 
            this.Controls.Add(this.Panel1);
            this.Name = "AlarmMatrix";
            this.Size = new System.Drawing.Size(334, 143);
            this.Panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
