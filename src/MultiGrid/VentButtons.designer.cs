using System.Diagnostics;
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace DranoZa.MultiGrid
{
	public partial class VentButtons
	{

		[DebuggerNonUserCode()]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.Panel1 = new System.Windows.Forms.Panel();
			this.rbThermo = new RedButton();
			this.gAssigned = new RootGrid();
			this.gSource = new RootGrid();
			this.bDown = new RedButton();
			this.bUp = new RedButton();
			this.bLeft = new RedButton();
			this.bRight = new RedButton();
			this.lCButtons = new System.Windows.Forms.Label();
			this.lAButtons = new System.Windows.Forms.Label();
			this.bApply = new RedButton();
			this.ToolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.Panel1.SuspendLayout();
			this.SuspendLayout();
			this.Panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			this.Panel1.BackColor = System.Drawing.Color.Transparent;
			this.Panel1.Controls.Add(this.rbThermo);
			this.Panel1.Controls.Add(this.gAssigned);
			this.Panel1.Controls.Add(this.gSource);
			this.Panel1.Controls.Add(this.bDown);
			this.Panel1.Controls.Add(this.bUp);
			this.Panel1.Controls.Add(this.bLeft);
			this.Panel1.Controls.Add(this.bRight);
			this.Panel1.Controls.Add(this.lCButtons);
			this.Panel1.Controls.Add(this.lAButtons);
			this.Panel1.Controls.Add(this.bApply);
			this.Panel1.Location = new System.Drawing.Point(3, 3);
			this.Panel1.Name = "Panel1";
			this.Panel1.Size = new System.Drawing.Size(628, 158);
			this.Panel1.TabIndex = 0;
			// 
			// rbThermo
			// 
			this.rbThermo.BackColor = System.Drawing.Color.Red;
			this.rbThermo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rbThermo.ForeColor = System.Drawing.Color.White;
			this.rbThermo.Location = new System.Drawing.Point(479, 112);
			this.rbThermo.Name = "rbThermo";
			this.rbThermo.Size = new System.Drawing.Size(35, 36);
			this.rbThermo.TabIndex = 15;
			this.rbThermo.Text = "T";
			this.rbThermo.UseVisualStyleBackColor = false;
			this.rbThermo.Click += new System.EventHandler(this.RbThermo_Click);
			// 
			// gAssigned
			// 
			this.gAssigned.AutoScroll = true;
			this.gAssigned.BackColor = System.Drawing.SystemColors.Control;
			this.gAssigned.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.gAssigned.Location = new System.Drawing.Point(264, 28);
			this.gAssigned.Name = "gAssigned";
			this.gAssigned.Selected = false;
			this.gAssigned.Size = new System.Drawing.Size(209, 119);
			this.gAssigned.TabIndex = 14;
			this.gAssigned.SelectionChanged += new Grid.SelectionChangedEventHandler(this.OnDestSelectionChanged);
			// 
			// gSource
			// 
			this.gSource.AutoScroll = true;
			this.gSource.BackColor = System.Drawing.SystemColors.Control;
			this.gSource.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.gSource.Location = new System.Drawing.Point(3, 28);
			this.gSource.Name = "gSource";
			this.gSource.Selected = false;
			this.gSource.Size = new System.Drawing.Size(209, 119);
			this.gSource.TabIndex = 13;
			this.gSource.SelectionChanged += new Grid.SelectionChangedEventHandler(this.OnSourceSelectionChanged);
			// 
			// bDown
			// 
			this.bDown.BackColor = System.Drawing.Color.Red;
			this.bDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bDown.ForeColor = System.Drawing.Color.White;
			this.bDown.Location = new System.Drawing.Point(479, 70);
			this.bDown.Name = "bDown";
			this.bDown.Size = new System.Drawing.Size(35, 36);
			this.bDown.TabIndex = 12;
			this.bDown.Text = "↓";
			this.bDown.UseVisualStyleBackColor = false;
			this.bDown.Click += new System.EventHandler(this.BDown_Click);
			// 
			// bUp
			// 
			this.bUp.BackColor = System.Drawing.Color.Red;
			this.bUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bUp.ForeColor = System.Drawing.Color.White;
			this.bUp.Location = new System.Drawing.Point(479, 28);
			this.bUp.Name = "bUp";
			this.bUp.Size = new System.Drawing.Size(35, 36);
			this.bUp.TabIndex = 11;
			this.bUp.Text = "↑";
			this.bUp.UseVisualStyleBackColor = false;
			this.bUp.Click += new System.EventHandler(this.BUp_Click);
			// 
			// bLeft
			// 
			this.bLeft.BackColor = System.Drawing.Color.Red;
			this.bLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bLeft.ForeColor = System.Drawing.Color.White;
			this.bLeft.Location = new System.Drawing.Point(223, 70);
			this.bLeft.Name = "bLeft";
			this.bLeft.Size = new System.Drawing.Size(35, 36);
			this.bLeft.TabIndex = 10;
			this.bLeft.Text = "←";
			this.bLeft.UseVisualStyleBackColor = false;
			this.bLeft.Click += new System.EventHandler(this.BLeft_Click);
			// 
			// bRight
			// 
			this.bRight.BackColor = System.Drawing.Color.Red;
			this.bRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bRight.ForeColor = System.Drawing.Color.White;
			this.bRight.Location = new System.Drawing.Point(223, 28);
			this.bRight.Name = "bRight";
			this.bRight.Size = new System.Drawing.Size(35, 36);
			this.bRight.TabIndex = 9;
			this.bRight.Text = "→";
			this.bRight.UseVisualStyleBackColor = false;
			this.bRight.Click += new System.EventHandler(this.BRight_Click);
			// 
			// lCButtons
			// 
			this.lCButtons.AutoSize = true;
			this.lCButtons.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lCButtons.Location = new System.Drawing.Point(259, 2);
			this.lCButtons.Name = "lCButtons";
			this.lCButtons.Size = new System.Drawing.Size(131, 20);
			this.lCButtons.TabIndex = 8;
			this.lCButtons.Text = "assigned buttons";
			// 
			// lAButtons
			// 
			this.lAButtons.AutoSize = true;
			this.lAButtons.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lAButtons.Location = new System.Drawing.Point(3, 2);
			this.lAButtons.Name = "lAButtons";
			this.lAButtons.Size = new System.Drawing.Size(128, 20);
			this.lAButtons.TabIndex = 7;
			this.lAButtons.Text = "available buttons";
			// 
			// bApply
			// 
			this.bApply.BackColor = System.Drawing.Color.Red;
			this.bApply.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bApply.ForeColor = System.Drawing.Color.White;
			this.bApply.Location = new System.Drawing.Point(550, 3);
			this.bApply.Name = "bApply";
			this.bApply.Size = new System.Drawing.Size(75, 78);
			this.bApply.TabIndex = 4;
			this.bApply.Text = "✔";
			this.bApply.UseVisualStyleBackColor = false;
			this.bApply.Click += new System.EventHandler(this.BApply_Click);
			// 
			// VentButtons
			// 
			this.Controls.Add(this.Panel1);
			this.Name = "VentButtons";
			this.Size = new System.Drawing.Size(634, 164);
			this.Load += new System.EventHandler(this.GroupSelect_Load);
			this.Panel1.ResumeLayout(false);
			this.Panel1.PerformLayout();
			this.ResumeLayout(false);
		}

		internal Panel Panel1;
		internal RedButton bApply;
		internal Label lCButtons;
		internal Label lAButtons;
		internal RedButton bDown;
		internal RedButton bUp;
		internal RedButton bLeft;
		internal RedButton bRight;
		internal RootGrid gAssigned;
		internal RootGrid gSource;
		internal RedButton rbThermo;
		internal ToolTip ToolTip1;

		private System.ComponentModel.IContainer components;

	}
}
