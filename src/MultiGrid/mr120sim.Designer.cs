using System.ComponentModel;
using System.Windows.Forms;

namespace DranoZa.MultiGrid
{
    partial class mr120sim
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
            checkBox3 = new System.Windows.Forms.CheckBox();
            checkBox4 = new System.Windows.Forms.CheckBox();
            checkBox5 = new System.Windows.Forms.CheckBox();
            checkBox6 = new System.Windows.Forms.CheckBox();
            SuspendLayout();
            // 
            // checkBox3
            // 
            checkBox3.Appearance = System.Windows.Forms.Appearance.Button;
            checkBox3.Location = new System.Drawing.Point(0, 0);
            checkBox3.Name = "checkBox3";
            checkBox3.Size = new System.Drawing.Size(29, 24);
            checkBox3.TabIndex = 2;
            checkBox3.Text = "A1";
            checkBox3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            checkBox3.UseVisualStyleBackColor = true;
            // 
            // checkBox4
            // 
            checkBox4.Appearance = System.Windows.Forms.Appearance.Button;
            checkBox4.Location = new System.Drawing.Point(35, 0);
            checkBox4.Name = "checkBox4";
            checkBox4.Size = new System.Drawing.Size(29, 24);
            checkBox4.TabIndex = 3;
            checkBox4.Text = "Z1";
            checkBox4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            checkBox4.UseVisualStyleBackColor = true;
            // 
            // checkBox5
            // 
            checkBox5.Appearance = System.Windows.Forms.Appearance.Button;
            checkBox5.Location = new System.Drawing.Point(70, 0);
            checkBox5.Name = "checkBox5";
            checkBox5.Size = new System.Drawing.Size(29, 24);
            checkBox5.TabIndex = 4;
            checkBox5.Text = "A2";
            checkBox5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            checkBox5.UseVisualStyleBackColor = true;
            // 
            // checkBox6
            // 
            checkBox6.Appearance = System.Windows.Forms.Appearance.Button;
            checkBox6.Location = new System.Drawing.Point(105, 0);
            checkBox6.Name = "checkBox6";
            checkBox6.Size = new System.Drawing.Size(29, 24);
            checkBox6.TabIndex = 5;
            checkBox6.Text = "Z2";
            checkBox6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            checkBox6.UseVisualStyleBackColor = true;
            // 
            // mr120sim
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.Transparent;
            Controls.Add(checkBox6);
            Controls.Add(checkBox5);
            Controls.Add(checkBox4);
            Controls.Add(checkBox3);
            Name = "mr120sim";
            Size = new System.Drawing.Size(135, 25);
            ResumeLayout(false);
        }

        #endregion
        private CheckBox checkBox6;
        private CheckBox checkBox5;
        private CheckBox checkBox4;
        private CheckBox checkBox3;
    }
}
