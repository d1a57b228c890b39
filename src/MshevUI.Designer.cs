using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace DranoZa
{
	partial class MshevUI : RelocalizableUserControl
	{
		
		// NOTE: The following procedure is required by the Windows Form Designer
		// It can be modified using the Windows Form Designer.  
		// Do not modify it using the code editor.
		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.dgModules = new System.Windows.Forms.DataGridView();
			this.b_AddModules = new System.Windows.Forms.Button();
			this._address = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this._type = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this._rg = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this._vg = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this._name = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this._module = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.HScrollBar1 = new System.Windows.Forms.HScrollBar();
			this.bPrint = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dgModules)).BeginInit();
			this.SuspendLayout();
			// 
			// dgModules
			// 
			this.dgModules.AllowUserToAddRows = false;
			this.dgModules.AllowUserToDeleteRows = false;
			this.dgModules.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.dgModules.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dgModules.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
			this.dgModules.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgModules.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this._address,
            this._type,
            this._rg,
            this._vg,
            this._name,
            this._module});
			this.dgModules.Location = new System.Drawing.Point(3, 0);
			this.dgModules.MultiSelect = false;
			this.dgModules.Name = "dgModules";
			this.dgModules.ReadOnly = true;
			this.dgModules.RowHeadersVisible = false;
			this.dgModules.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgModules.Size = new System.Drawing.Size(683, 360);
			this.dgModules.TabIndex = 31;
			this.dgModules.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.LV_MR_CellContentClick);
			this.dgModules.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.OnMouseWheel);
			this.dgModules.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DataGridView1_KeyDown);
			this.dgModules.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.P02_MSHEV_KeyPress);
			// 
			// b_AddModules
			// 
			this.b_AddModules.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.b_AddModules.BackColor = System.Drawing.Color.Red;
			this.b_AddModules.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.b_AddModules.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.b_AddModules.ForeColor = System.Drawing.Color.White;
			this.b_AddModules.Location = new System.Drawing.Point(616, 366);
			this.b_AddModules.Name = "b_AddModules";
			this.b_AddModules.Size = new System.Drawing.Size(70, 40);
			this.b_AddModules.TabIndex = 33;
			this.b_AddModules.Text = "+";
			this.b_AddModules.UseVisualStyleBackColor = false;
			this.b_AddModules.Click += new System.EventHandler(this.BAddModulesClick);
			// 
			// _address
			// 
			this._address.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
			this._address.FillWeight = 1.0F;
			this._address.HeaderText = "Address";
			this._address.Name = "_address";
			this._address.ReadOnly = true;
			this._address.Width = 5;
			// 
			// _type
			// 
			this._type.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this._type.FillWeight = 1.0F;
			this._type.HeaderText = "Type";
			this._type.Name = "_type";
			this._type.ReadOnly = true;
			// 
			// _rg
			// 
			this._rg.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this._rg.FillWeight = 1.0F;
			this._rg.HeaderText = "RG";
			this._rg.Name = "_rg";
			this._rg.ReadOnly = true;
			this._rg.Width = 169;
			// 
			// _vg
			// 
			this._vg.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this._vg.FillWeight = 1.0F;
			this._vg.HeaderText = "VG";
			this._vg.Name = "_vg";
			this._vg.ReadOnly = true;
			this._vg.Width = 168;
			// 
			// _name
			// 
			this._name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this._name.FillWeight = 1.0F;
			this._name.HeaderText = "Name";
			this._name.Name = "_name";
			this._name.ReadOnly = true;
			// 
			// _module
			// 
			this._module.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this._module.FillWeight = 1.0F;
			this._module.HeaderText = "module";
			this._module.Name = "_module";
			this._module.ReadOnly = true;
			this._module.Visible = false;
			// 
			// HScrollBar1
			// 
			this.HScrollBar1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.HScrollBar1.Location = new System.Drawing.Point(457, 378);
			this.HScrollBar1.Maximum = 40;
			this.HScrollBar1.Minimum = 5;
			this.HScrollBar1.Name = "HScrollBar1";
			this.HScrollBar1.Size = new System.Drawing.Size(125, 16);
			this.HScrollBar1.TabIndex = 34;
			this.HScrollBar1.Value = 12;
			this.HScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.HScrollBar1_Scroll);
			// 
			// bPrint
			// 
			this.bPrint.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.bPrint.BackColor = System.Drawing.Color.Red;
			this.bPrint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.bPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bPrint.ForeColor = System.Drawing.Color.White;
			this.bPrint.Image = global::DranoZa.Resources.b_printer;
			this.bPrint.Location = new System.Drawing.Point(356, 366);
			this.bPrint.Name = "bPrint";
			this.bPrint.Size = new System.Drawing.Size(72, 40);
			this.bPrint.TabIndex = 35;
			this.bPrint.UseVisualStyleBackColor = false;
			this.bPrint.Click += new System.EventHandler(this.BPrint_Click);
			// 
			// MshevUI
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.bPrint);
			this.Controls.Add(this.HScrollBar1);
			this.Controls.Add(this.b_AddModules);
			this.Controls.Add(this.dgModules);
			this.DoubleBuffered = true;
			this.Name = "UC_MSHEV";
			this.Size = new System.Drawing.Size(689, 410);
			((System.ComponentModel.ISupportInitialize)(this.dgModules)).EndInit();
			this.ResumeLayout(false);

		}
		internal DataGridView dgModules;
		internal Button b_AddModules;
		internal HScrollBar HScrollBar1;
		internal Button bPrint;
		internal DataGridViewTextBoxColumn _address;
		internal DataGridViewTextBoxColumn _type;
		internal DataGridViewTextBoxColumn _rg;
		internal DataGridViewTextBoxColumn _vg;
		internal DataGridViewTextBoxColumn _name;
		internal DataGridViewTextBoxColumn _module;
	}
}
