using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic.CompilerServices;
using System.Windows.Forms;
using DranoZa;

namespace DranoZa.MultiGrid
{
    [DesignerGenerated]
    public class GrouppedSI : VarBase
    {
        public GrouppedSI(Dt _var) : base(_var)
        {
            this.BackColor = Color.White;
            this.InitializeComponent();
            this.bApply.Visible = this.fl_edit;
            this.Height = this.Panel1.Height + 35;
        }

        public override bool EditMode
        {
            set
            {
                base.EditMode = value;
                this.Panel1.Enabled = value;
                this.bApply.Visible = value;
            }
        }

        public override bool Selected
        {
            get => base.Selected;
            set
            {
                base.Selected = value;
                this.BackColor = (value ? G.ColorItemSelected : G.ColorItemNormal);
            }
        }

        public override void UpdateVar()
        {
            this.ItemsSelector1.gSource.Clear();
            this.ItemsSelector1.gAssigned.Clear();

            for (byte a = G.M2_MIN_ADDR; a <= G.M2_MAX_ADDR; a = checked((byte)(a + 1)))
            {
                P_4_base node = G.iSbusBasic.get_node(a);
                bool isAssigned = Misc.IsNodemapSet(this.myVar.MachineValue, checked(a - 1));

                if (node == null && !isAssigned) continue;

                if (isAssigned || node.Minor == 2)
                {
                    SelectorItem p = new SelectorItem(a);
                    ItemsSelector1.gSource.Add(p, -1);
                
                    if (isAssigned)
                        ItemsSelector1.gAssigned.Add(new SelectorItem(p), -1);
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            this.Panel1.Top = 35;
            this.Panel1.Left = 35;
            this.DrawBasics(e.Graphics);
            base.OnPaint(e);
            e.Graphics.FillRectangle(Brushes.LightGray, 0, this.Height - 1, this.Width, 1);
            this.DrawDefaultDiffers(e.Graphics, this.myVar);
            this.DrawPrgState(e.Graphics);
        }

        private void BApply_Click(object sender, EventArgs e)
        {
            byte[] buffa = new byte[15 + 1];
            foreach (Grid g in this.ItemsSelector1.gAssigned.Rows)
            {
                SelectorItem row = (SelectorItem)g;
                int num = checked(row.addr);
                if (num >= G.M2_MIN_ADDR && num <= G.M2_MAX_ADDR)
                {
                    Misc.SetBitmap(buffa,checked(num - 1), 0);
                }
                else
                {
                    Logger.Msg("panic, skipping " + num.ToString(), Logger.LogLevel.NOSAVE);
                }
            }
            
            ((DtBA)this.myVar).NewMachineValue = buffa;
            this.myVar.prgstate = this.myVar.IsDirty ? ProductIO.PRGSTATE.PENDING : ProductIO.PRGSTATE.IDLE;
            this.myVar.RaiseUserChanged();
        }

        private void GroupSelect_Load(object sender, EventArgs e)
        {
            this.EditMode = false;
        }

        [AccessedThroughProperty("Panel1")]
        private Panel _Panel1;

        internal Panel Panel1
        {
            [DebuggerNonUserCode]
            get => this._Panel1;
        }

        [AccessedThroughProperty("bApply")]
        private RedButton _bApply;

        [AccessedThroughProperty("ItemsSelector1")]
        private ItemsSelector _ItemsSelector1;

        internal RedButton bApply
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode]
            get => this._bApply;
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode]
            set
            {
                EventHandler value2 = new EventHandler(this.BApply_Click);
                if (this._bApply != null)
                {
                    this._bApply.Click -= value2;
                }
                this._bApply = value;
                if (this._bApply != null)
                {
                    this._bApply.Click += value2;
                }
            }
        }

        internal ItemsSelector ItemsSelector1
        {
            [DebuggerNonUserCode]
            get => this._ItemsSelector1;
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode]
            set
            {
                this._ItemsSelector1 = value;
            }
        }

        [DebuggerNonUserCode]
        private void InitializeComponent()
        {
            this._Panel1 = new System.Windows.Forms.Panel();
            this.ItemsSelector1 = new DranoZa.ItemsSelector();
            this.bApply = new DranoZa.RedButton();
            this.Panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Panel1
            // 
            this.Panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.Panel1.Controls.Add(this.ItemsSelector1);
            this.Panel1.Controls.Add(this.bApply);
            this.Panel1.Location = new System.Drawing.Point(3, 3);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new System.Drawing.Size(566, 158);
            this.Panel1.TabIndex = 0;
            // 
            // ItemsSelector1
            // 
            this.ItemsSelector1.Location = new System.Drawing.Point(3, 3);
            this.ItemsSelector1.Name = "ItemsSelector1";
            this.ItemsSelector1.Size = new System.Drawing.Size(478, 152);
            this.ItemsSelector1.TabIndex = 5;
            // 
            // bApply
            // 
            this.bApply.BackColor = System.Drawing.Color.Red;
            this.bApply.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bApply.ForeColor = System.Drawing.Color.White;
            this.bApply.Location = new System.Drawing.Point(487, 3);
            this.bApply.Name = "bApply";
            this.bApply.Size = new System.Drawing.Size(75, 78);
            this.bApply.TabIndex = 4;
            this.bApply.Text = "✔";
            this.bApply.UseVisualStyleBackColor = false;
            // 
            // GrouppedSI
            // 
            this.Controls.Add(this.Panel1);
            this.Name = "GrouppedSI";
            this.Size = new System.Drawing.Size(572, 164);
            this.Load += new System.EventHandler(this.GroupSelect_Load);
            this.Panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
