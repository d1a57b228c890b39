using System.Runtime.CompilerServices;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;

namespace DranoZa.MultiGrid
{
    [DesignerGenerated()]
    public class GridDiag : VarBase
    {
        private byte[] prevval;

        internal ListView DiagTable1;
        internal ColumnHeader ColumnHeader1;
        internal ColumnHeader ColumnHeader2;

        public GridDiag(Dt myVar) : base(myVar)
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
        }

        public override void UpdateVar()
        {
            // simply re-fill the content
            int len = myVar.MachineValue.Length;
            if (len % 8 != 0)
            {
                Logger.Msg("Invalid data length " + len.ToString(), Logger.LogLevel.NOSAVE);
                return;
            }

            if (prevval != null && Misc.BaCmp(prevval, myVar.MachineValue) == false)
                return;
            prevval = (byte[])myVar.MachineValue.Clone();

            DiagTable1.SuspendLayout();
            DiagTable1.Items.Clear();
            foreach (dtFevents.hist_pair h in ((dtFevents)myVar).listing)
                DumpInfo(h);
            DiagTable1.ResumeLayout();
        }

        private void DumpInfo(dtFevents.hist_pair hp)
        {
            string s;
            // flags handling
            s = ((dtFevents)myVar).hp_flags2str(hp);
            if (s == null) return;

            // add into the table
            var extab = new ListViewItem(((dtFevents)myVar).hp_time2str(hp));
            extab.SubItems.Add(s);
            DiagTable1.Items.Add(extab);
        }

        protected override void Relocalize()
        {
            DiagTable1.Columns[0].Text = L10n.L("Time");
            DiagTable1.Columns[1].Text = L10n.L("Event");
        }

        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.DiagTable1 = new System.Windows.Forms.ListView();
            this.ColumnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // DiagTable1
            // 
            this.DiagTable1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DiagTable1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ColumnHeader1,
            this.ColumnHeader2});
            this.DiagTable1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DiagTable1.FullRowSelect = true;
            this.DiagTable1.GridLines = true;
            this.DiagTable1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.DiagTable1.Location = new System.Drawing.Point(0, 0);
            this.DiagTable1.MultiSelect = false;
            this.DiagTable1.Name = "DiagTable1";
            this.DiagTable1.Size = new System.Drawing.Size(549, 414);
            this.DiagTable1.TabIndex = 0;
            this.DiagTable1.UseCompatibleStateImageBehavior = false;
            this.DiagTable1.View = System.Windows.Forms.View.Details;
            // 
            // ColumnHeader1
            // 
            this.ColumnHeader1.Width = 200;
            // 
            // ColumnHeader2
            // 
            this.ColumnHeader2.Width = 400;
            // 
            // GridDiag
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.CausesValidation = false;
            this.Controls.Add(this.DiagTable1);
            this.Name = "GridDiag";
            this.Size = new System.Drawing.Size(549, 414);
            this.ResumeLayout(false);

        }
    }
}
