namespace DranoZa
{
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated]
    public partial class SbusPrinterIntegral
    {
        internal System.Windows.Forms.Button bGenerate;
        internal System.Windows.Forms.TextBox tb_header;
        internal System.Windows.Forms.Label lHeader;
        internal System.Windows.Forms.CheckBox cbOpen;
        internal System.Windows.Forms.TextBox tbLog;
        internal System.Windows.Forms.ProgressBar ProgressBar1;

        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.bGenerate = new System.Windows.Forms.Button();
            this.cbOpen = new System.Windows.Forms.CheckBox();
            this.lHeader = new System.Windows.Forms.Label();
            this.tb_header = new System.Windows.Forms.TextBox();
            this.tbLog = new System.Windows.Forms.TextBox();
            this.ProgressBar1 = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            //
            // bGenerate
            //
            this.bGenerate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.bGenerate.BackColor = System.Drawing.Color.Red;
            this.bGenerate.Enabled = false;
            this.bGenerate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.bGenerate.ForeColor = System.Drawing.Color.White;
            this.bGenerate.Location = new System.Drawing.Point(272, 240);
            this.bGenerate.Margin = new System.Windows.Forms.Padding(4);
            this.bGenerate.Name = "bGenerate";
            this.bGenerate.Size = new System.Drawing.Size(108, 43);
            this.bGenerate.TabIndex = 32;
            this.bGenerate.Text = "Generate";
            this.bGenerate.UseVisualStyleBackColor = false;
            this.bGenerate.Click += new System.EventHandler(this.bGenerate_Click);
            //
            // cbOpen
            //
            this.cbOpen.AutoSize = true;
            this.cbOpen.Checked = true;
            this.cbOpen.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbOpen.Location = new System.Drawing.Point(92, 267);
            this.cbOpen.Name = "cbOpen";
            this.cbOpen.Size = new System.Drawing.Size(109, 20);
            this.cbOpen.TabIndex = 35;
            this.cbOpen.Text = "open the PDF";
            this.cbOpen.UseVisualStyleBackColor = true;
            //
            // lHeader
            //
            this.lHeader.Location = new System.Drawing.Point(12, 242);
            this.lHeader.Name = "lHeader";
            this.lHeader.Size = new System.Drawing.Size(74, 16);
            this.lHeader.TabIndex = 34;
            this.lHeader.Text = "Header";
            this.lHeader.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // tb_header
            //
            this.tb_header.Location = new System.Drawing.Point(92, 239);
            this.tb_header.Name = "tb_header";
            this.tb_header.Size = new System.Drawing.Size(167, 22);
            this.tb_header.TabIndex = 1;
            //
            // tbLog
            //
            this.tbLog.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tbLog.Location = new System.Drawing.Point(12, 41);
            this.tbLog.Multiline = true;
            this.tbLog.Name = "tbLog";
            this.tbLog.ReadOnly = true;
            this.tbLog.Size = new System.Drawing.Size(369, 192);
            this.tbLog.TabIndex = 38;
            //
            // ProgressBar1
            //
            this.ProgressBar1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ProgressBar1.Location = new System.Drawing.Point(12, 12);
            this.ProgressBar1.Name = "ProgressBar1";
            this.ProgressBar1.Size = new System.Drawing.Size(368, 23);
            this.ProgressBar1.TabIndex = 39;
            //
            // SbusPrinterIntegral
            //
            this.AcceptButton = this.bGenerate;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(393, 294);
            this.Controls.Add(this.ProgressBar1);
            this.Controls.Add(this.tbLog);
            this.Controls.Add(this.cbOpen);
            this.Controls.Add(this.lHeader);
            this.Controls.Add(this.tb_header);
            this.Controls.Add(this.bGenerate);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SbusPrinterIntegral";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Bericht erstellen";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SbusPrinterIntegral_FormClosing);
            this.Load += new System.EventHandler(this.SbusPrinterIntegral_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
