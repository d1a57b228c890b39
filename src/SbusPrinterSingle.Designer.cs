namespace DranoZa
{
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated]
    public partial class SbusPrinterSingle
    {
        internal System.Windows.Forms.Button bGenerate;
        internal System.Windows.Forms.TextBox tb_header;
        internal System.Windows.Forms.Label lHeader;
        internal System.Windows.Forms.CheckBox cbOpen;
        internal System.Windows.Forms.ListView lvCats;
        internal System.Windows.Forms.ColumnHeader ColumnHeader1;

        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.bGenerate = new System.Windows.Forms.Button();
            this.cbOpen = new System.Windows.Forms.CheckBox();
            this.lHeader = new System.Windows.Forms.Label();
            this.tb_header = new System.Windows.Forms.TextBox();
            this.lvCats = new System.Windows.Forms.ListView();
            this.ColumnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            //
            // bGenerate
            //
            this.bGenerate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.bGenerate.BackColor = System.Drawing.Color.Red;
            this.bGenerate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.bGenerate.ForeColor = System.Drawing.Color.White;
            this.bGenerate.Location = new System.Drawing.Point(279, 242);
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
            // lvCats
            //
            this.lvCats.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lvCats.CheckBoxes = true;
            this.lvCats.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.ColumnHeader1 });
            this.lvCats.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lvCats.FullRowSelect = true;
            this.lvCats.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvCats.Location = new System.Drawing.Point(15, 12);
            this.lvCats.MultiSelect = false;
            this.lvCats.Name = "lvCats";
            this.lvCats.Size = new System.Drawing.Size(374, 206);
            this.lvCats.TabIndex = 37;
            this.lvCats.UseCompatibleStateImageBehavior = false;
            this.lvCats.View = System.Windows.Forms.View.Details;
            //
            // ColumnHeader1
            //
            this.ColumnHeader1.Width = 400;
            //
            // SbusPrinterSingle
            //
            this.AcceptButton = this.bGenerate;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(401, 294);
            this.Controls.Add(this.lvCats);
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
            this.Name = "SbusPrinterSingle";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Bericht erstellen";
            this.Load += new System.EventHandler(this.Sbus_printer_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
