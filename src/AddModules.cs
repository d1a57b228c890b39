/*
 * Lays out the bus scanner and the checkable found-modules list, and wires Load, FormClosing,
 * button and list events to their handlers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace DranoZa
{
    [DesignerGenerated]
    public partial class AddModules : DranoZa.RelocalizableForm
    {
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            bDiscover = new System.Windows.Forms.Button();
            bAdd = new System.Windows.Forms.Button();
            gb_scanner = new System.Windows.Forms.GroupBox();
            lStatus = new System.Windows.Forms.Label();
            pBar = new System.Windows.Forms.ProgressBar();
            gbRegister = new System.Windows.Forms.GroupBox();
            bDown = new System.Windows.Forms.Button();
            bUp = new System.Windows.Forms.Button();
            pb_register = new System.Windows.Forms.ProgressBar();
            b_toggle = new System.Windows.Forms.Button();
            lv_found = new System.Windows.Forms.ListView();
            ColumnHeader2 = new System.Windows.Forms.ColumnHeader();
            ColumnHeader3 = new System.Windows.Forms.ColumnHeader();
            ColumnHeader1 = new System.Windows.Forms.ColumnHeader();
            ColumnHeader4 = new System.Windows.Forms.ColumnHeader();
            gb_scanner.SuspendLayout();
            gbRegister.SuspendLayout();
            SuspendLayout();
            // 
            // bDiscover
            // 
            bDiscover.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            bDiscover.BackColor = System.Drawing.Color.Red;
            bDiscover.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
            bDiscover.ForeColor = System.Drawing.Color.White;
            bDiscover.Location = new System.Drawing.Point(319, 22);
            bDiscover.Margin = new System.Windows.Forms.Padding(4);
            bDiscover.Name = "bDiscover";
            bDiscover.Size = new System.Drawing.Size(126, 43);
            bDiscover.TabIndex = 20;
            bDiscover.Text = "Discover";
            bDiscover.UseVisualStyleBackColor = false;
            bDiscover.Click += new System.EventHandler(B_discover_Click);
            // 
            // bAdd
            // 
            bAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            bAdd.BackColor = System.Drawing.Color.Red;
            bAdd.Enabled = false;
            bAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
            bAdd.ForeColor = System.Drawing.Color.White;
            bAdd.Location = new System.Drawing.Point(311, 210);
            bAdd.Margin = new System.Windows.Forms.Padding(4);
            bAdd.Name = "bAdd";
            bAdd.Size = new System.Drawing.Size(134, 43);
            bAdd.TabIndex = 21;
            bAdd.Text = "Registrieren";
            bAdd.UseVisualStyleBackColor = false;
            bAdd.Click += new System.EventHandler(B_add_Click);
            // 
            // gb_scanner
            // 
            gb_scanner.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            gb_scanner.Controls.Add(lStatus);
            gb_scanner.Controls.Add(pBar);
            gb_scanner.Controls.Add(bDiscover);
            gb_scanner.Location = new System.Drawing.Point(12, 12);
            gb_scanner.Name = "gb_scanner";
            gb_scanner.Size = new System.Drawing.Size(452, 105);
            gb_scanner.TabIndex = 29;
            gb_scanner.TabStop = false;
            gb_scanner.Text = "Bus-Scanner";
            // 
            // lStatus
            // 
            lStatus.Location = new System.Drawing.Point(13, 48);
            lStatus.Name = "lStatus";
            lStatus.Size = new System.Drawing.Size(299, 43);
            lStatus.TabIndex = 34;
            lStatus.Text = "Idle";
            lStatus.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // pBar
            // 
            pBar.Location = new System.Drawing.Point(8, 22);
            pBar.Name = "pBar";
            pBar.Size = new System.Drawing.Size(304, 23);
            pBar.TabIndex = 33;
            // 
            // gbRegister
            // 
            gbRegister.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            gbRegister.Controls.Add(bDown);
            gbRegister.Controls.Add(bUp);
            gbRegister.Controls.Add(pb_register);
            gbRegister.Controls.Add(b_toggle);
            gbRegister.Controls.Add(lv_found);
            gbRegister.Controls.Add(bAdd);
            gbRegister.Location = new System.Drawing.Point(12, 123);
            gbRegister.Name = "gbRegister";
            gbRegister.Size = new System.Drawing.Size(452, 308);
            gbRegister.TabIndex = 33;
            gbRegister.TabStop = false;
            gbRegister.Text = "Module  registrieren";
            // 
            // bDown
            // 
            bDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            bDown.BackColor = System.Drawing.Color.Red;
            bDown.Enabled = false;
            bDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
            bDown.ForeColor = System.Drawing.Color.White;
            bDown.Location = new System.Drawing.Point(402, 122);
            bDown.Margin = new System.Windows.Forms.Padding(4);
            bDown.Name = "bDown";
            bDown.Size = new System.Drawing.Size(43, 80);
            bDown.TabIndex = 37;
            bDown.Text = "⇩";
            bDown.UseVisualStyleBackColor = false;
            bDown.Click += new System.EventHandler(BDown_Click);
            // 
            // bUp
            // 
            bUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            bUp.BackColor = System.Drawing.Color.Red;
            bUp.Enabled = false;
            bUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
            bUp.ForeColor = System.Drawing.Color.White;
            bUp.Location = new System.Drawing.Point(402, 22);
            bUp.Margin = new System.Windows.Forms.Padding(4);
            bUp.Name = "bUp";
            bUp.Size = new System.Drawing.Size(43, 80);
            bUp.TabIndex = 36;
            bUp.Text = "⇧";
            bUp.UseVisualStyleBackColor = false;
            bUp.Click += new System.EventHandler(BUp_Click);
            // 
            // pb_register
            // 
            pb_register.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            pb_register.Location = new System.Drawing.Point(6, 260);
            pb_register.Name = "pb_register";
            pb_register.Size = new System.Drawing.Size(439, 23);
            pb_register.TabIndex = 35;
            // 
            // b_toggle
            // 
            b_toggle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            b_toggle.BackColor = System.Drawing.Color.Red;
            b_toggle.Enabled = false;
            b_toggle.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
            b_toggle.ForeColor = System.Drawing.Color.White;
            b_toggle.Location = new System.Drawing.Point(12, 210);
            b_toggle.Margin = new System.Windows.Forms.Padding(4);
            b_toggle.Name = "b_toggle";
            b_toggle.Size = new System.Drawing.Size(59, 43);
            b_toggle.TabIndex = 24;
            b_toggle.Text = "*";
            b_toggle.UseVisualStyleBackColor = false;
            b_toggle.Click += new System.EventHandler(B_toggle_Click);
            // 
            // lv_found
            // 
            lv_found.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            lv_found.CheckBoxes = true;
            lv_found.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { ColumnHeader2, ColumnHeader3, ColumnHeader1, ColumnHeader4 });
            lv_found.FullRowSelect = true;
            lv_found.HideSelection = false;
            lv_found.Location = new System.Drawing.Point(6, 21);
            lv_found.MultiSelect = false;
            lv_found.Name = "lv_found";
            lv_found.ShowGroups = false;
            lv_found.Size = new System.Drawing.Size(390, 182);
            lv_found.TabIndex = 23;
            lv_found.UseCompatibleStateImageBehavior = false;
            lv_found.View = System.Windows.Forms.View.Details;
            lv_found.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(Lv_found_ItemChecked);
            lv_found.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(Lv_found_ItemSelectionChanged);
            lv_found.Resize += new System.EventHandler(LV_Resize);
            // 
            // ColumnHeader2
            // 
            ColumnHeader2.Text = "Typ";
            ColumnHeader2.Width = 70;
            // 
            // ColumnHeader3
            // 
            ColumnHeader3.Text = "Version";
            // 
            // ColumnHeader1
            // 
            ColumnHeader1.Text = "SN";
            ColumnHeader1.Width = 114;
            // 
            // ColumnHeader4
            // 
            ColumnHeader4.Text = "Address";
            ColumnHeader4.Width = 75;
            // 
            // add_modules
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(8f, 16f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(477, 443);
            Controls.Add(gbRegister);
            Controls.Add(gb_scanner);
            DoubleBuffered = true;
            Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Margin = new System.Windows.Forms.Padding(4);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "add_modules";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Module hinzufügen";
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(Add_modules_FormClosing);
            Load += new System.EventHandler(NewModul_Load);
            gb_scanner.ResumeLayout(false);
            gbRegister.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
