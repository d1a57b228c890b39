using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace DranoZa
{
    [DesignerGenerated]
    public class Activation : RelocalizableForm
    {
        internal Label L_info2;
        internal TextBox TB_validity;
        internal Label L_gültigkeit;
        internal Label Label6;
        internal TextBox sn5;
        internal Label Label5;
        internal TextBox sn4;
        internal Label Label4;
        internal TextBox sn3;
        internal Label Label3;
        internal TextBox sn2;
        internal TextBox sn1;
        internal Label L_lizenz;
        internal Label L_ab;
        internal TextBox TB_AB;
        internal Button OK_Button;
        internal Button Cancel_Button;
        internal LanguageSelector LanguageSelector1;
        internal CompanyLogo CompanyLogo1;

        public Activation()
        {
            InitializeComponent();
        }

        protected override void Relocalize()
        {
            L_ab.Text = L10n.L("user name");
            L_lizenz.Text = L10n.L("license key");
            L_gültigkeit.Text = L10n.L("expiry") + ": ";
            OK_Button.Text = L10n.L("Next") + " >";
            Cancel_Button.Text = L10n.L("Cancel");
            Text = L10n.L("product activation") + " DranoZa " + Misc.GetAppVersion();
            L_info2.Text = L10n.L("Please enter the license information you received with your software");
            InfoText();
        }

        private readonly LicenseCheck lic = new LicenseCheck();

        private void Activation_Load(object sender, EventArgs e)
        {
            OK_Button.Enabled = false;

            Text = Misc.GetAppName() + " " + Misc.GetAppVersion();
        }

        private void OK_Button_Click(object sender, EventArgs e)
        {
            lic.SaveFile();
            G.XLN = lic;
            DialogResult = DialogResult.OK;
        }

        private void Cancel_Button_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void TB_AB_TextChanged(object sender, EventArgs e)
        {
            if (TB_AB.Text.Length == 5)
            {
                if (!SN_Check())
                    sn1.Focus();
            }
            else if (TB_AB.Text.Length > 5)
            {
                TB_AB.Text = TB_AB.Text.Substring(0, 5);
                TB_AB.SelectionStart = TB_AB.Text.Length;
            }
            else
            {
                TB_validity.Text = "";
                OK_Button.Enabled = false;
            }
        }

        private void PassText(TextBox thisField, TextBox nextField)
        {
            if (thisField.Text.Length <= 5) return;
            var strText = thisField.Text;
            thisField.Text = strText.Substring(0, 5);
            if (strText.Length > 6 && strText.Substring(5, 1).Equals("-"))
                nextField.Text = strText.Substring(6);
        }

        private void Sn1_KeyDown(object sender, KeyEventArgs e)
        {
            if (!IsValidKey_Serial(e.KeyValue))
                e.SuppressKeyPress = true;
        }

        private void Sn2_KeyDown(object sender, KeyEventArgs e)
        {
            if (!IsValidKey_Serial(e.KeyValue))
                e.SuppressKeyPress = true;
        }

        private void Sn3_KeyDown(object sender, KeyEventArgs e)
        {
            if (!IsValidKey_Serial(e.KeyValue))
                e.SuppressKeyPress = true;
        }

        private void Sn4_KeyDown(object sender, KeyEventArgs e)
        {
            if (!IsValidKey_Serial(e.KeyValue))
                e.SuppressKeyPress = true;
        }

        private void Sn5_KeyDown(object sender, KeyEventArgs e)
        {
            if (!IsValidKey_Serial(e.KeyValue))
                e.SuppressKeyPress = true;
        }

        private bool IsValidKey_Serial(int s)
        {
            if ((s >= 0 && s <= 31) || 
                (s > 32 && s <= 48) || 
                (s >= 48 && s <= 57) || 
                (s >= 65 && s <= 72) || 
                (s >= 74 && s <= 78) || 
                (s >= 80 && s <= 90) || 
                (s >= 96 && s <= 105))
                return true;
            else
                return false;
        }

        private void Sn1_TextChanged(object sender, EventArgs e)
        {
            PassText(sn1, sn2);
            if (sn1.Text.Length == 5)
            {
                if (!SN_Check()) sn2.Focus();
            }
            else
            {
                TB_validity.Text = "";
                OK_Button.Enabled = false;
            }
        }

        private void Sn2_TextChanged(object sender, EventArgs e)
        {
            PassText(sn2, sn3);
            if (sn2.Text.Length == 5)
            {
                if (!SN_Check()) sn3.Focus();
            }
            else
            {
                TB_validity.Text = "";
                OK_Button.Enabled = false;
            }
        }

        private void Sn3_TextChanged(object sender, EventArgs e)
        {
            PassText(sn3, sn4);
            if (sn3.Text.Length == 5)
            {
                if (!SN_Check()) sn4.Focus();
            }
            else
            {
                TB_validity.Text = "";
                OK_Button.Enabled = false;
            }
        }

        private void Sn4_TextChanged(object sender, EventArgs e)
        {
            PassText(sn4, sn5);
            if (sn4.Text.Length == 5)
            {
                if (!SN_Check()) sn5.Focus();
            }
            else
            {
                TB_validity.Text = "";
                OK_Button.Enabled = false;
            }
        }

        private void Sn5_TextChanged(object sender, EventArgs e)
        {
            if (sn5.Text.Length == 5)
                SN_Check();
            else
            {
                TB_validity.Text = "";
                OK_Button.Enabled = false;
            }
        }

        private void InfoText()
        {
            switch (lic.result)
            {
                case ResultValue.OK:
                    OK_Button.Enabled = true;
                    TB_validity.Text = lic.expiryDate.ToShortDateString();
                    break;
                case ResultValue.Expired:
                    TB_validity.Text = L10n.L("This license is expired. Please contact us to purchase a new license.");
                    break;
                case ResultValue.WrongVersion:
                    TB_validity.Text = L10n.L("This license is not valid for this version of the program. Please contact us to purchase a new license.");
                    break;
                case ResultValue.Broken:
                    TB_validity.Text = L10n.L("This license is not valid. Please check your entries and try again.");
                    break;
                case ResultValue.none:
                    TB_validity.ResetText();
                    break;
                default:
                    TB_validity.Text = L10n.L("This license is not valid. Please check your entries and try again.");
                    break;
            }
        }


        private bool SN_Check()
        {
            TB_validity.ResetText();
            if (TB_AB.Text.Length == 5 && sn1.Text.Length == 5 && sn2.Text.Length == 5 &&
                sn3.Text.Length == 5 && sn4.Text.Length == 5 && sn5.Text.Length == 5)
            {
                int.TryParse(TB_AB.Text, out int n);
                lic.SetCustomerNr(n);
                lic.SetSerial(sn1.Text + "-" + sn2.Text + "-" + sn3.Text + "-" + sn4.Text + "-" + sn5.Text);
                lic.SerialCheck();
                InfoText();
                return true;
            }
            return false;
        }

        private void TB_AB_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!(char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar)))
                e.Handled = true;
        }

        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            L_info2 = new Label();
            TB_validity = new TextBox();
            L_gültigkeit = new Label();
            Label6 = new Label();
            sn5 = new TextBox();
            Label5 = new Label();
            sn4 = new TextBox();
            Label4 = new Label();
            sn3 = new TextBox();
            Label3 = new Label();
            sn2 = new TextBox();
            sn1 = new TextBox();
            L_lizenz = new Label();
            L_ab = new Label();
            TB_AB = new TextBox();
            OK_Button = new Button();
            Cancel_Button = new Button();
            LanguageSelector1 = new LanguageSelector();
            CompanyLogo1 = new CompanyLogo();
            SuspendLayout();
            // 
            // L_info2
            // 
            L_info2.AutoSize = true;
            L_info2.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            L_info2.Location = new Point(12, 126);
            L_info2.Name = "L_info2";
            L_info2.Size = new Size(552, 20);
            L_info2.TabIndex = 10;
            L_info2.Text = "Bitte geben Sie die Lizenzdaten ein, die Sie zu Ihrer Software erhalten haben";
            // 
            // TB_validity
            // 
            TB_validity.Font = new Font("Arial", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            TB_validity.Location = new Point(173, 233);
            TB_validity.Multiline = true;
            TB_validity.Name = "TB_validity";
            TB_validity.ReadOnly = true;
            TB_validity.Size = new Size(385, 75);
            TB_validity.TabIndex = 33;
            TB_validity.Text = "Diese Lizenz ist nicht gültig. Bitte überprüfen Sie Ihre Eingaben";
            // 
            // L_gültigkeit
            // 
            L_gültigkeit.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            L_gültigkeit.Location = new Point(23, 233);
            L_gültigkeit.Name = "L_gültigkeit";
            L_gültigkeit.Size = new Size(135, 20);
            L_gültigkeit.TabIndex = 32;
            L_gültigkeit.Text = "gültig bis";
            L_gültigkeit.TextAlign = ContentAlignment.MiddleRight;
            // 
            // Label6
            // 
            Label6.AutoSize = true;
            Label6.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            Label6.ForeColor = Color.White;
            Label6.Location = new Point(470, 158);
            Label6.Name = "Label6";
            Label6.Size = new Size(15, 20);
            Label6.TabIndex = 31;
            Label6.Text = "-";
            // 
            // sn5
            // 
            sn5.CharacterCasing = CharacterCasing.Upper;
            sn5.Font = new Font("Courier New", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            sn5.Location = new Point(493, 193);
            sn5.MaxLength = 5;
            sn5.Name = "sn5";
            sn5.Size = new Size(65, 29);
            sn5.TabIndex = 30;
            sn5.TextChanged += Sn5_TextChanged;
            sn5.KeyDown += Sn5_KeyDown;
            // 
            // Label5
            // 
            Label5.AutoSize = true;
            Label5.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            Label5.ForeColor = Color.White;
            Label5.Location = new Point(390, 158);
            Label5.Name = "Label5";
            Label5.Size = new Size(15, 20);
            Label5.TabIndex = 29;
            Label5.Text = "-";
            // 
            // sn4
            // 
            sn4.CharacterCasing = CharacterCasing.Upper;
            sn4.Font = new Font("Courier New", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            sn4.Location = new Point(413, 193);
            sn4.Name = "sn4";
            sn4.Size = new Size(65, 29);
            sn4.TabIndex = 28;
            sn4.TextChanged += Sn4_TextChanged;
            sn4.KeyDown += Sn4_KeyDown;
            // 
            // Label4
            // 
            Label4.AutoSize = true;
            Label4.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            Label4.ForeColor = Color.White;
            Label4.Location = new Point(310, 158);
            Label4.Name = "Label4";
            Label4.Size = new Size(15, 20);
            Label4.TabIndex = 27;
            Label4.Text = "-";
            // 
            // sn3
            // 
            sn3.CharacterCasing = CharacterCasing.Upper;
            sn3.Font = new Font("Courier New", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            sn3.Location = new Point(333, 193);
            sn3.Name = "sn3";
            sn3.Size = new Size(65, 29);
            sn3.TabIndex = 26;
            sn3.TextChanged += Sn3_TextChanged;
            sn3.KeyDown += Sn3_KeyDown;
            // 
            // Label3
            // 
            Label3.AutoSize = true;
            Label3.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            Label3.ForeColor = Color.White;
            Label3.Location = new Point(230, 158);
            Label3.Name = "Label3";
            Label3.Size = new Size(15, 20);
            Label3.TabIndex = 25;
            Label3.Text = "-";
            // 
            // sn2
            // 
            sn2.CharacterCasing = CharacterCasing.Upper;
            sn2.Font = new Font("Courier New", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            sn2.Location = new Point(253, 193);
            sn2.Name = "sn2";
            sn2.Size = new Size(65, 29);
            sn2.TabIndex = 24;
            sn2.TextChanged += Sn2_TextChanged;
            sn2.KeyDown += Sn2_KeyDown;
            // 
            // sn1
            // 
            sn1.CharacterCasing = CharacterCasing.Upper;
            sn1.Font = new Font("Courier New", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            sn1.Location = new Point(173, 193);
            sn1.Name = "sn1";
            sn1.Size = new Size(65, 29);
            sn1.TabIndex = 23;
            sn1.TextChanged += Sn1_TextChanged;
            sn1.KeyDown += Sn1_KeyDown;
            // 
            // L_lizenz
            // 
            L_lizenz.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            L_lizenz.Location = new Point(23, 198);
            L_lizenz.Name = "L_lizenz";
            L_lizenz.Size = new Size(135, 20);
            L_lizenz.TabIndex = 22;
            L_lizenz.Text = "Lizenzschlüssel";
            L_lizenz.TextAlign = ContentAlignment.MiddleRight;
            // 
            // L_ab
            // 
            L_ab.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            L_ab.Location = new Point(23, 158);
            L_ab.Name = "L_ab";
            L_ab.Size = new Size(135, 20);
            L_ab.TabIndex = 21;
            L_ab.Text = "Benutzername";
            L_ab.TextAlign = ContentAlignment.MiddleRight;
            // 
            // TB_AB
            // 
            TB_AB.Font = new Font("Courier New", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            TB_AB.Location = new Point(173, 153);
            TB_AB.MaxLength = 5;
            TB_AB.Name = "TB_AB";
            TB_AB.Size = new Size(100, 29);
            TB_AB.TabIndex = 20;
            TB_AB.TextChanged += TB_AB_TextChanged;
            TB_AB.KeyPress += TB_AB_KeyPress;
            // 
            // OK_Button
            // 
            OK_Button.BackColor = Color.Red;
            OK_Button.Enabled = false;
            OK_Button.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            OK_Button.ForeColor = Color.White;
            OK_Button.Location = new Point(375, 324);
            OK_Button.Name = "OK_Button";
            OK_Button.Size = new Size(94, 38);
            OK_Button.TabIndex = 0;
            OK_Button.Text = "Weiter >";
            OK_Button.UseVisualStyleBackColor = false;
            OK_Button.Click += OK_Button_Click;
            // 
            // Cancel_Button
            // 
            Cancel_Button.BackColor = Color.Red;
            Cancel_Button.DialogResult = DialogResult.Cancel;
            Cancel_Button.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Cancel_Button.ForeColor = Color.White;
            Cancel_Button.Location = new Point(475, 324);
            Cancel_Button.Name = "Cancel_Button";
            Cancel_Button.Size = new Size(95, 38);
            Cancel_Button.TabIndex = 1;
            Cancel_Button.Text = "Abbrechen";
            Cancel_Button.UseVisualStyleBackColor = false;
            Cancel_Button.Click += Cancel_Button_Click;
            // 
            // LanguageSelector1
            // 
            LanguageSelector1.Location = new Point(26, 306);
            LanguageSelector1.Name = "LanguageSelector1";
            LanguageSelector1.Size = new Size(115, 66);
            LanguageSelector1.TabIndex = 34;
            // 
            // CompanyLogo1
            // 
            CompanyLogo1.BackColor = Color.FromArgb(227, 0, 27);
            CompanyLogo1.BackgroundImage = Resources.header_left;
            CompanyLogo1.BackgroundImageLayout = ImageLayout.None;
            CompanyLogo1.Location = new Point(-1, -4);
            CompanyLogo1.Name = "CompanyLogo1";
            CompanyLogo1.Size = new Size(582, 115);
            CompanyLogo1.TabIndex = 35;
            // 
            // Activation
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.Control;
            ClientSize = new Size(580, 384);
            Controls.Add(CompanyLogo1);
            Controls.Add(LanguageSelector1);
            Controls.Add(L_info2);
            Controls.Add(OK_Button);
            Controls.Add(Cancel_Button);
            Controls.Add(TB_validity);
            Controls.Add(L_gültigkeit);
            Controls.Add(Label6);
            Controls.Add(sn5);
            Controls.Add(Label5);
            Controls.Add(L_ab);
            Controls.Add(sn4);
            Controls.Add(TB_AB);
            Controls.Add(Label4);
            Controls.Add(L_lizenz);
            Controls.Add(sn3);
            Controls.Add(sn1);
            Controls.Add(Label3);
            Controls.Add(sn2);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Activation";
            StartPosition = FormStartPosition.CenterParent;
            Text = "DranoZa";
            Load += Activation_Load;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
