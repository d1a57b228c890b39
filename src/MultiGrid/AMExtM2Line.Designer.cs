using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Windows.Forms;
using DranoZa;

namespace DranoZa.MultiGrid
{
    [DesignerGenerated]
    public class AMExtM2Line : Grid
    {
        [AccessedThroughProperty("lPrio")]
        private System.Windows.Forms.Label _lPrio;

        [AccessedThroughProperty("l1")]
        private System.Windows.Forms.PictureBox _l1;

        [AccessedThroughProperty("l2")]
        private System.Windows.Forms.PictureBox _l2;

        [AccessedThroughProperty("l3")]
        private System.Windows.Forms.PictureBox _l3;

        [AccessedThroughProperty("cbClose")]
        private System.Windows.Forms.CheckBox _cbClose;

        [AccessedThroughProperty("lHE")]
        private System.Windows.Forms.Label _lHE;

        [AccessedThroughProperty("lSD")]
        private System.Windows.Forms.Label _lSD;

        [AccessedThroughProperty("lFAS")]
        private System.Windows.Forms.Label _lFAS;

        [AccessedThroughProperty("ItemsSelector1")]
        private ItemsSelector _ItemsSelector1;

        private byte bconfig = 0;
        public byte prio = 0;

        private byte[] groupmap = new byte[AMExtM2.GROUP_MAP_LENGTH];

        private bool noRA1Events = false;

        public AMExtM2Line() : base()
        {
            this.InitializeComponent();
        }

        protected override void Relocalize()
        {
            lHE.Text = L10n.L("HE");
            lSD.Text = L10n.L("SD");
            lFAS.Text = L10n.L("FAS");
        }

        private bool IsBitSet(byte src, byte bnr)
        {
            return (src & checked(1 << bnr)) == checked(1 << bnr);
        }

        private void BitUpdate(ref byte dst, byte bnr, bool flSet)
        {
            if (flSet)
            {
                dst = checked((byte)(dst | checked((byte)(1 << bnr))));
            }
            else
            {
                dst = checked((byte)(dst & checked((byte)(1 << bnr ^ 255))));
            }
        }

        private bool FlL1
        {
            get => this.IsBitSet(this.bconfig, 0);
            set => this.BitUpdate(ref this.bconfig, 0, value);
        }

        private bool FlL2
        {
            get => this.IsBitSet(this.bconfig, 1);
            set => this.BitUpdate(ref this.bconfig, 1, value);
        }

        private bool FlL3
        {
            get => this.IsBitSet(this.bconfig, 2);
            set => this.BitUpdate(ref this.bconfig, 2, value);
        }

        private bool FlClose
        {
            get => this.IsBitSet(this.bconfig, 7);
            set => this.BitUpdate(ref this.bconfig, 7, value);
        }

        public byte[] BaConfig
        {
            get
            {
                Logger.Msg("bconfig = " + bconfig.ToString("X2"), Logger.LogLevel.NOSAVE);
                int endIdx = Information.UBound(this.groupmap, 1);

                for (int num = 0; num <= endIdx; num = checked(num + 1))
                {
                    this.groupmap[num] = 0;
                }

                foreach (Grid gr in this.ItemsSelector1.gAssigned.Rows)
                {
                    SelectorItem row = (SelectorItem)gr;
                    int addr = row.addr;
                    if (addr >= G.M2_MIN_ADDR && addr <= G.M2_MAX_ADDR)
                    {
                        Misc.SetBitmap(this.groupmap, checked(addr - 1), (byte)0);
                    }
                    else
                    {
                        Logger.Msg("panic, skipping " + addr.ToString(), Logger.LogLevel.NOSAVE);
                    }
                }
                return Misc.BaConcat(new byte[][] { new byte[] { this.bconfig }, this.groupmap });
            }
            set
            {
                if (value.Length != AMExtM2.GROUP_LENGTH)
                    return;
                Logger.Msg("setting " + Misc.Hexdump(value), Logger.LogLevel.NOSAVE);
                this.bconfig = value[0];
                this.groupmap = Misc.Ba2ba(value, 1, 16);
                this.UpdateAll();
            }
        }

        public bool EditMode
        {
            set
            {
                this.Enabled = value;
            }
        }

        public bool ItemSelected
        {
            set
            {
                this.BackColor = (!value ? Color.Transparent : G.ColorItemSelected);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.lPrio.Text = checked((int)this.prio).ToString() + ".";
            this.UpdateAll();
        }

        private void UpdateL1()
        {
            this.l1.Image = this.FlL1 ? (Image)Resources.mshev_a1 : Misc.ChangeOpacity(Resources.mshev_r1, 0.5f);
        }

        private void UpdateL2()
        {
            this.l2.Image = (this.FlL2 ? (Image)Resources.mshev_a2 : Misc.ChangeOpacity(Resources.mshev_r2, 0.5f));
        }

        private void UpdateL3()
        {
            this.l3.Image = (this.FlL3 ? (Image)Resources.mshev_a3 : Misc.ChangeOpacity(Resources.mshev_r3, 0.5f));
        }

        private void UpdateOp()
        {
            this.cbClose.Checked = this.FlClose;
        }

        private void UpdateNodemap()
        {
            this.ItemsSelector1.gSource.Clear();
            this.ItemsSelector1.gAssigned.Clear();

            for (byte addr = G.M2_MIN_ADDR; addr <= G.M2_MAX_ADDR; addr = checked((byte)(addr + 1)))
            {
                P_4_base node = G.iSbusBasic.get_node(addr);
                bool flag = Misc.IsNodemapSet(this.groupmap, checked(addr - 1));
                if (node != null || flag)
                {
                    if (flag || node.Minor == 2)
                    {
                        SelectorItem row = new SelectorItem(addr);
                        this.ItemsSelector1.gSource.Add(row, 0);
                        if (Misc.IsNodemapSet(this.groupmap, checked(addr - 1)))
                        {
                            this.ItemsSelector1.gAssigned.Add(new SelectorItem(row), 0);
                        }
                    }
                }
            }
        }

        private void UpdateAll()
        {
            this.UpdateL1();
            this.UpdateL2();
            this.UpdateL3();
            this.UpdateOp();
            this.UpdateNodemap();
        }

        private void L1_Click(object sender, EventArgs e)
        {
            this.FlL1 = !this.FlL1;
            this.UpdateL1();
        }

        private void L2_Click(object sender, EventArgs e)
        {
            this.FlL2 = !this.FlL2;
            this.UpdateL2();
        }

        private void L3_Click(object sender, EventArgs e)
        {
            this.FlL3 = !this.FlL3;
            this.UpdateL3();
        }

        private void CbOperation_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.FlClose = this.cbClose.Checked;
            this.UpdateOpText();
        }

        private void CbRA1Close_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.noRA1Events)
            {
            }
        }

        private void AlarmMatrixLine_Load(object sender, EventArgs e)
        {
            this.BackColor = Color.Transparent;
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

        internal System.Windows.Forms.Label lPrio
        {
            [DebuggerNonUserCode]
            get => this._lPrio;
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode]
            set
            {
                this._lPrio = value;
            }
        }

        internal System.Windows.Forms.PictureBox l1
        {
            [DebuggerNonUserCode]
            get => this._l1;
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode]
            set
            {
                this._l1 = value;
            }
        }

        internal System.Windows.Forms.PictureBox l2
        {
            [DebuggerNonUserCode]
            get => this._l2;
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode]
            set
            {
                this._l2 = value;
            }
        }

        internal System.Windows.Forms.PictureBox l3
        {
            [DebuggerNonUserCode]
            get => this._l3;
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode]
            set
            {
                this._l3 = value;
            }
        }

        internal System.Windows.Forms.CheckBox cbClose
        {
            [DebuggerNonUserCode]
            get => this._cbClose;
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode]
            set
            {
                this._cbClose = value;
            }
        }

        internal System.Windows.Forms.Label lHE
        {
            [DebuggerNonUserCode]
            get => this._lHE;
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode]
            set
            {
                this._lHE = value;
            }
        }

        internal System.Windows.Forms.Label lSD
        {
            [DebuggerNonUserCode]
            get => this._lSD;
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode]
            set
            {
                this._lSD = value;
            }
        }

        internal System.Windows.Forms.Label lFAS
        {
            [DebuggerNonUserCode]
            get => this._lFAS;
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode]
            set
            {
                this._lFAS = value;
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

        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.cbClose = new System.Windows.Forms.CheckBox();
            this.l3 = new System.Windows.Forms.PictureBox();
            this.l2 = new System.Windows.Forms.PictureBox();
            this.l1 = new System.Windows.Forms.PictureBox();
            this.lPrio = new System.Windows.Forms.Label();
            this.lHE = new System.Windows.Forms.Label();
            this.lSD = new System.Windows.Forms.Label();
            this.lFAS = new System.Windows.Forms.Label();
            this.ItemsSelector1 = new DranoZa.ItemsSelector();
            ((System.ComponentModel.ISupportInitialize)(this.l3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.l2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.l1)).BeginInit();
            this.SuspendLayout();
            // 
            // cbClose
            // 
            this.cbClose.Appearance = System.Windows.Forms.Appearance.Button;
            this.cbClose.BackColor = System.Drawing.Color.Red;
            this.cbClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbClose.ForeColor = System.Drawing.Color.White;
            this.cbClose.Location = new System.Drawing.Point(31, 63);
            this.cbClose.Name = "cbClose";
            this.cbClose.Size = new System.Drawing.Size(108, 32);
            this.cbClose.TabIndex = 5;
            this.cbClose.Text = "OP";
            this.cbClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbClose.UseVisualStyleBackColor = false;
            this.cbClose.CheckedChanged += new System.EventHandler(this.CbOperation_SelectedIndexChanged);
            // 
            // l3
            // 
            this.l3.Location = new System.Drawing.Point(107, 25);
            this.l3.Name = "l3";
            this.l3.Size = new System.Drawing.Size(32, 32);
            this.l3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.l3.TabIndex = 4;
            this.l3.TabStop = false;
            this.l3.Click += new System.EventHandler(this.L3_Click);
            // 
            // l2
            // 
            this.l2.Location = new System.Drawing.Point(69, 25);
            this.l2.Name = "l2";
            this.l2.Size = new System.Drawing.Size(32, 32);
            this.l2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.l2.TabIndex = 3;
            this.l2.TabStop = false;
            this.l2.Click += new System.EventHandler(this.L2_Click);
            // 
            // l1
            // 
            this.l1.Location = new System.Drawing.Point(31, 25);
            this.l1.Name = "l1";
            this.l1.Size = new System.Drawing.Size(32, 32);
            this.l1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.l1.TabIndex = 2;
            this.l1.TabStop = false;
            this.l1.Click += new System.EventHandler(this.L1_Click);
            // 
            // lPrio
            // 
            this.lPrio.AutoSize = true;
            this.lPrio.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lPrio.Location = new System.Drawing.Point(3, 7);
            this.lPrio.Name = "lPrio";
            this.lPrio.Size = new System.Drawing.Size(22, 20);
            this.lPrio.TabIndex = 0;
            this.lPrio.Text = "1.";
            // 
            // lHE
            // 
            this.lHE.Location = new System.Drawing.Point(31, 7);
            this.lHE.Name = "lHE";
            this.lHE.Size = new System.Drawing.Size(32, 13);
            this.lHE.TabIndex = 58;
            this.lHE.Text = "HE";
            this.lHE.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lSD
            // 
            this.lSD.Location = new System.Drawing.Point(69, 7);
            this.lSD.Name = "lSD";
            this.lSD.Size = new System.Drawing.Size(32, 13);
            this.lSD.TabIndex = 59;
            this.lSD.Text = "SD";
            this.lSD.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lFAS
            // 
            this.lFAS.Location = new System.Drawing.Point(107, 7);
            this.lFAS.Name = "lFAS";
            this.lFAS.Size = new System.Drawing.Size(32, 13);
            this.lFAS.TabIndex = 60;
            this.lFAS.Text = "FAS";
            this.lFAS.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // ItemsSelector1
            // 
            this.ItemsSelector1.Location = new System.Drawing.Point(156, 7);
            this.ItemsSelector1.Name = "ItemsSelector1";
            this.ItemsSelector1.Size = new System.Drawing.Size(478, 152);
            this.ItemsSelector1.TabIndex = 61;
            // 
            // AMExtM2Line
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.ItemsSelector1);
            this.Controls.Add(this.lFAS);
            this.Controls.Add(this.lSD);
            this.Controls.Add(this.lHE);
            this.Controls.Add(this.cbClose);
            this.Controls.Add(this.l3);
            this.Controls.Add(this.l2);
            this.Controls.Add(this.l1);
            this.Controls.Add(this.lPrio);
            this.Name = "AMExtM2Line";
            this.Size = new System.Drawing.Size(637, 161);
            this.Load += new System.EventHandler(this.AlarmMatrixLine_Load);
            ((System.ComponentModel.ISupportInitialize)(this.l3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.l2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.l1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
