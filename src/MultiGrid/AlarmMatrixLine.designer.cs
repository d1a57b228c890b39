using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Drawing;
using System.Windows.Forms;
using MessageBox = System.Windows.Forms.MessageBox;

namespace DranoZa.MultiGrid
{
    // AlarmMatrixLine is a line grid that is used to show 1 line of
    // the alarm matrix content.
    //
    [DesignerGenerated()]
    public class AlarmMatrixLine : Grid
    {
        private byte bconfig;
        public Byte prio;

        internal Label lPrio;
        internal PictureBox l1;
        internal PictureBox l2;
        internal PictureBox l3;
        internal CheckBox cbClose;

        public AlarmMatrixLine()
        {
            InitializeComponent();
        }

        private bool is_bitset(byte src, byte bnr)
        {
            return ((src & (1 << bnr)) == (1 << bnr));
        }

        private void bit_update(ref byte dst, byte bnr, bool flSet)
        {
            if (flSet)
                dst |= (byte)(1 << bnr);
            else
                dst &= (byte)((1 << bnr) ^ 0xff);
        }

        bool fl_l1
        {
            get { return (is_bitset(bconfig, 0)); }
            set { bit_update(ref bconfig, 0, value); }
        }
        bool fl_l2
        {
            get { return (is_bitset(bconfig, 1)); }
            set { bit_update(ref bconfig, 1, value); }
        }
        bool fl_l3
        {
            get { return (is_bitset(bconfig, 2)); }
            set { bit_update(ref bconfig, 2, value); }
        }
        bool fl_close
        {
            get { return (is_bitset(bconfig, 7)); }
            set { bit_update(ref bconfig, 7, value); }
        }
        public byte ba_config
        {
            get
            {
                Logger.Msg("bconfig = " + bconfig.ToString("X"), Logger.LogLevel.NOSAVE);
                return (bconfig);
            }
            set
            {
                bconfig = value;
                update_all();
            }
        }
        public bool editMode
        {
            set
            {
                this.Enabled = value;
            }
        }
        public bool itemSelected
        {
            set
            {
                this.BackColor = value ? G.ColorItemSelected : Color.Transparent;
            }
        }
        private void update_l1()
        {
            l1.Image = (Image)(fl_l1 ? Resources.mshev_a1 : Misc.ChangeOpacity(Resources.mshev_r1, 0.5f));
        }
        private void update_l2()
        {
            l2.Image = (Image)(fl_l2 ? Resources.mshev_a2 : Misc.ChangeOpacity(Resources.mshev_r2, 0.5f));
        }
        private void update_l3()
        {
            l3.Image = (Image)(fl_l3 ? Resources.mshev_a3 : Misc.ChangeOpacity(Resources.mshev_r3, 0.5f));
        }
        private void update_op()
        {
            cbClose.Checked = ((bconfig & (byte)0x80) == 0x80);
        }
        private void update_all()
        {
            update_l1();
            update_l2();
            update_l3();
            update_op();
        }

        private void l1_Click(System.Object sender, System.EventArgs e)
        {
            fl_l1 = !fl_l1;
            update_l1();
        }

        private void l2_Click(System.Object sender, System.EventArgs e)
        {
            fl_l2 = !fl_l2;
            update_l2();
        }

        private void l3_Click(System.Object sender, System.EventArgs e)
        {
            fl_l3 = !fl_l3;
            update_l3();
        }

        private void cbOperation_SelectedIndexChanged(object sender, EventArgs e)
        {
            fl_close = cbClose.Checked;
            update_op_text();
        }

        private void AlarmMatrixLine_Load(object sender, EventArgs e)
        {
            update_op_text();
            lPrio.Text = prio.ToString() + ".";
            update_all();
            BackColor = Color.Transparent;
        }

        private void update_op_text()
        {
            if (cbClose.Checked)
                cbClose.Text = L10n.L("_CLOSE_SHORT");
            else
                cbClose.Text = L10n.L("_OPEN_SHORT");

        }

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.l3 = new System.Windows.Forms.PictureBox();
            this.l2 = new System.Windows.Forms.PictureBox();
            this.l1 = new System.Windows.Forms.PictureBox();
            this.lPrio = new System.Windows.Forms.Label();
            this.cbClose = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.l3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.l2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.l1)).BeginInit();
            this.SuspendLayout();
            // 
            // l3
            // 
            this.l3.Location = new System.Drawing.Point(107, 3);
            this.l3.Name = "l3";
            this.l3.Size = new System.Drawing.Size(32, 32);
            this.l3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.l3.TabIndex = 4;
            this.l3.TabStop = false;
            this.l3.Click += new System.EventHandler(this.l3_Click);
            // 
            // l2
            // 
            this.l2.Location = new System.Drawing.Point(69, 3);
            this.l2.Name = "l2";
            this.l2.Size = new System.Drawing.Size(32, 32);
            this.l2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.l2.TabIndex = 3;
            this.l2.TabStop = false;
            this.l2.Click += new System.EventHandler(this.l2_Click);
            // 
            // l1
            // 
            this.l1.Location = new System.Drawing.Point(31, 3);
            this.l1.Name = "l1";
            this.l1.Size = new System.Drawing.Size(32, 32);
            this.l1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.l1.TabIndex = 2;
            this.l1.TabStop = false;
            this.l1.Click += new System.EventHandler(this.l1_Click);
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
            // cbClose
            // 
            this.cbClose.Appearance = System.Windows.Forms.Appearance.Button;
            this.cbClose.BackColor = System.Drawing.Color.Red;
            this.cbClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbClose.ForeColor = System.Drawing.Color.White;
            this.cbClose.Location = new System.Drawing.Point(157, 3);
            this.cbClose.Name = "cbClose";
            this.cbClose.Size = new System.Drawing.Size(81, 32);
            this.cbClose.TabIndex = 5;
            this.cbClose.Text = "OP";
            this.cbClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbClose.UseVisualStyleBackColor = false;
            this.cbClose.CheckedChanged += new System.EventHandler(this.cbOperation_SelectedIndexChanged);
            // 
            // AlarmMatrixLine
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.cbClose);
            this.Controls.Add(this.l3);
            this.Controls.Add(this.l2);
            this.Controls.Add(this.l1);
            this.Controls.Add(this.lPrio);
            this.Name = "AlarmMatrixLine";
            this.Size = new System.Drawing.Size(241, 39);
            this.Load += new System.EventHandler(this.AlarmMatrixLine_Load);
            ((System.ComponentModel.ISupportInitialize)(this.l3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.l2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.l1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
