/*
 * A user-control editor with two guarded actions. The first restores factory defaults on every
 * eligible variable of the current product. The second asks the device to store its current values
 * as new factory defaults. Each action button is enabled only while its paired "safe" checkbox is
 * ticked, and each handler clears that checkbox first, so every use needs a fresh tick. The result
 * of the store request comes back asynchronously and is written onto the bound variable.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace DranoZa
{
    [DesignerGenerated()]
    public class EditorCat : EditorGeneric
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Starts disabled. It is enabled only through CbSafe_CheckedChanged.
        /// </summary>
        internal RedButton bReset;
        /// <summary>
        /// Arming switch for bReset. It is set by DataSource and cleared by BRestore_Click.
        /// </summary>
        internal CheckBox cbSafe;
        internal ToolTip ToolTip1;
        /// <summary>
        /// Hidden and disabled at design time and again on Load. It is enabled only through
        /// cbSafe2.
        /// </summary>
        internal RedButton bSaveFD;
        internal CheckBox cbSafe2;

        public EditorCat()
        {

            // This call is required by the designer.
            InitializeComponent();
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                    components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bReset = new RedButton();
            this.cbSafe = new CheckBox();
            this.ToolTip1 = new ToolTip(this.components);
            this.bSaveFD = new RedButton();
            this.cbSafe2 = new CheckBox();
            this.SuspendLayout();
            // 
            // bReset
            // 
            this.bReset.BackColor = Color.Red;
            this.bReset.Enabled = false;
            this.bReset.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.bReset.ForeColor = Color.White;
            this.bReset.Location = new Point(157, 0);
            this.bReset.Name = "bReset";
            this.bReset.Size = new Size(200, 63);
            this.bReset.TabIndex = 0;
            this.bReset.Text = "restore";
            this.bReset.UseVisualStyleBackColor = false;
            this.bReset.Click += new System.EventHandler(this.BRestore_Click);
            // 
            // cbSafe
            // 
            this.cbSafe.AutoSize = true;
            this.cbSafe.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cbSafe.Location = new Point(157, 70);
            this.cbSafe.Name = "cbSafe";
            this.cbSafe.Size = new Size(55, 22);
            this.cbSafe.TabIndex = 4;
            this.cbSafe.Text = "safe";
            this.cbSafe.UseVisualStyleBackColor = true;
            this.cbSafe.CheckedChanged += new System.EventHandler(this.CbSafe_CheckedChanged);
            // 
            // bSaveFD
            // 
            this.bSaveFD.BackColor = Color.Red;
            this.bSaveFD.Enabled = false;
            this.bSaveFD.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.bSaveFD.ForeColor = Color.White;
            this.bSaveFD.Location = new Point(445, 0);
            this.bSaveFD.Name = "bSaveFD";
            this.bSaveFD.Size = new Size(194, 63);
            this.bSaveFD.TabIndex = 5;
            this.bSaveFD.Text = "save FD";
            this.bSaveFD.UseVisualStyleBackColor = false;
            this.bSaveFD.Visible = false;
            this.bSaveFD.Click += new System.EventHandler(this.BSaveFD_Click);
            // 
            // cbSafe2
            // 
            this.cbSafe2.AutoSize = true;
            this.cbSafe2.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cbSafe2.Location = new Point(445, 70);
            this.cbSafe2.Name = "cbSafe2";
            this.cbSafe2.Size = new Size(55, 22);
            this.cbSafe2.TabIndex = 6;
            this.cbSafe2.Text = "safe";
            this.cbSafe2.UseVisualStyleBackColor = true;
            this.cbSafe2.Visible = false;
            this.cbSafe2.CheckedChanged += new System.EventHandler(this.CbSafe2_CheckedChanged);
            // 
            // EditorCat
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.cbSafe2);
            this.Controls.Add(this.bSaveFD);
            this.Controls.Add(this.cbSafe);
            this.Controls.Add(this.bReset);
            this.Name = "EditorCat";
            this.Size = new Size(718, 93);
            this.Load += new System.EventHandler(this.UC_Param_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        protected override void Relocalize()
        {
            bReset.Text = L10n.L("Restore factory defaults");
            bSaveFD.Text = L10n.L("Save factory defaults");
            cbSafe.Text = L10n.L("I know what I do");
            cbSafe2.Text = L10n.L("I know what I do");
            ToolTip1.SetToolTip(bReset, L10n.L("reset all values to default"));
        }

        internal override Dt DataSource
        {
            set
            {
                base.DataSource = value;
                // When FlOldSchool is true, the box is pre-ticked, and the CheckedChanged handler
                // then enables bReset immediately.
                if (G.iSBusApp.current_product.io.FlOldSchool)
                    cbSafe.Checked = true;
                else
                    cbSafe.Checked = false;
            }
        }

        /// <summary>
        /// Walks the whole flat variable list of the current product, not just the bound variable.
        /// </summary>
        private void BRestore_Click(object sender, EventArgs e)
        {
            // Unticking fires CbSafe_CheckedChanged, which disables bReset before any work starts.
            cbSafe.Checked = false;
            foreach (Dt d in G.iSBusApp.current_product.flat_list)
            {
                // A variable is restored only if all five tests pass, for example a displayed,
                // loaded, programmable variable whose value equals its default is skipped.
                if (d.Displayed && d.loaded && d.IsProgrammable && d.HasDefault && d.DefaultDiffers())
                {
                    d.RestoreDefault();
                    // Marks the restored value as still to be written to the device, then
                    // refreshes its on-screen row.
                    d.prgstate = ProductIO.PRGSTATE.PENDING;
                    d.UpdateUI();
                }
            }
            cbSafe.Checked = false;
            // One change notification is raised through the bound variable for the whole batch.
            current_var.RaiseUserChanged();
        }

        private void CbSafe_CheckedChanged(object sender, EventArgs e)
        {
            bReset.Enabled = cbSafe.Checked;
        }

        private void BSaveFD_Click(object sender, EventArgs e)
        {
            cbSafe2.Checked = false;
            // The request is addressed to the current product and carries a fixed six-byte
            // payload. The delegate runs when the reply arrives.
            G.SBusIO.Send(new SlinkPacket(G.iSBusApp.current_product.address, (byte)Sl.SLCMD.STOREDEFAULTS, new byte[] { 0, 1, 2, 3, 4, 5 },
                delegate (SlinkPacket rpkt)
                {
                    // The outcome is recorded both on the variable and through the product's IO,
                    // so both places show the same state.
                    if(rpkt.CheckCmd(Sl.SLCMD.STOREDEFAULTS, true) == false)
                    {
                        current_var.prgstate = ProductIO.PRGSTATE.FAILED;
                        G.iSBusApp.current_product.io.SetVarPrgState(current_var, ProductIO.PRGSTATE.FAILED);
                    }
                    else
                    {
                        current_var.prgstate = ProductIO.PRGSTATE.SUCCESS;
                        G.iSBusApp.current_product.io.SetVarPrgState(current_var, ProductIO.PRGSTATE.SUCCESS);

                        // since we wrote factory defaults, we must treat current values as new defaults
                        G.iSBusApp.current_product.io.DefaultsStored();
                    }
                }, null));
        }

        private void UC_Param_Load(object sender, EventArgs e)
        {
            BackColor = G.ColorItemSelected;
            // Whatever the designer settings, the store-defaults pair starts hidden every time the
            // control loads.
            bSaveFD.Visible = false;
            cbSafe2.Visible = false;
        }

        private void CbSafe2_CheckedChanged(object sender, EventArgs e)
        {
            bSaveFD.Enabled = cbSafe2.Checked;
        }
    }
}
