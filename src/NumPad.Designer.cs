using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace DranoZa
{
    [DesignerGenerated()]
    public partial class NumPad : RelocalizableForm
    {
        internal Button B9;
        internal Button B8;
        internal Button B7;
        internal Button B4;
        internal Button B5;
        internal Button B6;
        internal Button B1;
        internal Button B2;
        internal Button B3;
        internal Button B0;
        internal Button B_komma;
        internal Button B_enter;
        internal Button B_del;
        internal Button bEsc;
        internal Label tb_input;

        // Für den Windows Form-Designer ist die folgende Prozedur erforderlich
        // Das Bearbeiten ist mit dem Windows Form-Designer möglich.  
        // Das Bearbeiten mit dem Code-Editor ist nicht möglich.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            B9 = new Button();
            B9.MouseDown += new MouseEventHandler(B9_MouseDown);
            B9.MouseUp += new MouseEventHandler(B9_MouseUp);
            B8 = new Button();
            B8.MouseDown += new MouseEventHandler(B8_MouseDown);
            B8.MouseUp += new MouseEventHandler(B8_MouseUp);
            B7 = new Button();
            B7.MouseDown += new MouseEventHandler(B7_MouseDown);
            B7.MouseUp += new MouseEventHandler(B7_MouseUp);
            B4 = new Button();
            B4.MouseDown += new MouseEventHandler(B4_MouseDown);
            B4.MouseUp += new MouseEventHandler(B4_MouseUp);
            B5 = new Button();
            B5.MouseDown += new MouseEventHandler(B5_MouseDown);
            B5.MouseUp += new MouseEventHandler(B5_MouseUp);
            B6 = new Button();
            B6.MouseDown += new MouseEventHandler(B6_MouseDown);
            B6.MouseUp += new MouseEventHandler(B6_MouseUp);
            B1 = new Button();
            B1.MouseDown += new MouseEventHandler(B1_MouseDown);
            B1.MouseUp += new MouseEventHandler(B1_MouseUp);
            B2 = new Button();
            B2.MouseDown += new MouseEventHandler(B2_MouseDown);
            B2.MouseUp += new MouseEventHandler(B2_MouseUp);
            B3 = new Button();
            B3.MouseDown += new MouseEventHandler(B3_MouseDown);
            B3.MouseUp += new MouseEventHandler(B3_MouseUp);
            B0 = new Button();
            B0.MouseDown += new MouseEventHandler(B0_MouseDown);
            B0.MouseUp += new MouseEventHandler(B0_MouseUp);
            B_komma = new Button();
            B_komma.MouseDown += new MouseEventHandler(B_komma_MouseDown);
            B_komma.MouseUp += new MouseEventHandler(B_komma_MouseUp);
            B_del = new Button();
            B_del.MouseDown += new MouseEventHandler(B_del_MouseDown);
            B_del.MouseUp += new MouseEventHandler(B_del_MouseUp);
            B_enter = new Button();
            B_enter.Click += new EventHandler(B_enter_Click);
            B_enter.MouseDown += new MouseEventHandler(B_enter_MouseDown);
            B_enter.MouseUp += new MouseEventHandler(B_enter_MouseUp);
            bEsc = new Button();
            bEsc.Click += new EventHandler(BEsc_Click);
            tb_input = new Label();
            this.SuspendLayout();
            // 
            // B9
            // 
            this.B9.BackColor = Color.Red;
            this.B9.FlatAppearance.BorderColor = Color.Black;
            this.B9.FlatAppearance.BorderSize = 2;
            this.B9.FlatAppearance.CheckedBackColor = SystemColors.ButtonFace;
            this.B9.FlatAppearance.MouseDownBackColor = SystemColors.ButtonShadow;
            this.B9.FlatAppearance.MouseOverBackColor = SystemColors.ButtonFace;
            this.B9.Font = new Font("Microsoft Sans Serif", 36F, FontStyle.Bold, GraphicsUnit.Point, Conversions.ToByte(0));
            this.B9.ForeColor = Color.White;
            this.B9.Location = new Point(212, 114);
            this.B9.Name = "B9";
            this.B9.Size = new Size(94, 96);
            this.B9.TabIndex = 2;
            this.B9.Text = "9";
            this.B9.UseVisualStyleBackColor = false;
            // 
            // B8
            // 
            this.B8.BackColor = Color.Red;
            this.B8.FlatAppearance.BorderColor = Color.Black;
            this.B8.FlatAppearance.BorderSize = 2;
            this.B8.FlatAppearance.CheckedBackColor = SystemColors.ButtonFace;
            this.B8.FlatAppearance.MouseDownBackColor = SystemColors.ButtonShadow;
            this.B8.FlatAppearance.MouseOverBackColor = SystemColors.ButtonFace;
            this.B8.Font = new Font("Microsoft Sans Serif", 36F, FontStyle.Bold, GraphicsUnit.Point, Conversions.ToByte(0));
            this.B8.ForeColor = Color.White;
            this.B8.Location = new Point(112, 114);
            this.B8.Name = "B8";
            this.B8.Size = new Size(94, 96);
            this.B8.TabIndex = 1;
            this.B8.Text = "8";
            this.B8.UseVisualStyleBackColor = false;
            // 
            // B7
            // 
            this.B7.BackColor = Color.Red;
            this.B7.FlatAppearance.BorderColor = Color.Black;
            this.B7.FlatAppearance.BorderSize = 2;
            this.B7.FlatAppearance.CheckedBackColor = SystemColors.ButtonFace;
            this.B7.FlatAppearance.MouseDownBackColor = SystemColors.ButtonShadow;
            this.B7.FlatAppearance.MouseOverBackColor = SystemColors.ButtonFace;
            this.B7.Font = new Font("Microsoft Sans Serif", 36F, FontStyle.Bold, GraphicsUnit.Point, Conversions.ToByte(0));
            this.B7.ForeColor = Color.White;
            this.B7.Location = new Point(12, 114);
            this.B7.Name = "B7";
            this.B7.Size = new Size(94, 96);
            this.B7.TabIndex = 0;
            this.B7.Text = "7";
            this.B7.UseVisualStyleBackColor = false;
            // 
            // B4
            // 
            this.B4.BackColor = Color.Red;
            this.B4.FlatAppearance.BorderColor = Color.Black;
            this.B4.FlatAppearance.BorderSize = 2;
            this.B4.FlatAppearance.CheckedBackColor = SystemColors.ButtonFace;
            this.B4.FlatAppearance.MouseDownBackColor = SystemColors.ButtonShadow;
            this.B4.FlatAppearance.MouseOverBackColor = SystemColors.ButtonFace;
            this.B4.Font = new Font("Microsoft Sans Serif", 36F, FontStyle.Bold, GraphicsUnit.Point, Conversions.ToByte(0));
            this.B4.ForeColor = Color.White;
            this.B4.Location = new Point(12, 216);
            this.B4.Name = "B4";
            this.B4.Size = new Size(94, 96);
            this.B4.TabIndex = 3;
            this.B4.Text = "4";
            this.B4.UseVisualStyleBackColor = false;
            // 
            // B5
            // 
            this.B5.BackColor = Color.Red;
            this.B5.FlatAppearance.BorderColor = Color.Black;
            this.B5.FlatAppearance.BorderSize = 2;
            this.B5.FlatAppearance.CheckedBackColor = SystemColors.ButtonFace;
            this.B5.FlatAppearance.MouseDownBackColor = SystemColors.ButtonShadow;
            this.B5.FlatAppearance.MouseOverBackColor = SystemColors.ButtonFace;
            this.B5.Font = new Font("Microsoft Sans Serif", 36F, FontStyle.Bold, GraphicsUnit.Point, Conversions.ToByte(0));
            this.B5.ForeColor = Color.White;
            this.B5.Location = new Point(112, 216);
            this.B5.Name = "B5";
            this.B5.Size = new Size(94, 96);
            this.B5.TabIndex = 4;
            this.B5.Text = "5";
            this.B5.UseVisualStyleBackColor = false;
            // 
            // B6
            // 
            this.B6.BackColor = Color.Red;
            this.B6.FlatAppearance.BorderColor = Color.Black;
            this.B6.FlatAppearance.BorderSize = 2;
            this.B6.FlatAppearance.CheckedBackColor = SystemColors.ButtonFace;
            this.B6.FlatAppearance.MouseDownBackColor = SystemColors.ButtonShadow;
            this.B6.FlatAppearance.MouseOverBackColor = SystemColors.ButtonFace;
            this.B6.Font = new Font("Microsoft Sans Serif", 36F, FontStyle.Bold, GraphicsUnit.Point, Conversions.ToByte(0));
            this.B6.ForeColor = Color.White;
            this.B6.Location = new Point(212, 216);
            this.B6.Name = "B6";
            this.B6.Size = new Size(94, 96);
            this.B6.TabIndex = 5;
            this.B6.Text = "6";
            this.B6.UseVisualStyleBackColor = false;
            // 
            // B1
            // 
            this.B1.BackColor = Color.Red;
            this.B1.FlatAppearance.BorderColor = Color.Black;
            this.B1.FlatAppearance.BorderSize = 2;
            this.B1.FlatAppearance.CheckedBackColor = SystemColors.ButtonFace;
            this.B1.FlatAppearance.MouseDownBackColor = SystemColors.ButtonShadow;
            this.B1.FlatAppearance.MouseOverBackColor = SystemColors.ButtonFace;
            this.B1.Font = new Font("Microsoft Sans Serif", 36F, FontStyle.Bold, GraphicsUnit.Point, Conversions.ToByte(0));
            this.B1.ForeColor = Color.White;
            this.B1.Location = new Point(12, 318);
            this.B1.Name = "B1";
            this.B1.Size = new Size(94, 96);
            this.B1.TabIndex = 6;
            this.B1.Text = "1";
            this.B1.UseVisualStyleBackColor = false;
            // 
            // B2
            // 
            this.B2.BackColor = Color.Red;
            this.B2.FlatAppearance.BorderColor = Color.Black;
            this.B2.FlatAppearance.BorderSize = 2;
            this.B2.FlatAppearance.CheckedBackColor = SystemColors.ButtonFace;
            this.B2.FlatAppearance.MouseDownBackColor = SystemColors.ButtonShadow;
            this.B2.FlatAppearance.MouseOverBackColor = SystemColors.ButtonFace;
            this.B2.Font = new Font("Microsoft Sans Serif", 36F, FontStyle.Bold, GraphicsUnit.Point, Conversions.ToByte(0));
            this.B2.ForeColor = Color.White;
            this.B2.Location = new Point(112, 318);
            this.B2.Name = "B2";
            this.B2.Size = new Size(94, 96);
            this.B2.TabIndex = 7;
            this.B2.Text = "2";
            this.B2.UseVisualStyleBackColor = false;
            // 
            // B3
            // 
            this.B3.BackColor = Color.Red;
            this.B3.FlatAppearance.BorderColor = Color.Black;
            this.B3.FlatAppearance.BorderSize = 2;
            this.B3.FlatAppearance.CheckedBackColor = SystemColors.ButtonFace;
            this.B3.FlatAppearance.MouseDownBackColor = SystemColors.ButtonShadow;
            this.B3.FlatAppearance.MouseOverBackColor = SystemColors.ButtonFace;
            this.B3.Font = new Font("Microsoft Sans Serif", 36F, FontStyle.Bold, GraphicsUnit.Point, Conversions.ToByte(0));
            this.B3.ForeColor = Color.White;
            this.B3.Location = new Point(212, 318);
            this.B3.Name = "B3";
            this.B3.Size = new Size(94, 96);
            this.B3.TabIndex = 8;
            this.B3.Text = "3";
            this.B3.UseVisualStyleBackColor = false;
            // 
            // B0
            // 
            this.B0.BackColor = Color.Red;
            this.B0.FlatAppearance.BorderColor = Color.Black;
            this.B0.FlatAppearance.BorderSize = 2;
            this.B0.FlatAppearance.CheckedBackColor = SystemColors.ButtonFace;
            this.B0.FlatAppearance.MouseDownBackColor = SystemColors.ButtonShadow;
            this.B0.FlatAppearance.MouseOverBackColor = SystemColors.ButtonFace;
            this.B0.Font = new Font("Microsoft Sans Serif", 36F, FontStyle.Bold, GraphicsUnit.Point, Conversions.ToByte(0));
            this.B0.ForeColor = Color.White;
            this.B0.Location = new Point(12, 420);
            this.B0.Name = "B0";
            this.B0.Size = new Size(194, 98);
            this.B0.TabIndex = 9;
            this.B0.Text = "0";
            this.B0.UseVisualStyleBackColor = false;
            // 
            // B_komma
            // 
            this.B_komma.BackColor = Color.Red;
            this.B_komma.FlatAppearance.BorderColor = Color.Black;
            this.B_komma.FlatAppearance.BorderSize = 2;
            this.B_komma.FlatAppearance.CheckedBackColor = SystemColors.ButtonFace;
            this.B_komma.FlatAppearance.MouseDownBackColor = SystemColors.ButtonShadow;
            this.B_komma.FlatAppearance.MouseOverBackColor = SystemColors.ButtonFace;
            this.B_komma.Font = new Font("Microsoft Sans Serif", 48F, FontStyle.Bold, GraphicsUnit.Point, Conversions.ToByte(0));
            this.B_komma.ForeColor = Color.White;
            this.B_komma.Location = new Point(212, 420);
            this.B_komma.Name = "B_komma";
            this.B_komma.Size = new Size(94, 98);
            this.B_komma.TabIndex = 10;
            this.B_komma.Text = ",";
            this.B_komma.UseVisualStyleBackColor = false;
            // 
            // B_del
            // 
            this.B_del.BackColor = Color.Red;
            this.B_del.FlatAppearance.BorderColor = Color.Black;
            this.B_del.FlatAppearance.BorderSize = 2;
            this.B_del.FlatAppearance.CheckedBackColor = SystemColors.ButtonFace;
            this.B_del.FlatAppearance.MouseDownBackColor = SystemColors.ButtonShadow;
            this.B_del.FlatAppearance.MouseOverBackColor = SystemColors.ButtonFace;
            this.B_del.Font = new Font("Microsoft Sans Serif", 36F, FontStyle.Bold, GraphicsUnit.Point, Conversions.ToByte(0));
            this.B_del.ForeColor = Color.White;
            this.B_del.Location = new Point(312, 114);
            this.B_del.Name = "B_del";
            this.B_del.Size = new Size(94, 96);
            this.B_del.TabIndex = 12;
            this.B_del.Text = "←";
            this.B_del.UseVisualStyleBackColor = false;
            // 
            // B_enter
            // 
            this.B_enter.BackColor = Color.Red;
            this.B_enter.FlatAppearance.BorderColor = Color.Black;
            this.B_enter.FlatAppearance.BorderSize = 2;
            this.B_enter.FlatAppearance.CheckedBackColor = SystemColors.ButtonFace;
            this.B_enter.FlatAppearance.MouseDownBackColor = SystemColors.ButtonShadow;
            this.B_enter.FlatAppearance.MouseOverBackColor = SystemColors.ButtonFace;
            this.B_enter.Font = new Font("Microsoft Sans Serif", 48F, FontStyle.Bold, GraphicsUnit.Point, Conversions.ToByte(0));
            this.B_enter.ForeColor = Color.White;
            this.B_enter.Location = new Point(312, 216);
            this.B_enter.Name = "B_enter";
            this.B_enter.Size = new Size(94, 302);
            this.B_enter.TabIndex = 11;
            this.B_enter.Text = "↵";
            this.B_enter.UseVisualStyleBackColor = false;
            // 
            // bEsc
            // 
            this.bEsc.BackColor = Color.Red;
            this.bEsc.FlatAppearance.BorderColor = Color.Black;
            this.bEsc.FlatAppearance.BorderSize = 2;
            this.bEsc.FlatAppearance.CheckedBackColor = SystemColors.ButtonFace;
            this.bEsc.FlatAppearance.MouseDownBackColor = SystemColors.ButtonShadow;
            this.bEsc.FlatAppearance.MouseOverBackColor = SystemColors.ButtonFace;
            this.bEsc.Font = new Font("Microsoft Sans Serif", 24F, FontStyle.Bold, GraphicsUnit.Point, Conversions.ToByte(0));
            this.bEsc.ForeColor = Color.White;
            this.bEsc.Location = new Point(12, 12);
            this.bEsc.Name = "bEsc";
            this.bEsc.Size = new Size(94, 66);
            this.bEsc.TabIndex = 13;
            this.bEsc.Text = "Esc";
            this.bEsc.UseVisualStyleBackColor = false;
            // 
            // tb_input
            // 
            this.tb_input.BackColor = Color.White;
            this.tb_input.BorderStyle = BorderStyle.Fixed3D;
            this.tb_input.Font = new Font("Courier New", 48F, FontStyle.Regular, GraphicsUnit.Point, Conversions.ToByte(0));
            this.tb_input.Location = new Point(122, 12);
            this.tb_input.Name = "tb_input";
            this.tb_input.Size = new Size(282, 66);
            this.tb_input.TabIndex = 14;
            this.tb_input.TextAlign = ContentAlignment.MiddleRight;
            // 
            // NumPad
            // 
            this.AcceptButton = this.B_enter;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(416, 528);
            this.Controls.Add(this.tb_input);
            this.Controls.Add(this.bEsc);
            this.Controls.Add(this.B9);
            this.Controls.Add(this.B8);
            this.Controls.Add(this.B_enter);
            this.Controls.Add(this.B7);
            this.Controls.Add(this.B_del);
            this.Controls.Add(this.B4);
            this.Controls.Add(this.B_komma);
            this.Controls.Add(this.B5);
            this.Controls.Add(this.B0);
            this.Controls.Add(this.B6);
            this.Controls.Add(this.B3);
            this.Controls.Add(this.B1);
            this.Controls.Add(this.B2);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NumPad";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Load += new EventHandler(On_Load);
            this.KeyDown += new KeyEventHandler(On_KeyDown);
            this.KeyPress += new KeyPressEventHandler(On_KeyPress);
            this.KeyUp += new KeyEventHandler(On_KeyUp);
            this.ResumeLayout(false);
        }
    }
}
