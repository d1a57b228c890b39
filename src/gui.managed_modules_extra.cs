/*
 * Offers three module actions: identification on and off, restart, and release. The buttons call
 * m.Id, m.Restart and G.UC_P_MSHEV.zi.RemoveModule, and release stays disabled until the
 * acknowledgement box is checked. While the pane is shown, UpdateHandler listens on EventLoaded
 * and reports the MODULE_REMOVE result in an alert, closing mm on success.
 */
using System;
using System.Windows;
using System.Windows.Controls;
namespace DranoZa
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class MmExtra : MmPane
    {
        internal RedButton b_restart;
        internal RedButton b_release;
        internal RedButton b_idon;
        internal RedButton b_idoff;
        internal System.Windows.Forms.GroupBox gb_ident;
        internal System.Windows.Forms.GroupBox gb_restart;
        internal System.Windows.Forms.GroupBox gb_remove;
        internal System.Windows.Forms.CheckBox cb_ack;
        internal System.Windows.Forms.Label l_identify;
        internal System.Windows.Forms.Label l_restart;
        internal System.Windows.Forms.Label l_remove;
        private void UpdateHandler(MshevModule mModule, MshevEvent mEvent)
        {
            if (mEvent.code == MshevEvent.Update.MODULE_REMOVE)
            {
                if (mEvent.result)
                {
                    AlertBox.Write(L10n.L("The module was released successfully."));
                    // On a successful release, mm is closed after the alert call returns.
                    mm.Close();
                }
                else
                {
                    AlertBox.Write(L10n.L("Failed to remove the module."));
                }
            }
        }

        private void Ack_CheckedChanged(object sender, EventArgs e)
        {
            // The designer starts b_release disabled, and unchecking cb_ack disables it again, so
            // the box must be ticked before any release.
            b_release.Enabled = cb_ack.Checked;
        }
        private void Release_Click(object sender, EventArgs e)
        {
            // Nothing is shown here; the success or failure alert comes from the MODULE_REMOVE
            // case in UpdateHandler.
            G.UC_P_MSHEV.zi.RemoveModule(m.address);
        }
        private void BRestart_Click(object sender, EventArgs e)
        {
            m.Restart();
        }
        private void BIdOn_Click(object sender, EventArgs e)
        {
            m.Id(true);
        }
        private void BIdOff_Click(object sender, EventArgs e)
        {
            m.Id(false);
        }
        public override int ButtonProperties
        {
            get
            {
                return 0;
            }
        }
        private void On_Load(object sender, EventArgs e)
        {
            Relocalize();
        }
        /// <summary>
        /// Pairs with HideMe, which skips the unsubscribe when mm.m is null; ShowMe itself expects
        /// mm.m to be set.
        /// </summary>
        public override void ShowMe()
        {
            base.ShowMe();
            mm.m.EventLoaded += UpdateHandler;
        }
        public override void HideMe()
        {
            base.HideMe();
            if (mm.m != null)
            {
                mm.m.EventLoaded -= UpdateHandler;
            }
        }
        /// <summary>
        /// Overwrites the designer's fixed texts. The three description labels get their text only
        /// here, from the keys mshev_identify, mshev_remove and mshev_restart.
        /// </summary>
        protected override void Relocalize()
        {
            gb_ident.Text = L10n.L("Identification");
            gb_restart.Text = L10n.L("Restart");
            gb_remove.Text = L10n.L("Removal");
            cb_ack.Text = L10n.L("I know what I do");
            b_idon.Text = L10n.L("_On");
            b_idoff.Text = L10n.L("_Off");
            b_release.Text = L10n.L("Release");
            b_restart.Text = L10n.L("Restart");
            l_identify.Text = L10n.L("mshev_identify");
            l_remove.Text = L10n.L("mshev_remove");
            l_restart.Text = L10n.L("mshev_restart");
        }
    }
}
