using System;

namespace DranoZa
{
	[global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public partial class EditorConditionMSHEV : EditorGeneric
	{
		[global::System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && components != null)
				{
					components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		// Required by the Windows Form Designer
		System.ComponentModel.IContainer components;

		// NOTE: The following procedure is required by the Windows Form Designer
		// It can be modified using the Windows Form Designer.  
		// Do not modify it using the code editor.
		[global::System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			cbFlags = new System.Windows.Forms.ComboBox();
			bRightBrace = new RedButton();
			bLeftBrace = new RedButton();
			bOr = new RedButton();
			bAnd = new RedButton();
			bNot = new RedButton();
			bApply = new RedButton();
			GroupBox1 = new System.Windows.Forms.GroupBox();
			cbPrefix = new System.Windows.Forms.ComboBox();
			cb_input = new System.Windows.Forms.TextBox();
			ToolTip1 = new System.Windows.Forms.ToolTip(components);
			bRestoreDefault = new RedButton();
			GroupBox1.SuspendLayout();
			SuspendLayout();
			// 
			// cbFlags
			// 
			cbFlags.CausesValidation = false;
			cbFlags.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cbFlags.DropDownWidth = 200;
			cbFlags.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			cbFlags.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			cbFlags.Location = new System.Drawing.Point(108, 15);
			cbFlags.Name = "cbFlags";
			cbFlags.Size = new System.Drawing.Size(139, 24);
			cbFlags.TabIndex = 12;
			cbFlags.SelectedIndexChanged += new EventHandler(CbFlags_SelectedIndexChanged);
			// 
			// bRightBrace
			// 
			bRightBrace.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			bRightBrace.BackColor = System.Drawing.Color.Red;
			bRightBrace.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			bRightBrace.ForeColor = System.Drawing.Color.White;
			bRightBrace.Location = new System.Drawing.Point(289, 35);
			bRightBrace.Name = "bRightBrace";
			bRightBrace.Size = new System.Drawing.Size(45, 40);
			bRightBrace.TabIndex = 11;
			bRightBrace.Text = ")";
			bRightBrace.UseVisualStyleBackColor = false;
			bRightBrace.Click += new EventHandler(BKeyboard_Click);
			// 
			// bLeftBrace
			// 
			bLeftBrace.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			bLeftBrace.BackColor = System.Drawing.Color.Red;
			bLeftBrace.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			bLeftBrace.ForeColor = System.Drawing.Color.White;
			bLeftBrace.Location = new System.Drawing.Point(238, 35);
			bLeftBrace.Name = "bLeftBrace";
			bLeftBrace.Size = new System.Drawing.Size(45, 40);
			bLeftBrace.TabIndex = 10;
			bLeftBrace.Text = "(";
			bLeftBrace.UseVisualStyleBackColor = false;
			bLeftBrace.Click += new EventHandler(BKeyboard_Click);
			// 
			// bOr
			// 
			bOr.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			bOr.BackColor = System.Drawing.Color.Red;
			bOr.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			bOr.ForeColor = System.Drawing.Color.White;
			bOr.Location = new System.Drawing.Point(340, 35);
			bOr.Name = "bOr";
			bOr.Size = new System.Drawing.Size(45, 40);
			bOr.TabIndex = 9;
			bOr.Text = "OR";
			bOr.UseVisualStyleBackColor = false;
			bOr.Click += new EventHandler(BKeyboard_Click);
			// 
			// bAnd
			// 
			bAnd.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			bAnd.BackColor = System.Drawing.Color.Red;
			bAnd.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			bAnd.ForeColor = System.Drawing.Color.White;
			bAnd.Location = new System.Drawing.Point(391, 35);
			bAnd.Name = "bAnd";
			bAnd.Size = new System.Drawing.Size(45, 40);
			bAnd.TabIndex = 8;
			bAnd.Text = "AND";
			bAnd.UseVisualStyleBackColor = false;
			bAnd.Click += new EventHandler(BKeyboard_Click);
			// 
			// bNot
			// 
			bNot.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			bNot.BackColor = System.Drawing.Color.Red;
			bNot.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			bNot.ForeColor = System.Drawing.Color.White;
			bNot.Location = new System.Drawing.Point(183, 35);
			bNot.Name = "bNot";
			bNot.Size = new System.Drawing.Size(49, 40);
			bNot.TabIndex = 7;
			bNot.Text = "NOT";
			bNot.UseVisualStyleBackColor = false;
			bNot.Click += new EventHandler(BKeyboard_Click_not);
			// 
			// bApply
			// 
			bApply.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			bApply.BackColor = System.Drawing.Color.Red;
			bApply.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			bApply.ForeColor = System.Drawing.Color.White;
			bApply.Location = new System.Drawing.Point(451, 0);
			bApply.Name = "bApply";
			bApply.Size = new System.Drawing.Size(75, 70);
			bApply.TabIndex = 3;
			bApply.Text = "✔";
			bApply.UseVisualStyleBackColor = false;
			bApply.Click += new EventHandler(BApply_Click);
			// 
			// GroupBox1
			// 
			GroupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			GroupBox1.Controls.Add(cbPrefix);
			GroupBox1.Controls.Add(cbFlags);
			GroupBox1.Location = new System.Drawing.Point(177, 75);
			GroupBox1.Name = "GroupBox1";
			GroupBox1.Size = new System.Drawing.Size(259, 45);
			GroupBox1.TabIndex = 14;
			GroupBox1.TabStop = false;
			// 
			// cbPrefix
			// 
			cbPrefix.CausesValidation = false;
			cbPrefix.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cbPrefix.DropDownWidth = 200;
			cbPrefix.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			cbPrefix.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			cbPrefix.Location = new System.Drawing.Point(6, 15);
			cbPrefix.Name = "cbPrefix";
			cbPrefix.Size = new System.Drawing.Size(92, 24);
			cbPrefix.TabIndex = 13;
			cbPrefix.SelectedIndexChanged += new EventHandler(CbPrefix_SelectedIndexChanged);
			// 
			// cb_input
			// 
			cb_input.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			cb_input.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			cb_input.Location = new System.Drawing.Point(5, 3);
			cb_input.Name = "cb_input";
			cb_input.Size = new System.Drawing.Size(431, 26);
			cb_input.TabIndex = 15;
			// 
			// bRestoreDefault
			// 
			bRestoreDefault.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			bRestoreDefault.BackColor = System.Drawing.Color.Red;
			bRestoreDefault.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			bRestoreDefault.ForeColor = System.Drawing.Color.White;
			bRestoreDefault.Location = new System.Drawing.Point(5, 81);
			bRestoreDefault.Name = "bRestoreDefault";
			bRestoreDefault.Size = new System.Drawing.Size(144, 40);
			bRestoreDefault.TabIndex = 16;
			bRestoreDefault.Text = "restore default";
			bRestoreDefault.UseVisualStyleBackColor = false;
			bRestoreDefault.Click += new EventHandler(BRestoreDefault_Click);
			// 
			// EditorConditionMSHEV
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add(bRestoreDefault);
			Controls.Add(cb_input);
			Controls.Add(GroupBox1);
			Controls.Add(bRightBrace);
			Controls.Add(bLeftBrace);
			Controls.Add(bOr);
			Controls.Add(bAnd);
			Controls.Add(bNot);
			Controls.Add(bApply);
			Name = "EditorConditionMSHEV";
			Size = new System.Drawing.Size(533, 128);
			GroupBox1.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();
		}

		internal RedButton bApply;
		internal RedButton bNot;
		internal RedButton bAnd;
		internal RedButton bOr;
		internal RedButton bLeftBrace;
		internal RedButton bRightBrace;
		internal System.Windows.Forms.ComboBox cbFlags;
		internal System.Windows.Forms.GroupBox GroupBox1;
		internal System.Windows.Forms.TextBox cb_input;
		internal System.Windows.Forms.ToolTip ToolTip1;
		internal System.Windows.Forms.ComboBox cbPrefix;
		internal RedButton bRestoreDefault;
	}
}
