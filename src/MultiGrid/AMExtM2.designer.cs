using System;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;

namespace DranoZa.MultiGrid
{
    [DesignerGenerated()]
    public class AMExtM2 : VarBase
    {
        public const int GROUP_MAP_LENGTH = 16;
        public const int GROUP_LENGTH = 17;

        internal AMExtM2Line AlarmMatrixLine3;
        internal AMExtM2Line AlarmMatrixLine2;
        internal AMExtM2Line AlarmMatrixLine1;
        internal RedButton bApply;
        internal Panel Panel1;

        readonly private List<AMExtM2Line> myLines = new List<AMExtM2Line>();

        public AMExtM2(Dt _var) : base(_var)
        {
            this.BackColor = Color.White;
            InitializeComponent();
            myLines.Add(AlarmMatrixLine1);
            myLines.Add(AlarmMatrixLine2);
            myLines.Add(AlarmMatrixLine3);
            AlarmMatrixLine1.prio = 1;
            AlarmMatrixLine2.prio = 2;
            AlarmMatrixLine3.prio = 3;
            EditMode = false;
            this.Height += 35;
            Panel1.Top = 35;
            Panel1.Left = 0;
        }

        public override bool EditMode
        {
            set
            {
                base.EditMode = value;
                Panel1.Enabled = value;
                AlarmMatrixLine1.EditMode = value;
                AlarmMatrixLine2.EditMode = value;
                AlarmMatrixLine3.EditMode = value;
                bApply.Visible = value;
            }
        }

        public override bool Selected
        {
            get => base.Selected;
            set
            {
                base.Selected = value;
                foreach (AMExtM2Line a in myLines)
                    a.ItemSelected = value;
            }
        }

        public override void UpdateVar()
        {
            BaConfig = myVar.MachineValue;
        }

        public byte[] BaConfig
        {
            get
            {
                byte[] ret = new byte[0];

                for (int i = 0; i <= 2; i++)
                    ret = Misc.BaConcat(ret, myLines[i].BaConfig);

                return ret;
            }

            set
            {
                if (value.Length != 3 * GROUP_LENGTH)
                {
                    Logger.Msg("invalid configuration length " + value.Length.ToString(), Logger.LogLevel.NOSAVE);
                    return;
                }

                for (int i = 0; i <= 2; i++)
                {
                    byte[] ba = Misc.Ba2ba(value, i * GROUP_LENGTH, (i + 1) * GROUP_LENGTH - 1);
                    myLines[i].BaConfig = ba;
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            DrawBasics(e.Graphics);
            base.OnPaint(e);
            e.Graphics.FillRectangle(Brushes.LightGray, 0, this.Height - 1, this.Width, 1);
            DrawDefaultDiffers(e.Graphics, myVar);
            DrawPrgState(e.Graphics);
        }

        private void BApply_Click(object sender, EventArgs e)
        {
            ((DtAlarmMSHEV)myVar).NewMachineValue = BaConfig;
            myVar.prgstate= myVar.IsDirty ? ProductIO.PRGSTATE.PENDING: ProductIO.PRGSTATE.IDLE;
            myVar.RaiseUserChanged();
        }

        [DebuggerNonUserCode()]
        private void InitializeComponent()
        {
            this.Panel1 = new System.Windows.Forms.Panel();
            this.AlarmMatrixLine3 = new AMExtM2Line();
            this.AlarmMatrixLine2 = new AMExtM2Line();
            this.bApply = new RedButton();
            this.AlarmMatrixLine1 = new AMExtM2Line();
            this.Panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Panel1
            // 
            this.Panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.Panel1.Controls.Add(this.AlarmMatrixLine3);
            this.Panel1.Controls.Add(this.AlarmMatrixLine2);
            this.Panel1.Controls.Add(this.bApply);
            this.Panel1.Controls.Add(this.AlarmMatrixLine1);
            this.Panel1.Location = new System.Drawing.Point(0, 0);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new System.Drawing.Size(714, 497);
            this.Panel1.TabIndex = 0;
            // 
            // AlarmMatrixLine3
            // 
            this.AlarmMatrixLine3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.AlarmMatrixLine3.BaConfig = new byte[GROUP_LENGTH];
            this.AlarmMatrixLine3.BackColor = System.Drawing.Color.White;
            this.AlarmMatrixLine3.Location = new System.Drawing.Point(3, 331);
            this.AlarmMatrixLine3.Name = "AlarmMatrixLine3";
            this.AlarmMatrixLine3.Selected = false;
            this.AlarmMatrixLine3.Size = new System.Drawing.Size(639, 158);
            this.AlarmMatrixLine3.TabIndex = 2;
            // 
            // AlarmMatrixLine2
            // 
            this.AlarmMatrixLine2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.AlarmMatrixLine2.BaConfig = new byte[GROUP_LENGTH];
            this.AlarmMatrixLine2.BackColor = System.Drawing.Color.White;
            this.AlarmMatrixLine2.Location = new System.Drawing.Point(3, 167);
            this.AlarmMatrixLine2.Name = "AlarmMatrixLine2";
            this.AlarmMatrixLine2.Selected = false;
            this.AlarmMatrixLine2.Size = new System.Drawing.Size(639, 158);
            this.AlarmMatrixLine2.TabIndex = 1;
            // 
            // bApply
            // 
            this.bApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bApply.BackColor = System.Drawing.Color.Red;
            this.bApply.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bApply.ForeColor = System.Drawing.Color.White;
            this.bApply.Location = new System.Drawing.Point(648, 3);
            this.bApply.Name = "bApply";
            this.bApply.Size = new System.Drawing.Size(63, 134);
            this.bApply.TabIndex = 4;
            this.bApply.Text = "✔";
            this.bApply.UseVisualStyleBackColor = false;
            this.bApply.Click += new System.EventHandler(this.BApply_Click);
            // 
            // AlarmMatrixLine1
            // 
            this.AlarmMatrixLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.AlarmMatrixLine1.BaConfig = new byte[GROUP_LENGTH];
            this.AlarmMatrixLine1.BackColor = System.Drawing.Color.White;
            this.AlarmMatrixLine1.Location = new System.Drawing.Point(3, 3);
            this.AlarmMatrixLine1.Name = "AlarmMatrixLine1";
            this.AlarmMatrixLine1.Selected = false;
            this.AlarmMatrixLine1.Size = new System.Drawing.Size(639, 158);
            this.AlarmMatrixLine1.TabIndex = 0;
            // 
            // AMExtM2
            // 
            this.Controls.Add(this.Panel1);
            this.Name = "AMExtM2";
            this.Size = new System.Drawing.Size(717, 500);
            this.Panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
