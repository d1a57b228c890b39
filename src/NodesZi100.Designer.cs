using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Xml.Serialization;

namespace DranoZa
{

	[DesignerGenerated()]
    public class NodesZi100 : RelocalizableForm
	{
        private Zi100 zi;
        internal Button bUpdate;
        internal GroupBox gbSecWarning;
        internal CheckBox cbAck;
        internal ListView lv_nodes;
        internal ColumnHeader ColumnHeader2;
        internal Label l_secwarning;
        internal Label l_result;

		private void NewModul_Load(object sender, EventArgs e)
		{

            zi = G.UC_P_MSHEV.zi;
            zi.EventSaved += ZiHandle;
            for (int i = 0; i <= 127; i++)
            {

                var itm = new ListViewItem((i).ToString());

                itm.Checked = zi.nodemap[i];
                lv_nodes.Items.Add(itm);
            }

		}

        protected override void Relocalize()
        {
            bUpdate.Text = L10n.L("Update");
            Text = L10n.L("Registered Modules");
            cbAck.Text = L10n.L("I know what I do");
            gbSecWarning.Text = L10n.L("Security Warning");
            l_secwarning.Text = L10n.L("nodemap_change_text");
        }

        private void BUpdate_Click(object sender, EventArgs e)
        {
            bool[] nodemap = new bool[128];
            for (var i = 0; i <= 127; i++)
            {
                var itm = lv_nodes.Items[i];
                nodemap[i] = itm.Checked;
            }

            zi.Raise(MshevEvent.Update.NODEMAP, true, null);
            zi.WriteNodes(nodemap);
        }

        private void CbAck_CheckedChanged(object sender, EventArgs e)
        {
            bUpdate.Enabled = cbAck.Checked;
        }


        private void ZiHandle(MshevModule zi, MshevEvent mev)
        {
            if (mev.code == MshevEvent.Update.NODEMAP)
            {
                if (mev.result) l_result.Text = L10n.L("saved successfully");
                else l_result.Text = L10n.L("save failed");
            }
        }

        public NodesZi100()
        {
            InitializeComponent();
        }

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
            bUpdate.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            bUpdate.BackColor = Color.Red;
            bUpdate.Enabled = false;
            bUpdate.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            bUpdate.ForeColor = Color.White;
            bUpdate.Location = new Point(312, 81);
            bUpdate.Margin = new Padding(4);
            bUpdate.Name = "bUpdate";
            bUpdate.Size = new Size(134, 43);
            bUpdate.TabIndex = 21;
            bUpdate.Text = "Update";
            bUpdate.UseVisualStyleBackColor = false;
            bUpdate.Click += BUpdate_Click;
            // 
            // gbSecWarning
            // 
            gbSecWarning.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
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
            cbAck.CheckedChanged += CbAck_CheckedChanged;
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
            l_result.Location = new Point(18, 408);
            l_result.Name = "l_result";
            l_result.Size = new Size(447, 16);
            l_result.TabIndex = 35;
            // 
            // NodesZi100
            // 
            AutoScaleDimensions = new SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(477, 433);
            Controls.Add(l_result);
            Controls.Add(lv_nodes);
            Controls.Add(gbSecWarning);
            DoubleBuffered = true;
            Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Margin = new Padding(4);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "zi100_ui_nodes";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Module Explorer";
            Load += NewModul_Load;
            gbSecWarning.ResumeLayout(false);
            gbSecWarning.PerformLayout();
            ResumeLayout(false);
        }
    }
}
