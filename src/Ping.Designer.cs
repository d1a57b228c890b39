using Microsoft.VisualBasic.CompilerServices;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace DranoZa
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class Ping : RelocalizableForm
    {

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.

        internal RedButton RedButton1;
        internal Label Label1;
        internal TextBox tbAddr;
        internal TextBox tbSize;
        internal Label Label2;
        internal TextBox tbCount;
        internal Label Label3;
        internal TextBox tbLost;
        internal Label Label4;
        internal TextBox tbRtrip;
        internal Label Label5;
        internal TextBox tbDur;
        internal Label Label6;
        internal TextBox tbLog;
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            Label1 = new Label();
            tbAddr = new TextBox();
            tbSize = new TextBox();
            Label2 = new Label();
            tbCount = new TextBox();
            Label3 = new Label();
            tbLost = new TextBox();
            Label4 = new Label();
            tbRtrip = new TextBox();
            Label5 = new Label();
            RedButton1 = new RedButton();
            tbDur = new TextBox();
            Label6 = new Label();
            tbLog = new TextBox();
            SuspendLayout();
            // 
            // Label1
            // 
            Label1.AutoSize = true;
            Label1.Location = new Point(36, 37);
            Label1.Margin = new Padding(4, 0, 4, 0);
            Label1.Name = "Label1";
            Label1.Size = new Size(61, 18);
            Label1.TabIndex = 1;
            Label1.Text = "address";
            // 
            // tbAddr
            // 
            tbAddr.Location = new Point(111, 32);
            tbAddr.Margin = new Padding(4);
            tbAddr.Name = "tbAddr";
            tbAddr.Size = new Size(148, 24);
            tbAddr.TabIndex = 2;
            // 
            // tbSize
            // 
            tbSize.Location = new Point(111, 68);
            tbSize.Margin = new Padding(4);
            tbSize.Name = "tbSize";
            tbSize.Size = new Size(148, 24);
            tbSize.TabIndex = 4;
            // 
            // Label2
            // 
            Label2.AutoSize = true;
            Label2.Location = new Point(36, 73);
            Label2.Margin = new Padding(4, 0, 4, 0);
            Label2.Name = "Label2";
            Label2.Size = new Size(35, 18);
            Label2.TabIndex = 3;
            Label2.Text = "size";
            // 
            // tbCount
            // 
            tbCount.Location = new Point(182, 174);
            tbCount.Margin = new Padding(4);
            tbCount.Name = "tbCount";
            tbCount.ReadOnly = true;
            tbCount.Size = new Size(148, 24);
            tbCount.TabIndex = 6;
            // 
            // Label3
            // 
            Label3.AutoSize = true;
            Label3.Location = new Point(106, 180);
            Label3.Margin = new Padding(4, 0, 4, 0);
            Label3.Name = "Label3";
            Label3.Size = new Size(45, 18);
            Label3.TabIndex = 5;
            Label3.Text = "count";
            // 
            // tbLost
            // 
            tbLost.Location = new Point(182, 209);
            tbLost.Margin = new Padding(4);
            tbLost.Name = "tbLost";
            tbLost.ReadOnly = true;
            tbLost.Size = new Size(148, 24);
            tbLost.TabIndex = 8;
            // 
            // Label4
            // 
            Label4.AutoSize = true;
            Label4.Location = new Point(106, 215);
            Label4.Margin = new Padding(4, 0, 4, 0);
            Label4.Name = "Label4";
            Label4.Size = new Size(32, 18);
            Label4.TabIndex = 7;
            Label4.Text = "lost";
            // 
            // tbRtrip
            // 
            tbRtrip.Location = new Point(182, 244);
            tbRtrip.Margin = new Padding(4);
            tbRtrip.Name = "tbRtrip";
            tbRtrip.ReadOnly = true;
            tbRtrip.Size = new Size(148, 24);
            tbRtrip.TabIndex = 10;
            // 
            // Label5
            // 
            Label5.AutoSize = true;
            Label5.Location = new Point(106, 249);
            Label5.Margin = new Padding(4, 0, 4, 0);
            Label5.Name = "Label5";
            Label5.Size = new Size(33, 18);
            Label5.TabIndex = 9;
            Label5.Text = "rtrip";
            // 
            // RedButton1
            // 
            RedButton1.BackColor = Color.Red;
            RedButton1.ForeColor = Color.White;
            RedButton1.Location = new Point(286, 17);
            RedButton1.Margin = new Padding(4);
            RedButton1.Name = "RedButton1";
            RedButton1.Size = new Size(134, 57);
            RedButton1.TabIndex = 0;
            RedButton1.Text = "start/stop";
            RedButton1.UseVisualStyleBackColor = false;
            // 
            // tbDur
            // 
            tbDur.Location = new Point(111, 102);
            tbDur.Margin = new Padding(4);
            tbDur.Name = "tbDur";
            tbDur.ReadOnly = true;
            tbDur.Size = new Size(148, 24);
            tbDur.TabIndex = 12;
            // 
            // Label6
            // 
            Label6.AutoSize = true;
            Label6.Location = new Point(36, 108);
            Label6.Margin = new Padding(4, 0, 4, 0);
            Label6.Name = "Label6";
            Label6.Size = new Size(61, 18);
            Label6.TabIndex = 11;
            Label6.Text = "duration";
            // 
            // tbLog
            // 
            tbLog.Location = new Point(40, 334);
            tbLog.Margin = new Padding(4);
            tbLog.Name = "tbLog";
            tbLog.Size = new Size(378, 24);
            tbLog.TabIndex = 13;
            RedButton1.Click += new System.EventHandler(RedButton1_Click);
            // 
            // Ping
            // 
            AutoScaleDimensions = new SizeF(9f, 18f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(438, 378);
            Controls.Add(tbLog);
            Controls.Add(tbDur);
            Controls.Add(Label6);
            Controls.Add(tbRtrip);
            Controls.Add(Label5);
            Controls.Add(tbLost);
            Controls.Add(Label4);
            Controls.Add(tbCount);
            Controls.Add(Label3);
            Controls.Add(tbSize);
            Controls.Add(Label2);
            Controls.Add(tbAddr);
            Controls.Add(Label1);
            Controls.Add(RedButton1);
            Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            KeyPreview = true;
            Margin = new Padding(4);
            Name = "ping";
            Text = "ping_test";
            ResumeLayout(false);
            PerformLayout();
        }
    }

}
