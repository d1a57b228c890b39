using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace DranoZa
{
    public partial class DeviceManager : RelocalizableUserControl
    {
        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.tbLog = new System.Windows.Forms.TextBox();
            this.tbType = new System.Windows.Forms.Label();
            this.cbSafety = new System.Windows.Forms.CheckBox();
            this.tbSerial = new System.Windows.Forms.TextBox();
            this.lType = new System.Windows.Forms.Label();
            this.bRegister = new global::DranoZa.RedButton();
            this.lSerial = new System.Windows.Forms.Label();
            this.lAddress = new System.Windows.Forms.Label();
            this.bUnregister = new global::DranoZa.RedButton();
            this.tbAddr = new System.Windows.Forms.TextBox();
            this.rbRestart = new global::DranoZa.RedButton();
            this.SuspendLayout();
            // 
            // tbLog
            // 
            this.tbLog.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbLog.Location = new System.Drawing.Point(15, 156);
            this.tbLog.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tbLog.Multiline = true;
            this.tbLog.Name = "tbLog";
            this.tbLog.ReadOnly = true;
            this.tbLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbLog.Size = new System.Drawing.Size(366, 118);
            this.tbLog.TabIndex = 38;
            // 
            // tbType
            // 
            this.tbType.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbType.Location = new System.Drawing.Point(116, 18);
            this.tbType.Name = "tbType";
            this.tbType.Size = new System.Drawing.Size(112, 28);
            this.tbType.TabIndex = 35;
            // 
            // cbSafety
            // 
            this.cbSafety.AutoSize = true;
            this.cbSafety.Location = new System.Drawing.Point(208, 124);
            this.cbSafety.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbSafety.Name = "cbSafety";
            this.cbSafety.Size = new System.Drawing.Size(139, 24);
            this.cbSafety.TabIndex = 37;
            this.cbSafety.Text = "i know what i do";
            this.cbSafety.UseVisualStyleBackColor = true;
            this.cbSafety.CheckedChanged += new System.EventHandler(this.CbSafetyCheckedChanged);
            // 
            // tbSerial
            // 
            this.tbSerial.Location = new System.Drawing.Point(116, 53);
            this.tbSerial.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tbSerial.Name = "tbSerial";
            this.tbSerial.Size = new System.Drawing.Size(112, 26);
            this.tbSerial.TabIndex = 36;
            // 
            // lType
            // 
            this.lType.Location = new System.Drawing.Point(11, 19);
            this.lType.Name = "lType";
            this.lType.Size = new System.Drawing.Size(99, 20);
            this.lType.TabIndex = 23;
            this.lType.Text = "Type";
            this.lType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // bRegister
            // 
            this.bRegister.BackColor = System.Drawing.Color.Red;
            this.bRegister.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bRegister.ForeColor = System.Drawing.Color.White;
            this.bRegister.Location = new System.Drawing.Point(239, 5);
            this.bRegister.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.bRegister.Name = "bRegister";
            this.bRegister.Size = new System.Drawing.Size(142, 50);
            this.bRegister.TabIndex = 21;
            this.bRegister.Text = "Registrieren";
            this.bRegister.UseVisualStyleBackColor = false;
            this.bRegister.Click += new System.EventHandler(this.BRegister_Click);
            // 
            // lSerial
            // 
            this.lSerial.Location = new System.Drawing.Point(11, 56);
            this.lSerial.Name = "lSerial";
            this.lSerial.Size = new System.Drawing.Size(98, 20);
            this.lSerial.TabIndex = 35;
            this.lSerial.Text = "Serial";
            this.lSerial.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lAddress
            // 
            this.lAddress.Location = new System.Drawing.Point(15, 91);
            this.lAddress.Name = "lAddress";
            this.lAddress.Size = new System.Drawing.Size(94, 20);
            this.lAddress.TabIndex = 31;
            this.lAddress.Text = "Address";
            this.lAddress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // bUnregister
            // 
            this.bUnregister.BackColor = System.Drawing.Color.Red;
            this.bUnregister.Enabled = false;
            this.bUnregister.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bUnregister.ForeColor = System.Drawing.Color.White;
            this.bUnregister.Location = new System.Drawing.Point(239, 65);
            this.bUnregister.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.bUnregister.Name = "bUnregister";
            this.bUnregister.Size = new System.Drawing.Size(142, 50);
            this.bUnregister.TabIndex = 34;
            this.bUnregister.Text = "Unregister";
            this.bUnregister.UseVisualStyleBackColor = false;
            this.bUnregister.Click += new System.EventHandler(this.BUnregister_Click);
            // 
            // tbAddr
            // 
            this.tbAddr.Location = new System.Drawing.Point(116, 87);
            this.tbAddr.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tbAddr.Name = "tbAddr";
            this.tbAddr.Size = new System.Drawing.Size(112, 26);
            this.tbAddr.TabIndex = 32;
            // 
            // rbRestart
            // 
            this.rbRestart.BackColor = System.Drawing.Color.Red;
            this.rbRestart.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbRestart.ForeColor = System.Drawing.Color.White;
            this.rbRestart.Location = new System.Drawing.Point(116, 120);
            this.rbRestart.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rbRestart.Name = "rbRestart";
            this.rbRestart.Size = new System.Drawing.Size(85, 28);
            this.rbRestart.TabIndex = 39;
            this.rbRestart.Text = "Restart";
            this.rbRestart.UseVisualStyleBackColor = false;
            this.rbRestart.Visible = false;
            this.rbRestart.Click += new System.EventHandler(this.RbRestart_Click);
            // 
            // DeviceManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rbRestart);
            this.Controls.Add(this.tbLog);
            this.Controls.Add(this.tbType);
            this.Controls.Add(this.cbSafety);
            this.Controls.Add(this.tbSerial);
            this.Controls.Add(this.lType);
            this.Controls.Add(this.bRegister);
            this.Controls.Add(this.lSerial);
            this.Controls.Add(this.lAddress);
            this.Controls.Add(this.bUnregister);
            this.Controls.Add(this.tbAddr);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "DeviceManager";
            this.Size = new System.Drawing.Size(397, 288);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal global::DranoZa.RedButton bRegister;
        internal System.Windows.Forms.Label lType;
        internal System.Windows.Forms.Label lAddress;
        internal System.Windows.Forms.TextBox tbAddr;
        internal global::DranoZa.RedButton bUnregister;
        internal System.Windows.Forms.TextBox tbSerial;
        internal System.Windows.Forms.Label lSerial;
        internal System.Windows.Forms.Label tbType;
        internal System.Windows.Forms.CheckBox cbSafety;
        internal System.Windows.Forms.TextBox tbLog;
        internal global::DranoZa.RedButton rbRestart;
    }
}
