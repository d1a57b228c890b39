using System;
using System.Drawing;
using System.Windows.Forms;
using global::Microsoft.VisualBasic.CompilerServices;

namespace DranoZa
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public class Products : RelocalizableUserControl
    {
        private void Products_Load(object sender, EventArgs e)
        {

            this.Controls.Add(G.UC_Intro);
            G.UC_Intro.Dock = DockStyle.Fill;

            this.Controls.Add(G.UC_P_MSHEV);
            G.UC_P_MSHEV.Dock = DockStyle.Fill;

            this.Controls.Add(G.iSbusBasic);
            G.iSbusBasic.Dock = DockStyle.Fill;

            this.Controls.Add(G.iSBusApp);
            G.iSBusApp.Dock = DockStyle.Fill;

            G.UC_Intro.BringToTop();
        }

        public Products()
        {
            InitializeComponent();
        }

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // Products
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.Name = "Products";
            this.Size = new Size(992, 409);
            this.Load += new EventHandler(this.Products_Load);
            this.ResumeLayout(false);
        }
    }

}
