using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using MessageBox = System.Windows.Forms.MessageBox;

namespace DranoZa.MultiGrid
{
    /// <summary>
    /// ActuatorControl is an editable representation of the Actuator (value)
    /// </summary>
    public partial class ActuatorControl : VarBase
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox cbSilent;
        private System.Windows.Forms.TrackBar tbGoto;

        #region UI Designer

        internal RedButton bGoto;
        internal RedButton bClose;
        internal RedButton bStop;
        internal RedButton bOpen;

        public ActuatorControl(Dt myVar) : base(myVar)
        {
            InitializeComponent();
            Selected = false;
        }

        // suppose a command that is sent with silent bit high
        // we append the 3rd bit (set to 1).
        private byte GetCmd(byte basecmd)
        {
            if (!cbSilent.Checked)
                return(basecmd);

            return((byte)(basecmd | 0x08));
        }

        void BStopClick(object sender, EventArgs e)
        {
            G.SBusIO.Send(new SlinkPacket(G.iSBusApp.current_product.address, (byte)13,
                                          new byte[]  { (byte)0x03},
                                          null, null));
        }

        void BOpenClick(object sender, EventArgs e)
        {
            G.SBusIO.Send(new SlinkPacket(G.iSBusApp.current_product.address, (byte)13,
                                          new byte[] { GetCmd(0x01)},
                                          null, null));
        }

        void BCloseClick(object sender, EventArgs e)
        {
            G.SBusIO.Send(new SlinkPacket(G.iSBusApp.current_product.address, (byte)13,
                                          new byte[] { GetCmd(0x02)},
                                          null, null));
        }

        void BGotoClick(object sender, EventArgs e)
        {
            byte val = (byte)((255 * tbGoto.Value) / tbGoto.Maximum);
            G.SBusIO.Send(new SlinkPacket(G.iSBusApp.current_product.address, (byte)13,
                                          new byte[] { GetCmd(0x04), val},
                                          null, null));
        }
        #endregion

        #region Getter/Setters

        public override bool Selected {
            get { return base.Selected; }
            set
            {
                base.Selected = value;
                BackColor = value ? G.ColorItemSelected : G.ColorItemNormal;
            }
        }

        #endregion

        #region Dispose/Designer
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.bOpen = new DranoZa.RedButton();
            this.bStop = new DranoZa.RedButton();
            this.bClose = new DranoZa.RedButton();
            this.bGoto = new DranoZa.RedButton();
            this.tbGoto = new System.Windows.Forms.TrackBar();
            this.cbSilent = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.tbGoto)).BeginInit();
            this.SuspendLayout();
            // 
            // bOpen
            // 
            this.bOpen.BackColor = System.Drawing.Color.Red;
            this.bOpen.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bOpen.ForeColor = System.Drawing.Color.White;
            this.bOpen.Location = new System.Drawing.Point(4, 4);
            this.bOpen.Margin = new System.Windows.Forms.Padding(4);
            this.bOpen.Name = "bOpen";
            this.bOpen.Size = new System.Drawing.Size(90, 45);
            this.bOpen.TabIndex = 1;
            this.bOpen.Text = "Open";
            this.bOpen.UseVisualStyleBackColor = false;
            this.bOpen.Click += new System.EventHandler(this.BOpenClick);
            // 
            // bStop
            // 
            this.bStop.BackColor = System.Drawing.Color.Red;
            this.bStop.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStop.ForeColor = System.Drawing.Color.White;
            this.bStop.Location = new System.Drawing.Point(102, 4);
            this.bStop.Margin = new System.Windows.Forms.Padding(4);
            this.bStop.Name = "bStop";
            this.bStop.Size = new System.Drawing.Size(90, 45);
            this.bStop.TabIndex = 2;
            this.bStop.Text = "Stop";
            this.bStop.UseVisualStyleBackColor = false;
            this.bStop.Click += new System.EventHandler(this.BStopClick);
            // 
            // bClose
            // 
            this.bClose.BackColor = System.Drawing.Color.Red;
            this.bClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bClose.ForeColor = System.Drawing.Color.White;
            this.bClose.Location = new System.Drawing.Point(200, 4);
            this.bClose.Margin = new System.Windows.Forms.Padding(4);
            this.bClose.Name = "bClose";
            this.bClose.Size = new System.Drawing.Size(90, 45);
            this.bClose.TabIndex = 3;
            this.bClose.Text = "Close";
            this.bClose.UseVisualStyleBackColor = false;
            this.bClose.Click += new System.EventHandler(this.BCloseClick);
            // 
            // bGoto
            // 
            this.bGoto.BackColor = System.Drawing.Color.Red;
            this.bGoto.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bGoto.ForeColor = System.Drawing.Color.White;
            this.bGoto.Location = new System.Drawing.Point(605, 4);
            this.bGoto.Margin = new System.Windows.Forms.Padding(4);
            this.bGoto.Name = "bGoto";
            this.bGoto.Size = new System.Drawing.Size(90, 45);
            this.bGoto.TabIndex = 4;
            this.bGoto.Text = "Go to";
            this.bGoto.UseVisualStyleBackColor = false;
            this.bGoto.Click += new System.EventHandler(this.BGotoClick);
            // 
            // tbGoto
            // 
            this.tbGoto.Location = new System.Drawing.Point(298, 4);
            this.tbGoto.Margin = new System.Windows.Forms.Padding(4);
            this.tbGoto.Maximum = 9;
            this.tbGoto.Name = "tbGoto";
            this.tbGoto.Size = new System.Drawing.Size(288, 45);
            this.tbGoto.TabIndex = 5;
            this.tbGoto.TickStyle = System.Windows.Forms.TickStyle.Both;
            // 
            // cbSilent
            // 
            this.cbSilent.Location = new System.Drawing.Point(4, 56);
            this.cbSilent.Name = "cbSilent";
            this.cbSilent.Size = new System.Drawing.Size(131, 24);
            this.cbSilent.TabIndex = 6;
            this.cbSilent.Text = "Silent mode";
            this.cbSilent.UseVisualStyleBackColor = true;
            // 
            // ActuatorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbSilent);
            this.Controls.Add(this.tbGoto);
            this.Controls.Add(this.bGoto);
            this.Controls.Add(this.bClose);
            this.Controls.Add(this.bStop);
            this.Controls.Add(this.bOpen);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ActuatorControl";
            this.Size = new System.Drawing.Size(699, 87);
            ((System.ComponentModel.ISupportInitialize)(this.tbGoto)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
