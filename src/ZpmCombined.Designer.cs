using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace DranoZa
{
	[DesignerGenerated()]
    public class ZpmCombined : RelocalizableUserControl
    {
        private bool[] bmap;
        private MshevModule.ModuleCode req_moduleCode;
        internal ZpmListView zpm;
        internal ListView lv;
        internal ColumnHeader ColumnHeader1;
        internal CheckBox cb_all;

        protected override void Relocalize()
        {
            cb_all.Text= L10n.L("all addresses");
        }


        private void Cb_all_CheckedChanged(object sender, EventArgs e)
        {
            if (bmap != null)
            {
                RerenderLV();
            }
        }

        internal void LoadLV(ref bool[] _bmap, MshevModule.ModuleCode _req_moduleCode)
        {
            bmap = _bmap;
            req_moduleCode = _req_moduleCode;
            RerenderLV();
        }

        private void RerenderLV()
        {
            lv.Items.Clear();
            for (byte i = 0; i <= 127; i++)
            {
                var m = G.UC_P_MSHEV.ModuleFind(i);
                if (cb_all.Checked == true || bmap[i] == true || (m != null && m.Type == req_moduleCode))
                {
                    var item = new ListViewItem();
                    if (m != null)
                    {
                        item.Text = i.ToString() + " " + m.TypeName + " " + m.name;
                    }
                    else
                    {
                        item.Text = i.ToString();
                    }
                    item.Tag = i;
                    item.Checked = bmap[i];
                    lv.Items.Add(item);
                }
            }
        }

        public ZpmCombined()
        {
            InitializeComponent();
        }

        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            lv = new ListView();
            ColumnHeader1 = new ColumnHeader();
            cb_all = new CheckBox();
            zpm = new ZpmListView();
            SuspendLayout();
            // 
            // lv
            // 
            lv.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            lv.CheckBoxes = true;
            lv.Columns.AddRange(new ColumnHeader[] { ColumnHeader1 });
            lv.HeaderStyle = ColumnHeaderStyle.None;
            lv.LabelWrap = false;
            lv.Location = new Point(3, 3);
            lv.Name = "lv";
            lv.Size = new Size(220, 430);
            lv.TabIndex = 7;
            lv.UseCompatibleStateImageBehavior = false;
            lv.View = View.Details;
            // 
            // ColumnHeader1
            // 
            ColumnHeader1.Width = 200;
            // 
            // cb_all
            // 
            cb_all.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cb_all.AutoSize = true;
            cb_all.Location = new Point(3, 435);
            cb_all.Name = "cb_all";
            cb_all.Size = new Size(121, 24);
            cb_all.TabIndex = 9;
            cb_all.Text = "all addresses";
            cb_all.UseVisualStyleBackColor = true;
            // 
            // zpm
            // 
            zpm.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            zpm.FullRowSelect = true;
            zpm.GridLines = true;
            zpm.Location = new Point(229, 3);
            zpm.Name = "zpm";
            zpm.Size = new Size(609, 456);
            zpm.TabIndex = 8;
            zpm.UseCompatibleStateImageBehavior = false;
            zpm.View = View.Details;
            cb_all.CheckedChanged += Cb_all_CheckedChanged;
            // 
            // ZpmCombined
            // 
            AutoScaleDimensions = new SizeF(9F, 20F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            Controls.Add(cb_all);
            Controls.Add(zpm);
            Controls.Add(lv);
            Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Margin = new Padding(4, 5, 4, 5);
            Name = "zpmCombined";
            Size = new Size(841, 462);
            ResumeLayout(false);
            PerformLayout();
        }

    }
}
