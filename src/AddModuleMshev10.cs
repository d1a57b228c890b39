/*
 * Builds the fixed dialog with a read-only scrolling log, a prompt label and a Configure button,
 * and wires Load, FormClosing and Click to the handlers that drive discovery.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace DranoZa
{
    [DesignerGenerated]
    public partial class AddModuleMshev10 : DranoZa.RelocalizableForm
    {
        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        internal System.Windows.Forms.Button bConfigure;
        internal System.Windows.Forms.Label Label1;
        /// <summary>
        /// Write adds one line here for each discovery or registration step.
        /// </summary>
        internal System.Windows.Forms.TextBox tb_log;

        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            tb_log = new System.Windows.Forms.TextBox();
            Label1 = new System.Windows.Forms.Label();
            bConfigure = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // tb_log
            // 
            tb_log.Location = new System.Drawing.Point(14, 39);
            tb_log.Multiline = true;
            tb_log.Name = "tb_log";
            tb_log.ReadOnly = true;
            tb_log.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            tb_log.Size = new System.Drawing.Size(373, 192);
            tb_log.TabIndex = 31;
            // 
            // Label1
            // 
            Label1.AutoSize = true;
            Label1.Location = new System.Drawing.Point(9, 9);
            Label1.Name = "Label1";
            Label1.Size = new System.Drawing.Size(286, 16);
            Label1.TabIndex = 30;
            Label1.Text = "Schließen Sie ein nicht konfiguriertes Modul an.";
            // 
            // bConfigure
            // 
            bConfigure.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            bConfigure.BackColor = System.Drawing.Color.Red;
            bConfigure.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
            bConfigure.ForeColor = System.Drawing.Color.White;
            bConfigure.Location = new System.Drawing.Point(262, 238);
            bConfigure.Margin = new System.Windows.Forms.Padding(4);
            bConfigure.Name = "bConfigure";
            bConfigure.Size = new System.Drawing.Size(126, 43);
            bConfigure.TabIndex = 20;
            bConfigure.Text = "Configure";
            bConfigure.UseVisualStyleBackColor = false;
            bConfigure.Click += new System.EventHandler(B_configure_Click);
            // 
            // add_module_mshev10
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(8f, 16f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(401, 294);
            Controls.Add(tb_log);
            Controls.Add(Label1);
            Controls.Add(bConfigure);
            DoubleBuffered = true;
            Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Margin = new System.Windows.Forms.Padding(4);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "add_module_mshev10";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "M-SHEV-10 Configurator";
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(Add_module_FormClosing);
            Load += new System.EventHandler(NewModul_Load);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
