using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace DranoZa
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class NodeMap : RelocalizableForm
    {
        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        internal Button bUpdate;
        internal GroupBox gbSecWarning;
        internal CheckBox cbAck;
        internal ListView lv_nodes;
        internal ColumnHeader ColumnHeader2;
        internal Label l_secwarning;
        internal Label l_result;
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            bUpdate = new Button();
            gbSecWarning = new GroupBox();
            l_secwarning = new Label();
            cbAck = new CheckBox();
            lv_nodes = new ListView();
            ColumnHeader2 = new ColumnHeader();
            l_result = new Label();
            gbSecWarning.SuspendLayout();
            SuspendLayout();
            // 
            // bUpdate
            // 
            bUpdate.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
            bUpdate.BackColor = Color.Red;
            bUpdate.Enabled = false;
            bUpdate.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            bUpdate.ForeColor = Color.White;
            bUpdate.Location = new Point(312, 81);
            bUpdate.Margin = new Padding(4);
            bUpdate.Name = "bUpdate";
            bUpdate.Size = new Size(134, 43);
            bUpdate.TabIndex = 21;
            bUpdate.Text = "Update";
            bUpdate.UseVisualStyleBackColor = false;
            bUpdate.Click += new EventHandler(BUpdate_Click);
            // 
            // gbSecWarning
            // 
            gbSecWarning.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            gbSecWarning.Controls.Add(l_secwarning);
            gbSecWarning.Controls.Add(cbAck);
            gbSecWarning.Controls.Add(bUpdate);
            gbSecWarning.Location = new Point(12, 272);
            gbSecWarning.Name = "gbSecWarning";
            gbSecWarning.Size = new Size(453, 131);
            gbSecWarning.TabIndex = 33;
            gbSecWarning.TabStop = false;
            gbSecWarning.Text = "Sichertheitswarnung";
            // 
            // l_secwarning
            // 
            l_secwarning.Location = new Point(6, 18);
            l_secwarning.Name = "l_secwarning";
            l_secwarning.Size = new Size(299, 84);
            l_secwarning.TabIndex = 35;
            l_secwarning.Text = "Label1";
            // 
            // cbAck
            // 
            cbAck.AutoSize = true;
            cbAck.Location = new Point(6, 105);
            cbAck.Name = "cbAck";
            cbAck.Size = new Size(95, 20);
            cbAck.TabIndex = 34;
            cbAck.Text = "CheckBox1";
            cbAck.UseVisualStyleBackColor = true;
            cbAck.CheckedChanged += new EventHandler(CbAck_CheckedChanged);
            // 
            // lv_nodes
            // 
            lv_nodes.CheckBoxes = true;
            lv_nodes.Columns.AddRange(new ColumnHeader[] { ColumnHeader2 });
            lv_nodes.HeaderStyle = ColumnHeaderStyle.None;
            lv_nodes.LabelWrap = false;
            lv_nodes.Location = new Point(12, 12);
            lv_nodes.Name = "lv_nodes";
            lv_nodes.Size = new Size(453, 257);
            lv_nodes.TabIndex = 34;
            lv_nodes.UseCompatibleStateImageBehavior = false;
            lv_nodes.View = View.List;
            // 
            // ColumnHeader2
            // 
            ColumnHeader2.Text = "Address";
            ColumnHeader2.Width = 200;
            // 
            // l_result
            // 
            l_result.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            l_result.Location = new Point(12, 406);
            l_result.Name = "l_result";
            l_result.Size = new Size(453, 29);
            l_result.TabIndex = 35;
            l_result.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // NodeMap
            // 
            AutoScaleDimensions = new SizeF(8f, 16f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(477, 444);
            Controls.Add(l_result);
            Controls.Add(lv_nodes);
            Controls.Add(gbSecWarning);
            DoubleBuffered = true;
            Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Margin = new Padding(4);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "NodeMap";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Network Manager";
            Load += new EventHandler(NewModul_Load);
            gbSecWarning.ResumeLayout(false);
            gbSecWarning.PerformLayout();
            ResumeLayout(false);
        }
    }
}
