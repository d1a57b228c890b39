namespace DranoZa
{
    public partial class ConfigurationPrinter : global::DranoZa.RelocalizableForm
    {
        internal System.Windows.Forms.TextBox tb_log;
        internal System.Windows.Forms.Button bGenerate;
        internal System.Windows.Forms.TextBox tb_header;
        internal System.Windows.Forms.Label lHeader;
        internal System.Windows.Forms.CheckBox cbOpen;

        public ConfigurationPrinter() : base()
        {
            KeyDown += new System.Windows.Forms.KeyEventHandler(Form1_KeyDown);
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(OnFormClosing);
            InitializeComponent();
        }

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.bGenerate = new System.Windows.Forms.Button();
            this.cbOpen = new System.Windows.Forms.CheckBox();
            this.lHeader = new System.Windows.Forms.Label();
            this.tb_header = new System.Windows.Forms.TextBox();
            this.tb_log = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            //
            // bGenerate
            //
            this.bGenerate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.bGenerate.BackColor = System.Drawing.Color.Red;
            this.bGenerate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.bGenerate.ForeColor = System.Drawing.Color.White;
            this.bGenerate.Location = new System.Drawing.Point(279, 242);
            this.bGenerate.Margin = new System.Windows.Forms.Padding(4);
            this.bGenerate.Name = "bGenerate";
            this.bGenerate.Size = new System.Drawing.Size(108, 43);
            this.bGenerate.TabIndex = 32;
            this.bGenerate.Text = "Generate";
            this.bGenerate.UseVisualStyleBackColor = false;
            this.bGenerate.Click += new System.EventHandler(this.BDiscover_Click);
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
            // tb_log
            //
            this.tb_log.Location = new System.Drawing.Point(14, 12);
            this.tb_log.Multiline = true;
            this.tb_log.Name = "tb_log";
            this.tb_log.ReadOnly = true;
            this.tb_log.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tb_log.Size = new System.Drawing.Size(373, 223);
            this.tb_log.TabIndex = 31;
            this.tb_log.TabStop = false;
            //
            // ConfigurationPrinter
            //
            this.AcceptButton = this.bGenerate;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8f, 16f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(401, 294);
            this.Controls.Add(this.cbOpen);
            this.Controls.Add(this.lHeader);
            this.Controls.Add(this.tb_header);
            this.Controls.Add(this.bGenerate);
            this.Controls.Add(this.tb_log);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "configuration_printer";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Bericht erstellen";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
