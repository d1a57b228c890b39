using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace DranoZa
{
    [DesignerGenerated]
    public class ConfirmLicense : RelocalizableForm
    {
        internal Label Label2;
        private TextBox TB;
        internal RedButton OK_Button;
        internal CheckBox cbRead;
        internal CompanyLogo CompanyLogo1;

        public ConfirmLicense()
        {
            Shown += Lizenz_Shown;
            InitializeComponent();
        }

        protected override void Relocalize()
        {
            Text = L10n.L("License Agreement");
            Label2.Text = L10n.L("Please read the following important information before continuing.");
            cbRead.Text = L10n.L("I accept");
            TB.Text = Misc.GetResourceText("License").Replace("\n", "\r\n");
        }

        private void OK_Button_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void Lizenz_Shown(object sender, EventArgs e)
        {
            TB.Focus();
            TB.SelectionStart = 0;
            TB.SelectionLength = 0;
        }

        private void CbRead_CheckedChanged(object sender, EventArgs e)
        {
            OK_Button.Enabled = cbRead.Checked;
        }

        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            CompanyLogo1 = new CompanyLogo();
            cbRead = new CheckBox();
            OK_Button = new RedButton();
            TB = new TextBox();
            Label2 = new Label();
            SuspendLayout();
            // 
            // CompanyLogo1
            // 
            CompanyLogo1.BackColor = Color.FromArgb(227, 0, 27);
            CompanyLogo1.BackgroundImage = Resources.header_left;
            CompanyLogo1.BackgroundImageLayout = ImageLayout.None;
            CompanyLogo1.Location = new Point(-2, -1);
            CompanyLogo1.Name = "CompanyLogo1";
            CompanyLogo1.Size = new Size(583, 115);
            CompanyLogo1.TabIndex = 16;
            // 
            // cbRead
            // 
            cbRead.AutoSize = true;
            cbRead.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cbRead.Location = new Point(15, 419);
            cbRead.Name = "cbRead";
            cbRead.Size = new Size(71, 22);
            cbRead.TabIndex = 15;
            cbRead.Text = "I agree";
            cbRead.UseVisualStyleBackColor = true;
            cbRead.Click += CbRead_CheckedChanged;
            // 
            // OK_Button
            // 
            OK_Button.BackColor = Color.Red;
            OK_Button.Enabled = false;
            OK_Button.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            OK_Button.ForeColor = Color.White;
            OK_Button.Location = new Point(454, 449);
            OK_Button.Name = "OK_Button";
            OK_Button.Size = new Size(109, 40);
            OK_Button.TabIndex = 14;
            OK_Button.Text = "OK";
            OK_Button.UseVisualStyleBackColor = false;
            OK_Button.Click += OK_Button_Click;
            // 
            // TB
            // 
            TB.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            TB.Location = new Point(14, 149);
            TB.Multiline = true;
            TB.Name = "TB";
            TB.ReadOnly = true;
            TB.ScrollBars = ScrollBars.Both;
            TB.Size = new Size(549, 264);
            TB.TabIndex = 13;
            // 
            // Label2
            // 
            Label2.AutoSize = true;
            Label2.BackColor = Color.Transparent;
            Label2.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Label2.ForeColor = Color.Black;
            Label2.Location = new Point(12, 128);
            Label2.Name = "Label2";
            Label2.Size = new Size(454, 18);
            Label2.TabIndex = 10;
            Label2.Text = "Lesen sie bitte folgende, wichtige Informationen bevor Sie fortfahren.";
            // 
            // ConfirmLicense
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.Control;
            ClientSize = new Size(580, 496);
            Controls.Add(CompanyLogo1);
            Controls.Add(cbRead);
            Controls.Add(OK_Button);
            Controls.Add(TB);
            Controls.Add(Label2);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ConfirmLicense";
            StartPosition = FormStartPosition.CenterParent;
            Text = "DranoZa";
            Shown += Lizenz_Shown;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
