using Microsoft.VisualBasic.CompilerServices;
namespace DranoZa
{
    public partial class MmExtra
    {
        public MmExtra()
        {
            InitializeComponent();
        }

    // HINWEIS: Die folgende Prozedur ist für den Windows Form-Designer erforderlich.
    // Das Bearbeiten ist mit dem Windows Form-Designer möglic. 
    // Das Bearbeiten mit dem Code-Editor ist nicht möglich.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            gb_remove = new System.Windows.Forms.GroupBox();
            l_remove = new System.Windows.Forms.Label();
            cb_ack = new System.Windows.Forms.CheckBox();
            b_release = new RedButton();
            gb_restart = new System.Windows.Forms.GroupBox();
            l_restart = new System.Windows.Forms.Label();
            b_restart = new RedButton();
            gb_ident = new System.Windows.Forms.GroupBox();
            l_identify = new System.Windows.Forms.Label();
            b_idoff = new RedButton();
            b_idon = new RedButton();
            gb_remove.SuspendLayout();
            gb_restart.SuspendLayout();
            gb_ident.SuspendLayout();
            SuspendLayout();
            // 
            // gb_remove
            // 
            gb_remove.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            gb_remove.Controls.Add(l_remove);
            gb_remove.Controls.Add(cb_ack);
            gb_remove.Controls.Add(b_release);
            gb_remove.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            gb_remove.Location = new System.Drawing.Point(13, 106);
            gb_remove.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            gb_remove.Name = "gb_remove";
            gb_remove.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            gb_remove.Size = new System.Drawing.Size(481, 146);
            gb_remove.TabIndex = 6;
            gb_remove.TabStop = false;
            gb_remove.Text = "Modul entfernen";
            // 
            // l_remove
            // 
            l_remove.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            l_remove.Location = new System.Drawing.Point(6, 21);
            l_remove.Name = "l_remove";
            l_remove.Size = new System.Drawing.Size(447, 72);
            l_remove.TabIndex = 3;
            // 
            // cb_ack
            // 
            cb_ack.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            cb_ack.AutoSize = true;
            cb_ack.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            cb_ack.Location = new System.Drawing.Point(19, 111);
            cb_ack.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            cb_ack.Name = "cb_ack";
            cb_ack.Size = new System.Drawing.Size(143, 24);
            cb_ack.TabIndex = 2;
            cb_ack.Text = "I know what I do";
            cb_ack.UseVisualStyleBackColor = true;
            cb_ack.CheckedChanged += Ack_CheckedChanged;
            // 
            // b_release
            // 
            b_release.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            b_release.BackColor = System.Drawing.Color.Red;
            b_release.Enabled = false;
            b_release.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            b_release.ForeColor = System.Drawing.Color.White;
            b_release.Location = new System.Drawing.Point(364, 94);
            b_release.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            b_release.Name = "b_release";
            b_release.Size = new System.Drawing.Size(106, 40);
            b_release.TabIndex = 1;
            b_release.Text = "Release";
            b_release.UseVisualStyleBackColor = false;
            b_release.Click += Release_Click;
            // 
            // gb_restart
            // 
            gb_restart.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            gb_restart.Controls.Add(l_restart);
            gb_restart.Controls.Add(b_restart);
            gb_restart.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            gb_restart.Location = new System.Drawing.Point(13, 256);
            gb_restart.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            gb_restart.Name = "gb_restart";
            gb_restart.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            gb_restart.Size = new System.Drawing.Size(481, 94);
            gb_restart.TabIndex = 5;
            gb_restart.TabStop = false;
            gb_restart.Text = "Neustart";
            // 
            // l_restart
            // 
            l_restart.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            l_restart.Location = new System.Drawing.Point(6, 21);
            l_restart.Name = "l_restart";
            l_restart.Size = new System.Drawing.Size(360, 71);
            l_restart.TabIndex = 5;
            // 
            // b_restart
            // 
            b_restart.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            b_restart.BackColor = System.Drawing.Color.Red;
            b_restart.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            b_restart.ForeColor = System.Drawing.Color.White;
            b_restart.Location = new System.Drawing.Point(364, 38);
            b_restart.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            b_restart.Name = "b_restart";
            b_restart.Size = new System.Drawing.Size(106, 40);
            b_restart.TabIndex = 0;
            b_restart.Text = "Restart";
            b_restart.UseVisualStyleBackColor = false;
            b_restart.Click += BRestart_Click;
            // 
            // gb_ident
            // 
            gb_ident.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            gb_ident.Controls.Add(l_identify);
            gb_ident.Controls.Add(b_idoff);
            gb_ident.Controls.Add(b_idon);
            gb_ident.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            gb_ident.Location = new System.Drawing.Point(13, 14);
            gb_ident.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            gb_ident.Name = "gb_ident";
            gb_ident.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            gb_ident.Size = new System.Drawing.Size(481, 88);
            gb_ident.TabIndex = 4;
            gb_ident.TabStop = false;
            gb_ident.Text = "Identify";
            // 
            // l_identify
            // 
            l_identify.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            l_identify.Location = new System.Drawing.Point(6, 21);
            l_identify.Name = "l_identify";
            l_identify.Size = new System.Drawing.Size(310, 61);
            l_identify.TabIndex = 4;
            // 
            // b_idoff
            // 
            b_idoff.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            b_idoff.BackColor = System.Drawing.Color.Red;
            b_idoff.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            b_idoff.ForeColor = System.Drawing.Color.White;
            b_idoff.Location = new System.Drawing.Point(395, 35);
            b_idoff.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            b_idoff.Name = "b_idoff";
            b_idoff.Size = new System.Drawing.Size(75, 40);
            b_idoff.TabIndex = 3;
            b_idoff.Text = "Off";
            b_idoff.UseVisualStyleBackColor = false;
            b_idoff.Click += BIdOff_Click;
            // 
            // b_idon
            // 
            b_idon.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            b_idon.BackColor = System.Drawing.Color.Red;
            b_idon.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            b_idon.ForeColor = System.Drawing.Color.White;
            b_idon.Location = new System.Drawing.Point(314, 35);
            b_idon.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            b_idon.Name = "b_idon";
            b_idon.Size = new System.Drawing.Size(75, 40);
            b_idon.TabIndex = 2;
            b_idon.Text = "On";
            b_idon.UseVisualStyleBackColor = false;
            b_idon.Click += BIdOn_Click;
            // 
            // MmExtra
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(gb_remove);
            Controls.Add(gb_restart);
            Controls.Add(gb_ident);
            Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            Name = "mm_extra";
            Size = new System.Drawing.Size(503, 372);
            Load += On_Load;
            gb_remove.ResumeLayout(false);
            gb_remove.PerformLayout();
            gb_restart.ResumeLayout(false);
            gb_ident.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
