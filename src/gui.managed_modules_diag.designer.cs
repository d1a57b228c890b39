using Microsoft.VisualBasic.CompilerServices;
namespace DranoZa
{
    public partial class MmDiag
    {
        public MmDiag()
        {
            InitializeComponent();
        }
        public override void ShowMe()
        {
            mm.m.EventLoaded += SigStatsUpdated;
        }
        public override void HideMe()
        {
            if (mm.m != null)
            {
                mm.m.EventLoaded -= SigStatsUpdated;
            }
        }

        // HINWEIS: Die folgende Prozedur ist für den Windows Form-Designer erforderlich.
        // Das Bearbeiten ist mit dem Windows Form-Designer möglich.  
        // Das Bearbeiten mit dem Code-Editor ist nicht möglich.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            lv_flags = new System.Windows.Forms.ListView();
            ColumnHeader1 = new System.Windows.Forms.ColumnHeader();
            ColumnHeader2 = new System.Windows.Forms.ColumnHeader();
            Label1 = new System.Windows.Forms.Label();
            TabControl1 = new System.Windows.Forms.TabControl();
            TabPage1 = new System.Windows.Forms.TabPage();
            TabPage2 = new System.Windows.Forms.TabPage();
            lv_eflags = new System.Windows.Forms.ListView();
            ColumnHeader3 = new System.Windows.Forms.ColumnHeader();
            ColumnHeader4 = new System.Windows.Forms.ColumnHeader();
            Label2 = new System.Windows.Forms.Label();
            TabControl1.SuspendLayout();
            TabPage1.SuspendLayout();
            TabPage2.SuspendLayout();
            SuspendLayout();
            // 
            // lv_flags
            // 
            lv_flags.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lv_flags.CausesValidation = false;
            lv_flags.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { ColumnHeader1, ColumnHeader2 });
            lv_flags.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lv_flags.FullRowSelect = true;
            lv_flags.GridLines = true;
            lv_flags.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            lv_flags.Location = new System.Drawing.Point(0, 3);
            lv_flags.Name = "lv_flags";
            lv_flags.Size = new System.Drawing.Size(536, 325);
            lv_flags.TabIndex = 0;
            lv_flags.UseCompatibleStateImageBehavior = false;
            lv_flags.View = System.Windows.Forms.View.Details;
            // 
            // ColumnHeader1
            // 
            ColumnHeader1.Text = "Zeit";
            ColumnHeader1.Width = 200;
            // 
            // ColumnHeader2
            // 
            ColumnHeader2.Text = "Ereignis";
            ColumnHeader2.Width = 434;
            // 
            // Label1
            // 
            Label1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            Label1.AutoSize = true;
            Label1.Location = new System.Drawing.Point(6, 331);
            Label1.Name = "Label1";
            Label1.Size = new System.Drawing.Size(57, 20);
            Label1.TabIndex = 1;
            Label1.Text = "Label1";
            // 
            // TabControl1
            // 
            TabControl1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            TabControl1.Controls.Add(TabPage1);
            TabControl1.Controls.Add(TabPage2);
            TabControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            TabControl1.Location = new System.Drawing.Point(0, 3);
            TabControl1.Name = "TabControl1";
            TabControl1.SelectedIndex = 0;
            TabControl1.Size = new System.Drawing.Size(544, 387);
            TabControl1.TabIndex = 2;
            // 
            // TabPage1
            // 
            TabPage1.Controls.Add(lv_flags);
            TabPage1.Controls.Add(Label1);
            TabPage1.Location = new System.Drawing.Point(4, 29);
            TabPage1.Name = "TabPage1";
            TabPage1.Padding = new System.Windows.Forms.Padding(3);
            TabPage1.Size = new System.Drawing.Size(536, 354);
            TabPage1.TabIndex = 0;
            TabPage1.Text = "Flags";
            TabPage1.UseVisualStyleBackColor = true;
            // 
            // TabPage2
            // 
            TabPage2.Controls.Add(lv_eflags);
            TabPage2.Controls.Add(Label2);
            TabPage2.Location = new System.Drawing.Point(4, 29);
            TabPage2.Name = "TabPage2";
            TabPage2.Padding = new System.Windows.Forms.Padding(3);
            TabPage2.Size = new System.Drawing.Size(536, 354);
            TabPage2.TabIndex = 1;
            TabPage2.Text = "Eflags";
            TabPage2.UseVisualStyleBackColor = true;
            // 
            // lv_eflags
            // 
            lv_eflags.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lv_eflags.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { ColumnHeader3, ColumnHeader4 });
            lv_eflags.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lv_eflags.FullRowSelect = true;
            lv_eflags.GridLines = true;
            lv_eflags.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            lv_eflags.Location = new System.Drawing.Point(0, 3);
            lv_eflags.Name = "lv_eflags";
            lv_eflags.Size = new System.Drawing.Size(536, 325);
            lv_eflags.TabIndex = 2;
            lv_eflags.UseCompatibleStateImageBehavior = false;
            lv_eflags.View = System.Windows.Forms.View.Details;
            // 
            // ColumnHeader3
            // 
            ColumnHeader3.Text = "Zeit";
            ColumnHeader3.Width = 200;
            // 
            // ColumnHeader4
            // 
            ColumnHeader4.Text = "Ereignis";
            ColumnHeader4.Width = 434;
            // 
            // Label2
            // 
            Label2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            Label2.AutoSize = true;
            Label2.Location = new System.Drawing.Point(6, 331);
            Label2.Name = "Label2";
            Label2.Size = new System.Drawing.Size(57, 20);
            Label2.TabIndex = 3;
            Label2.Text = "Label2";
            // 
            // MmDiag
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(TabControl1);
            Name = "mm_diag";
            Size = new System.Drawing.Size(544, 393);
            Load += MmDiagLoad;
            TabControl1.ResumeLayout(false);
            TabPage1.ResumeLayout(false);
            TabPage1.PerformLayout();
            TabPage2.ResumeLayout(false);
            TabPage2.PerformLayout();
            ResumeLayout(false);
        }
    }
}
