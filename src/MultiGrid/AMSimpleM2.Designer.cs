using System;
using System.Collections.Generic;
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
    public class AMSimpleM2 : VarBase
    {
        public AMSimpleM2(Dt _var) : base(_var)
        {
            this.BackColor = Color.White;
            this.InitializeComponent();
            this.gLines.Add(new AMSimpleM2Line(), 0);
            this.gLines.Add(new AMSimpleM2Line(), 0);
            this.gLines.Add(new AMSimpleM2Line(), 0);
            this.EditMode = false;
            this.Panel1.Top = 35;
            this.Panel1.Left = 0;
            this.Height += 35;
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
            this.ItemsSelector1.Clear();
            this.BaConfig = this.myVar.MachineValue;
            for (byte a = G.M2_MIN_ADDR; a <= G.M2_MAX_ADDR; a = checked((byte)(a + 1)))
            {
                P_4_base node = G.iSbusBasic.get_node(a);
                bool isAssigned = Misc.IsNodemapSet(this.groupmap, checked(a - 1));
                if (node != null || isAssigned)
                {
                    if (isAssigned || node.Minor == 2)
                    {
                        SelectorItem row = new SelectorItem(a);
                        this.ItemsSelector1.gSource.Add(row, 0);
                        if (Misc.IsNodemapSet(this.groupmap, checked(a - 1)))
                        {
                            this.ItemsSelector1.gAssigned.Add(new SelectorItem(row), 0);
                        }
                    }
                }
            }
        }

        private byte ToLineNrSimple(byte cfg)
        {
            switch (cfg)
            {
                case 1:
                {
                    return 1;
                }
                case 2:
                {
                    return 2;
                }
                case 4:
                {
                    return 3;
                }
                default:
                {
                    return 1;
                }
            }
        }

        private byte ToLineNr(byte cfg, List<byte> blocked)
        {
            byte nr = this.ToLineNrSimple(cfg);

            const byte lastLineNumber = 3;
            if (!blocked.Contains(nr))
            {
                return nr;
            }

            nr = 1;
            while ((int)nr <= lastLineNumber)
            {
                if (!blocked.Contains(nr))
                {
                    return nr;
                }
                nr = checked((byte)(nr + 1));
            }

            return lastLineNumber;
        }

        public byte[] BaConfig
        {
            get
            {
                int endIdx = Information.UBound(this.groupmap, 1);

                int num = 0;
                while (num <= endIdx)
                {
                    this.groupmap[num] = 0;
                    num = checked(num + 1);
                }

                foreach (Grid gr in this.ItemsSelector1.gAssigned.Rows)
                {
                    SelectorItem row = (SelectorItem)gr;
                    int addr = row.addr;
                    if (addr >= G.M2_MIN_ADDR && addr <= G.M2_MAX_ADDR)
                    {
                        Misc.SetBitmap(this.groupmap, checked(addr - 1), 0);
                    }
                    else
                    {
                        Logger.Msg("panic, skipping " + addr.ToString(), Logger.LogLevel.NOSAVE);
                    }
                }
                byte[] res = new byte[checked(3 * 16 + 3 - 1 +1)];
                for (int i = 0; i <= 2; i = checked(i + 1))
                {
                    res[checked(i * 17)] = checked((byte)((checked((int)Math.Round(Conversion.Int(Conversion.Int(Math.Pow(2.0, checked(((AMSimpleM2Line)this.gLines.Rows[i]).Nr - 1))))) | (((AMSimpleM2Line)this.gLines.Rows[i]).FlClose ? 128 : 0)))));
                    Misc.BaCopy(res, checked(i * 17 + 1), this.groupmap, 0, 16);
                }
                return res;
            }
            set
            {
                Misc.BaCopy(this.groupmap, 0, value, 1, 16);
                List<byte> blocked = new List<byte>();
                for (int i = 0; i <= 2; i = checked(i + 1))
                {
                    blocked.Add(this.ToLineNr(checked((byte)Conversion.Int(Conversion.Int(value[checked(i * 17)] & 7))), blocked));
                    ((AMSimpleM2Line)this.gLines.Rows[i]).Nr = blocked[i];
                    ((AMSimpleM2Line)this.gLines.Rows[i]).FlClose = ((value[checked(i * 17)] & 128) == 128);
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            this.DrawBasics(e.Graphics);
            base.OnPaint(e);
            e.Graphics.FillRectangle(Brushes.LightGray, 0, this.Height - 1, this.Width, 1);
            this.DrawDefaultDiffers(e.Graphics, this.myVar);
            this.DrawPrgState(e.Graphics);
        }

        private void BApply_Click(object sender, EventArgs e)
        {
            ((DtAlarmSimpleMSHEV)this.myVar).NewMachineValue = this.BaConfig;
            this.myVar.prgstate = this.myVar.IsDirty ? ProductIO.PRGSTATE.PENDING : ProductIO.PRGSTATE.IDLE;
            this.myVar.RaiseUserChanged();
        }

        private void BUp_Click(object sender, EventArgs e)
        {
            if (this.gLines.SelectedRow is AMSimpleM2Line selectedRow && selectedRow.Index != 0)
            {
                selectedRow.SwapWith(this.gLines.Rows[selectedRow.Index - 1]); // previous
            }
        }

        private void BDown_Click(object sender, EventArgs e)
        {
            if (this.gLines.SelectedRow is AMSimpleM2Line selectedRow && selectedRow.Index != 2)
            {
                selectedRow.SwapWith(this.gLines.Rows[selectedRow.Index + 1]); // next
            }
        }

        private byte[] groupmap = new byte[16];

        [AccessedThroughProperty("Panel1")]
        private Panel _Panel1;
        
        internal Panel Panel1
        {
            [DebuggerNonUserCode]
            get => this._Panel1;
        }

        [AccessedThroughProperty("Label3")]
        private Label _Label3;

        [AccessedThroughProperty("Label2")]
        private Label _Label2;

        [AccessedThroughProperty("Label1")]
        private Label _Label1;

        [AccessedThroughProperty("gLines")]
        private Grid _gLines;

        [AccessedThroughProperty("bDown")]
        private RedButton _bDown;

        [AccessedThroughProperty("bUp")]
        private RedButton _bUp;

        [AccessedThroughProperty("ItemsSelector1")]
        private ItemsSelector _ItemsSelector1;

        [AccessedThroughProperty("bApply")]
        private RedButton _bApply;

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

        internal RedButton bDown
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode]
            get => this._bDown;
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode]
            set
            {
                EventHandler value2 = new EventHandler(this.BDown_Click);
                if (this._bDown != null)
                {
                    this._bDown.Click -= value2;
                }
                this._bDown = value;
                if (this._bDown != null)
                {
                    this._bDown.Click += value2;
                }
            }
        }

        internal RedButton bUp
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode]
            get => this._bUp;
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode]
            set
            {
                EventHandler value2 = new EventHandler(this.BUp_Click);
                if (this._bUp != null)
                {
                    this._bUp.Click -= value2;
                }
                this._bUp = value;
                if (this._bUp != null)
                {
                    this._bUp.Click += value2;
                }
            }
        }

        internal Grid gLines
        {
            [DebuggerNonUserCode]
            get => this._gLines;
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode]
            set
            {
                this._gLines = value;
            }
        }

        internal Label Label3
        {
            [DebuggerNonUserCode]
            get => this._Label3;
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode]
            set
            {
                this._Label3 = value;
            }
        }

        internal Label Label2
        {
            [DebuggerNonUserCode]
            get => this._Label2;
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode]
            set
            {
                this._Label2 = value;
            }
        }

        internal Label Label1
        {
            [DebuggerNonUserCode]
            get => this._Label1;
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode]
            set
            {
                this._Label1 = value;
            }
        }

        [DebuggerNonUserCode]
        private void InitializeComponent()
        {
            this._Panel1 = new System.Windows.Forms.Panel();
            this.Label3 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.Label1 = new System.Windows.Forms.Label();
            this.gLines = new DranoZa.MultiGrid.Grid();
            this.bDown = new DranoZa.RedButton();
            this.bUp = new DranoZa.RedButton();
            this.ItemsSelector1 = new DranoZa.ItemsSelector();
            this.bApply = new DranoZa.RedButton();
            this.Panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Panel1
            // 
            this.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.Panel1.Controls.Add(this.Label3);
            this.Panel1.Controls.Add(this.Label2);
            this.Panel1.Controls.Add(this.Label1);
            this.Panel1.Controls.Add(this.gLines);
            this.Panel1.Controls.Add(this.bDown);
            this.Panel1.Controls.Add(this.bUp);
            this.Panel1.Controls.Add(this.ItemsSelector1);
            this.Panel1.Controls.Add(this.bApply);
            this.Panel1.Location = new System.Drawing.Point(3, 3);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new System.Drawing.Size(598, 288);
            this.Panel1.TabIndex = 0;
            // 
            // Label3
            // 
            this.Label3.AutoSize = true;
            this.Label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Label3.Location = new System.Drawing.Point(17, 79);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(22, 20);
            this.Label3.TabIndex = 68;
            this.Label3.Text = "3.";
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Label2.Location = new System.Drawing.Point(17, 45);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(22, 20);
            this.Label2.TabIndex = 67;
            this.Label2.Text = "2.";
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Label1.Location = new System.Drawing.Point(17, 11);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(22, 20);
            this.Label1.TabIndex = 66;
            this.Label1.Text = "1.";
            // 
            // gLines
            // 
            this.gLines.AutoScroll = true;
            this.gLines.BackColor = System.Drawing.SystemColors.Control;
            this.gLines.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gLines.Location = new System.Drawing.Point(41, 3);
            this.gLines.Name = "gLines";
            this.gLines.Selected = false;
            this.gLines.Size = new System.Drawing.Size(209, 119);
            this.gLines.TabIndex = 65;
            // 
            // bDown
            // 
            this.bDown.BackColor = System.Drawing.Color.Red;
            this.bDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bDown.ForeColor = System.Drawing.Color.White;
            this.bDown.Location = new System.Drawing.Point(256, 45);
            this.bDown.Name = "bDown";
            this.bDown.Size = new System.Drawing.Size(35, 36);
            this.bDown.TabIndex = 64;
            this.bDown.Text = "↓";
            this.bDown.UseVisualStyleBackColor = false;
            // 
            // bUp
            // 
            this.bUp.BackColor = System.Drawing.Color.Red;
            this.bUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bUp.ForeColor = System.Drawing.Color.White;
            this.bUp.Location = new System.Drawing.Point(256, 3);
            this.bUp.Name = "bUp";
            this.bUp.Size = new System.Drawing.Size(35, 36);
            this.bUp.TabIndex = 63;
            this.bUp.Text = "↑";
            this.bUp.UseVisualStyleBackColor = false;
            // 
            // ItemsSelector1
            // 
            this.ItemsSelector1.Location = new System.Drawing.Point(41, 133);
            this.ItemsSelector1.Name = "ItemsSelector1";
            this.ItemsSelector1.Size = new System.Drawing.Size(478, 152);
            this.ItemsSelector1.TabIndex = 62;
            // 
            // bApply
            // 
            this.bApply.BackColor = System.Drawing.Color.Red;
            this.bApply.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bApply.ForeColor = System.Drawing.Color.White;
            this.bApply.Location = new System.Drawing.Point(519, 3);
            this.bApply.Name = "bApply";
            this.bApply.Size = new System.Drawing.Size(75, 81);
            this.bApply.TabIndex = 4;
            this.bApply.Text = "✔";
            this.bApply.UseVisualStyleBackColor = false;
            // 
            // AMSimpleM2
            // 
            this.Controls.Add(this.Panel1);
            this.Name = "AMSimpleM2";
            this.Size = new System.Drawing.Size(604, 294);
            this.Panel1.ResumeLayout(false);
            this.Panel1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
