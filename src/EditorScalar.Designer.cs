namespace DranoZa
{
	[global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public partial class EditorScalar : EditorGeneric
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
		private System.ComponentModel.IContainer components;

		// NOTE: The following procedure is required by the Windows Form Designer
		// It can be modified using the Windows Form Designer.  
		// Do not modify it using the code editor.
		[global::System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.cb_input = new System.Windows.Forms.ComboBox();
			this.bApply = new RedButton();
			this.bSetDefault = new RedButton();
			this.bKeyboard = new RedButton();
			this.ToolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// bKeyboard
			// 
			this.bKeyboard.BackColor = System.Drawing.Color.Red;
			this.bKeyboard.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bKeyboard.ForeColor = System.Drawing.Color.White;
			this.bKeyboard.Location = new System.Drawing.Point(6, 41);
			this.bKeyboard.Name = "bKeyboard";
			this.bKeyboard.Size = new System.Drawing.Size(45, 31);
			this.bKeyboard.TabIndex = 7;
			this.bKeyboard.Text = "#";
			this.bKeyboard.UseVisualStyleBackColor = false;
			this.bKeyboard.Visible = false;
			this.bKeyboard.Click += new System.EventHandler(this.BKeyboard_Click);
			// 
			// bSetDefault
			// 
			this.bSetDefault.BackColor = System.Drawing.Color.Red;
			this.bSetDefault.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bSetDefault.ForeColor = System.Drawing.Color.White;
			this.bSetDefault.Location = new System.Drawing.Point(57, 41);
			this.bSetDefault.Name = "bSetDefault";
			this.bSetDefault.Size = new System.Drawing.Size(139, 31);
			this.bSetDefault.TabIndex = 6;
			this.bSetDefault.Text = "set default";
			this.bSetDefault.UseVisualStyleBackColor = false;
			this.bSetDefault.Visible = false;
			this.bSetDefault.Click += new System.EventHandler(this.BSetDefault_Click);
			// 
			// bApply
			// 
			this.bApply.BackColor = System.Drawing.Color.Red;
			this.bApply.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bApply.ForeColor = System.Drawing.Color.White;
			this.bApply.Location = new System.Drawing.Point(221, 3);
			this.bApply.Name = "bApply";
			this.bApply.Size = new System.Drawing.Size(75, 69);
			this.bApply.TabIndex = 3;
			this.bApply.Text = "✔";
			this.bApply.UseVisualStyleBackColor = false;
			this.bApply.Click += new System.EventHandler(this.BApply_Click);
			// 
			// cb_input
			// 
			this.cb_input.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cb_input.FormattingEnabled = true;
			this.cb_input.Location = new System.Drawing.Point(6, 3);
			this.cb_input.Name = "cb_input";
			this.cb_input.Size = new System.Drawing.Size(190, 28);
			this.cb_input.TabIndex = 1;
			this.cb_input.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KbHandler);
			// 
			// EditorScalar
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.bKeyboard);
			this.Controls.Add(this.bSetDefault);
			this.Controls.Add(this.bApply);
			this.Controls.Add(this.cb_input);
			this.Name = "EditorScalar";
			this.Size = new System.Drawing.Size(299, 75);
			this.ResumeLayout(false);

		}

		internal System.Windows.Forms.ComboBox cb_input;
		internal RedButton bApply;
		internal RedButton bSetDefault;
		internal RedButton bKeyboard;
		internal System.Windows.Forms.ToolTip ToolTip1;
	}
}
