using System.ComponentModel;
using System.Windows.Forms;

namespace DranoZa.MultiGrid
{
    partial class zi100sim
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            checkBox1 = new System.Windows.Forms.CheckBox();
            checkBox2 = new System.Windows.Forms.CheckBox();
            checkBox3 = new System.Windows.Forms.CheckBox();
            checkBox4 = new System.Windows.Forms.CheckBox();
            checkBox5 = new System.Windows.Forms.CheckBox();
            checkBox6 = new System.Windows.Forms.CheckBox();
            checkBox7 = new System.Windows.Forms.CheckBox();
            checkBox8 = new System.Windows.Forms.CheckBox();
            SuspendLayout();
            // 
            // checkBox1
            // 
            checkBox1.Appearance = System.Windows.Forms.Appearance.Button;
            checkBox1.Location = new System.Drawing.Point(0, 0);
            checkBox1.Name = "checkBox1";
            checkBox1.Size = new System.Drawing.Size(29, 24);
            checkBox1.TabIndex = 0;
            checkBox1.Text = "H";
            checkBox1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            checkBox1.UseVisualStyleBackColor = true;
            // 
            // checkBox2
            // 
            checkBox2.Appearance = System.Windows.Forms.Appearance.Button;
            checkBox2.Location = new System.Drawing.Point(35, 0);
            checkBox2.Name = "checkBox2";
            checkBox2.Size = new System.Drawing.Size(41, 24);
            checkBox2.TabIndex = 1;
            checkBox2.Text = "+24V";
            checkBox2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            checkBox2.UseVisualStyleBackColor = true;
            // 
            // checkBox3
            // 
            checkBox3.Appearance = System.Windows.Forms.Appearance.Button;
            checkBox3.Location = new System.Drawing.Point(82, 0);
            checkBox3.Name = "checkBox3";
            checkBox3.Size = new System.Drawing.Size(29, 24);
            checkBox3.TabIndex = 2;
            checkBox3.Text = "1";
            checkBox3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            checkBox3.UseVisualStyleBackColor = true;
            // 
            // checkBox4
            // 
            checkBox4.Appearance = System.Windows.Forms.Appearance.Button;
            checkBox4.Location = new System.Drawing.Point(117, 0);
            checkBox4.Name = "checkBox4";
            checkBox4.Size = new System.Drawing.Size(29, 24);
            checkBox4.TabIndex = 3;
            checkBox4.Text = "2";
            checkBox4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            checkBox4.UseVisualStyleBackColor = true;
            // 
            // checkBox5
            // 
            checkBox5.Appearance = System.Windows.Forms.Appearance.Button;
            checkBox5.Location = new System.Drawing.Point(152, 0);
            checkBox5.Name = "checkBox5";
            checkBox5.Size = new System.Drawing.Size(29, 24);
            checkBox5.TabIndex = 4;
            checkBox5.Text = "3";
            checkBox5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            checkBox5.UseVisualStyleBackColor = true;
            // 
            // checkBox6
            // 
            checkBox6.Appearance = System.Windows.Forms.Appearance.Button;
            checkBox6.Location = new System.Drawing.Point(187, 0);
            checkBox6.Name = "checkBox6";
            checkBox6.Size = new System.Drawing.Size(29, 24);
            checkBox6.TabIndex = 5;
            checkBox6.Text = "4";
            checkBox6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            checkBox6.UseVisualStyleBackColor = true;
            // 
            // checkBox7
            // 
            checkBox7.Appearance = System.Windows.Forms.Appearance.Button;
            checkBox7.Location = new System.Drawing.Point(221, 1);
            checkBox7.Name = "checkBox7";
            checkBox7.Size = new System.Drawing.Size(29, 24);
            checkBox7.TabIndex = 6;
            checkBox7.Text = "5";
            checkBox7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            checkBox7.UseVisualStyleBackColor = true;
            // 
            // checkBox8
            // 
            checkBox8.Appearance = System.Windows.Forms.Appearance.Button;
            checkBox8.Location = new System.Drawing.Point(256, 1);
            checkBox8.Name = "checkBox8";
            checkBox8.Size = new System.Drawing.Size(29, 24);
            checkBox8.TabIndex = 7;
            checkBox8.Text = "LZ";
            checkBox8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            checkBox8.UseVisualStyleBackColor = true;
            // 
            // zi100sim
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.Transparent;
            Controls.Add(checkBox8);
            Controls.Add(checkBox7);
            Controls.Add(checkBox6);
            Controls.Add(checkBox5);
            Controls.Add(checkBox4);
            Controls.Add(checkBox3);
            Controls.Add(checkBox2);
            Controls.Add(checkBox1);
            Name = "zi100sim";
            Size = new System.Drawing.Size(286, 25);
            ResumeLayout(false);
        }

        #endregion

        private CheckBox checkBox1;
        private CheckBox checkBox2;
        private CheckBox checkBox3;
        private CheckBox checkBox4;
        private CheckBox checkBox5;
        private CheckBox checkBox6;
        private CheckBox checkBox7;
        private CheckBox checkBox8;
    }
}
